using Aladdin.EAP.Common.Extensibility;
using Aladdin.EAP.Common.UI.Extensions;
using Unity.Lifetime;
using Aladdin.EAP.Common.Interfaces;

namespace Aladdin.EMS.SnsConnector.ServerAgent
{
    /// <summary>
    /// Расширение агента сервера (регистратор)
    /// </summary>
    [ExtensionPoint("ServerAgent")]
    public class ServerAgentExtensionRegistrar : IExtensionRegistrar
    {
        #region IExtensionRegistrar Members

        /// <summary>
        /// Регистрирует расширения, которые необходимы коннектору SNS Connector для работы
        /// </summary>
        /// <param name="extensionManager">Менеджер расширений</param>
        public void RegisterExtensions(IExtensionManager extensionManager)
        {
            // расширение агента
            extensionManager.RegisterType<IServerAgentExtension, SnsServerAgentExtension>("SNS_AGENT_EXTESION", new ContainerControlledLifetimeManager());
        }
        #endregion
    }
}
