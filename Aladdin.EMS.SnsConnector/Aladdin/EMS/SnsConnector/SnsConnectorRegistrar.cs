/*
 * Registers the SNS connector with the server host's extension manager. The connector type uses a
 * per-resolve lifetime, so each resolve yields a new instance that keeps its own context from
 * Initialize and must be initialized itself. The server-action resolver and handler are created
 * once here and shared.
 */
using Aladdin.EAP.Common.Extensibility;
using Aladdin.EAP.Common.Interfaces;
using Aladdin.EAP.Common.WCF;
using Aladdin.EAP.Interfaces.Extensions;
using Aladdin.EMS.SDK.Connector;
using Aladdin.EMS.SnsCommands;
using Aladdin.EMS.SnsConnector.ServerAction;
using Unity.Lifetime;

namespace Aladdin.EMS.SnsConnector
{
    /// <summary>
    /// Реализует регистрацию коннектора к SNS
    /// </summary>
    [ExtensionPoint("ServerHost")]
    public class SnsConnectorRegistrar : IExtensionRegistrar
    {
        #region Поля и константы

        #endregion

        #region IExtensionRegistrar Members

        /// <summary>
        /// Регистрирует расширения, которые необходимы коннектору SNS Connector для работы
        /// </summary>
        /// <param name="extensionManager">Менеджер расширений</param>
        public void RegisterExtensions(IExtensionManager extensionManager)
        {
            // коннектор
            extensionManager.RegisterType<IConnector, SnsConnector>("SNS_CONNECTOR", new PerResolveLifetimeManager());
            // The container holds this single resolver instance and returns it for every resolve
            // of this name.
            extensionManager.RegisterInstance<IKnownTypeResolver>("SNS_SERVER_ACTION_TYPE_RESOLVER", new SnsServerActionResolver(), new ContainerControlledLifetimeManager());
            // One shared handler instance serves every server action routed to it, so any state it
            // keeps lasts across calls.
            extensionManager.RegisterInstance<IServerActionHandler>("SNS_SERVER_ACTION_HANDLER", new SnsServerActionHandler(), new ContainerControlledLifetimeManager());
        }
        #endregion
    }
}
