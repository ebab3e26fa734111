/*
 * Lists the token command and result classes for data-contract serialization and registers the
 * resolver through the extension manager, so the admin UI, client UI and server host share the
 * same set of known types.
 */
using System;
using System.Collections.Generic;
using Aladdin.EAP.Common.Extensibility;
using Aladdin.EAP.Common.Interfaces;
using Unity.Lifetime;
using Aladdin.EAP.Common.WCF;
using Aladdin.EMS.SnsCommands.Commands;
using Aladdin.EMS.SnsCommands.Handlers;

namespace Aladdin.EMS.SnsCommands
{
    public class TokenCommandKnownTypeResolver : IKnownTypeResolver
    {
        public IEnumerable<Type> GetTypes()
        {
            // A new list is built on every call and holds eight types, each command next to its
            // result.
            List<Type> res = new List<Type>();
            res.AddRange(new Type[] 
            {
                typeof(GetTokenTypeCommand),
                typeof(GetTokenTypeCommandResult),
                typeof(EnumTokenFilesCommand),
                typeof(EnumTokenFilesCommandResult),
                typeof(CreateTokenFileCommand),
                typeof(CreateTokenFileCommandResult),
                typeof(DeleteTokenFileCommand),
                typeof(DeleteTokenFileCommandResult),
            }
            );
            return res;
        }
    }

    [ExtensionPoint("AdminUI")]
    [ExtensionPoint("ClientUI")]
    [ExtensionPoint("ServerHost")]
    public class TokenCommandKnownTypeResolverRegistrar : IExtensionRegistrar
    {
        #region IExtensionRegistrar Members

        public void RegisterExtensions(IExtensionManager extensionManager)
        {
            // One shared instance is stored under a fixed name, and
            // ContainerControlledLifetimeManager keeps that same object for the container's
            // lifetime.
            extensionManager.RegisterInstance<IKnownTypeResolver>("SNS_TOKEN_COMMAND_KNOWN_TYPE_RESOLVER", new TokenCommandKnownTypeResolver(), new ContainerControlledLifetimeManager());
        }

        #endregion
    }
}
