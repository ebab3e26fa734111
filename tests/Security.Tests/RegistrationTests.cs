/*
 * Checks how the connector assembly registers itself and how its connector treats SNS profiles.
 * One test runs the registrar against a bare UnityExtensionManager and asks the resolved connector
 * to validate profile sets. Another lets TestHost load all registrars and counts what each
 * extension point's container resolves. The last builds an SnsProfile from a profile entity and
 * checks each value is mapped to its property. Profile entities are built directly, so only the
 * host test needs a running server.
 */
using System.Linq;
using Aladdin.EAP.Admin.Interfaces;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities;
using Aladdin.EAP.Common.Interfaces;
using Aladdin.EAP.Common.UI.Extensions;
using Aladdin.EAP.Common.WCF;
using Aladdin.EAP.Interfaces.Extensions;
using Aladdin.EMS.SDK.Connector;
using Aladdin.EMS.SnsConnector;
using Unity;
using Xunit;
using EmsProfile = Aladdin.EMS.Common.Profiles.Profile;

namespace Security.Tests
{
    /// <summary>
    /// The registrars and the connector's profile rules.
    /// </summary>
    public class RegistrationTests
    {
        /// <summary>
        /// Builds a profile entity with the given id, a name of "P" plus the id, and only the
        /// values passed, none when omitted.
        /// </summary>
        private static Profile Entity(int id, params ProfileValue[] values)
        {
            return new Profile { Id = id, Name = "P" + id, ValuesObj = values };
        }

        [Fact]
        public void ServerHostRegistrarMakesTheConnectorThatRefusesTwoSnsProfiles()
        {
            var manager = new UnityExtensionManager();
            // The registrar fills the manager's container itself, so the connector can be resolved
            // by its name without a running host.
            new SnsConnectorRegistrar().RegisterExtensions(manager);
            IConnector connector = manager.Container.Resolve<IConnector>("SNS_CONNECTOR");
            EmsProfile[] two = { connector.CreateProfileInstance(Entity(1)), connector.CreateProfileInstance(Entity(2)) };
            string description;

            Assert.False(connector.IsValidProfiles(two, new User(), out description));
            Assert.Equal("У пользователя должен быть только один профиль SNS", description);
            // One profile passes, and the description comes back as an empty string rather than
            // null.
            Assert.True(connector.IsValidProfiles(two.Take(1).ToArray(), new User(), out description));
            Assert.Equal(string.Empty, description);
        }

        [Fact]
        public void EachExtensionPointGetsItsExtensions()
        {
            using (var t = new TestHost())
            {
                IUnityContainer server = t.Host.ExtensionPoints["ServerHost"].Container;
                IUnityContainer client = t.Host.ExtensionPoints["ClientUI"].Container;

                // Each resolve is Single, so a duplicate registration at an extension point fails
                // the test as surely as a missing one.
                Assert.Equal(SnsConnector.ConnectorId, server.ResolveAll<IConnector>().Single().Id);
                Assert.Equal("SnsServerAction", server.ResolveAll<IServerActionHandler>().Single().CommandName);
                Assert.Equal(2, server.ResolveAll<IKnownTypeResolver>().Count());
                // Token command handlers belong only to ClientUI; the server container must have
                // none.
                Assert.Empty(server.ResolveAll<ITokenCommandHandler>());
                // Distinct over command types means four different commands are handled; two
                // handlers for one type would still pass.
                Assert.Equal(4, client.ResolveAll<ITokenCommandHandler>().Select(h => h.SupportedCommandType).Distinct().Count());
                Assert.Single(t.Host.ExtensionPoints["ServerAgent"].Container.ResolveAll<IServerAgentExtension>());
            }
        }

        [Fact]
        public void SnsProfileTakesItsValuesFromTheProfile()
        {
            // The values are matched by code, the same codes the installer's metadata declares.
            var profile = (SnsProfile)new SnsConnector().CreateProfileInstance(Entity(3,
                new ProfileValue { Code = "ConnectorId", Value = SnsConnector.ConnectorId },
                new ProfileValue { Code = "Username", Value = "admin" },
                new ProfileValue { Code = "Domain", Value = "CORP" },
                new ProfileValue { Code = "Password", Value = "secret" },
                new ProfileValue { Code = "PasswordInside", Value = true }));

            Assert.Equal(3, profile.Id);
            Assert.Equal("P3", profile.Name);
            Assert.Equal(SnsConnector.ConnectorId, profile.ConnectorId);
            Assert.Equal("admin", profile.Username);
            Assert.Equal("CORP", profile.Domain);
            Assert.Equal("secret", profile.Password);
            Assert.True(profile.PasswordInside);
        }
    }
}
