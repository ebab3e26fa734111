/*
 * Drives the installer's static custom actions against a running TestHost and checks what ends up
 * in the host's metadata and profile store. Each test seeds the store with edited copies of the
 * embedded metadata resource, runs an action twice, and counts log lines in the host output. A
 * repeated run adding no further log line proves the action changes nothing when the data is
 * already current. The register test also points the client at a free port, to show that a missing
 * service surfaces as an exception.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Aladdin.EAP.Admin.Interfaces.Entities;
using Aladdin.EMS.SDK.Common;
using Aladdin.EMS.SnsConnector.CustomAction;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The installer's custom actions through ControlClient and EapHost's control service.
    /// </summary>
    public class InstallerTests
    {
        /// <summary>
        /// Reads the same embedded SNS_CONNECTOR.xml the installer imports, so tests can derive
        /// older or renamed metadata from the real document.
        /// </summary>
        private static string ResourceXml()
        {
            return Helper.GetResource(typeof(InstallerCustomAction).Assembly, "SNS_CONNECTOR.xml", "Aladdin.EMS.SnsConnector.Metadata");
        }

        private static int Count(string text, string part)
        {
            // Regex.Escape makes the part match literally, so dots or brackets in a log text are
            // not read as patterns; a count of 1 after two runs means the second run logged
            // nothing.
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        [Fact]
        public void RegisterProfileMetadataStoresTheEmbeddedMetadata()
        {
            using (var t = new TestHost())
            {
                InstallerCustomAction.RegisterProfileMetadata();

                ProfileMetadata stored = t.Host.Store.GetProfileMetadataByCode("SNS_CONNECTOR_PROFILE");
                Assert.Equal("8.8.15891.0", stored.Version);
                // Both order and codes are compared, so the embedded metadata must keep these five
                // values in this order.
                Assert.Equal(new[] { "ConnectorId", "Username", "Domain", "Password", "PasswordInside" }, stored.ValuesMetadataObj.Select(v => v.Code));
                Assert.Equal(EProfileValueMetadataType.Boolean, stored.ValuesMetadataObj.Last().ValueType);
                Assert.Equal("2A9DA19F-2691-4D59-A2E3-AD705EA865B6", stored.ValuesMetadataObj[0].DefaultValue);
                // a second run finds the metadata stored and is no failure
                InstallerCustomAction.RegisterProfileMetadata();
                Assert.Equal(1, Count(t.Output, "metadata imported"));
            }
            // with no service at the port the installer hears of the failure (Mono may still accept
            // on the closed host's port and never answer)
            TestHost.UseFreePort();
            Assert.ThrowsAny<Exception>(() => InstallerCustomAction.RegisterProfileMetadata());
        }

        [Fact]
        public void UpdateProfileMetadataUpgradesAnOlderVersionOnce()
        {
            using (var t = new TestHost())
            {
                // Lowering the version and renaming gives a record the update must treat as older;
                // the changed name lets the test see which fields the update keeps.
                string older = ResourceXml().Replace("8.8.15891.0", "8.7.0.0").Replace("<Name>Профиль SNS</Name>", "<Name>Старый профиль</Name>");
                // Removing the value metadata lets the assertion of 5 values prove the update
                // copied them in from the resource.
                older = Regex.Replace(older, "<ArrayOfProfileValueMetadata>.*</ArrayOfProfileValueMetadata>", "", RegexOptions.Singleline);
                t.Host.Store.ImportProfileMetadata(older);

                InstallerCustomAction.UpdateProfileMetadata();
                InstallerCustomAction.UpdateProfileMetadata();

                ProfileMetadata stored = t.Host.Store.GetProfileMetadataByCode("SNS_CONNECTOR_PROFILE");
                // Id 1 and the old name show the existing record was updated in place rather than
                // imported anew.
                Assert.Equal(1, stored.Id);
                Assert.Equal("Старый профиль", stored.Name);
                Assert.Equal("8.8.15891.0", stored.Version);
                Assert.Equal(5, stored.ValuesMetadataObj.Length);
                // the second run found an equal version and wrote nothing
                Assert.Equal(1, Count(t.Output, "metadata updated"));
            }
        }

        [Fact]
        public void UpdateProfilesAddsNewPropertyToSnsProfilesOnce()
        {
            using (var t = new TestHost())
            {
                t.AddSnsProfile("P1", "Username=admin");
                // A second metadata code with identical content checks that only profiles of
                // SNS_CONNECTOR_PROFILE get the new property.
                t.Host.Store.ImportProfileMetadata(Regex.Replace(ResourceXml(), "SNS_CONNECTOR_PROFILE", "OTHER_PROFILE"));
                t.Host.Store.AddProfile("OTHER_PROFILE", "Other", new System.Collections.Generic.Dictionary<string, string>());

                InstallerCustomAction.UpdateProfiles();
                InstallerCustomAction.UpdateProfiles();

                Profile[] profiles = t.Host.Store.GetProfiles();
                ProfileValue added = profiles[0].ValuesObj.Single(v => v.Code == "NewProperty");
                // The added property starts as false, stored as a Boolean value.
                Assert.Equal(false, added.Value);
                Assert.Equal(EProfileValueMetadataType.Boolean, added.ValueType);
                // The update keeps values the profile already had.
                Assert.Equal("admin", profiles[0].GetProfileValue<string>("Username"));
                Assert.DoesNotContain(profiles[1].ValuesObj, v => v.Code == "NewProperty");
                Assert.Equal(1, Count(t.Output, "profile updated"));
            }
        }
    }
}
