/*
 * Registers the four token command handlers with the extension manager for the admin and client
 * UIs.
 */
using Aladdin.EAP.Admin.Interfaces;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Common.Interfaces;
using Aladdin.EAP.Common.Extensibility;
using Unity.Lifetime;
using Aladdin.EMS.SnsCommands.Commands;
using Aladdin.EMS.SnsCommands.Handlers;

namespace Aladdin.EMS.SnsConnector
{
    [ExtensionPoint("AdminUI")]
    [ExtensionPoint("ClientUI")]
    public class CommandHandlersRegistrar : IExtensionRegistrar
    {
        public void RegisterExtensions(IExtensionManager extensionManager)
        {
            // Each handler is keyed by its own full type name, so the four registrations never
            // collide. ContainerControlledLifetimeManager keeps one instance of each, and since a
            // handler holds nothing but its readonly command type, sharing it shares no
            // per-command data.
            extensionManager.RegisterInstance<ITokenCommandHandler>(typeof(GetTokenTypeCommandHandler).FullName, new GetTokenTypeCommandHandler(), new ContainerControlledLifetimeManager());
            extensionManager.RegisterInstance<ITokenCommandHandler>(typeof(EnumTokenFilesCommandHandler).FullName, new EnumTokenFilesCommandHandler(), new ContainerControlledLifetimeManager());
            extensionManager.RegisterInstance<ITokenCommandHandler>(typeof(CreateTokenFileCommandHandler).FullName, new CreateTokenFileCommandHandler(), new ContainerControlledLifetimeManager());
            extensionManager.RegisterInstance<ITokenCommandHandler>(typeof(DeleteTokenFileCommandHandler).FullName, new DeleteTokenFileCommandHandler(), new ContainerControlledLifetimeManager());
        }
    }
}
