// Stand-in for the EAP server, its consoles and its server agent (the real host programs can't be
// had here). It plays the extension points ServerHost, ClientUI and ServerAgent with a Unity
// container each, filled by the connector's registrars; serves the control service (ProfileStore);
// and runs the server's token jobs: token commands go from the ServerHost side to the ClientUI
// handler and back, through DataContractSerializer with the registered resolvers' known types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Aladdin.EAP.Admin.Interfaces;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Admin.Interfaces.Actions.Sync;
using Aladdin.EAP.Admin.Interfaces.Commands;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EAP.Common.Extensibility;
using Aladdin.EAP.Common.Interfaces;
using Aladdin.EAP.Common.UI.Extensions;
using Aladdin.EAP.Common.WCF;
using Aladdin.EAP.Interfaces;
using Aladdin.EAP.Interfaces.Extensions;
using Aladdin.EMS.SDK.Connector;
using Aladdin.EMS.SnsCommands;
using Aladdin.EMS.SnsConnector.CustomAction;
using Aladdin.EMS.SnsConnector.ServerAction;
using ITA.Common.Host;
using ITA.Common.Host.Interfaces;
using Unity;
using EntityProfile = Aladdin.EAP.Admin.Interfaces.Entities.Profile;
using Profile = Aladdin.EMS.Common.Profiles.Profile;

namespace EapHost
{
    /// <summary>
    /// Хост коннектора: точки расширения, сервис управления и команды EapHost
    /// </summary>
    public class Host : IDisposable
    {
        #region Поля

        /// <summary>
        /// Адрес сервиса управления, по которому к нему обращается ControlClient
        /// </summary>
        public const string ServiceUrl = "net.pipe://localhost/EAPEngine/Default";

        /// <summary>
        /// Код метаданных профиля SNS
        /// </summary>
        public const string SnsProfileMetadataCode = "SNS_CONNECTOR_PROFILE";

        private readonly TextWriter m_Out;
        private readonly ServiceHost m_Service;
        private readonly Dictionary<string, Issued> m_Issued = new Dictionary<string, Issued>();

        #endregion

        /// <summary>
        /// Заполняет точки расширения регистраторами сборок коннектора и открывает сервис управления
        /// </summary>
        public Host(TextWriter output)
        {
            m_Out = TextWriter.Synchronized(output);
            var assemblies = new[] { typeof(TokenCommandKnownTypeResolver).Assembly, typeof(ControlClient).Assembly };
            foreach (Type type in assemblies.SelectMany(a => a.GetTypes()).Where(t => typeof(IExtensionRegistrar).IsAssignableFrom(t) && !t.IsAbstract))
            {
                foreach (ExtensionPointAttribute point in type.GetCustomAttributes<ExtensionPointAttribute>())
                {
                    UnityExtensionManager manager;
                    if (ExtensionPoints.TryGetValue(point.Name, out manager))
                        ((IExtensionRegistrar)Activator.CreateInstance(type)).RegisterExtensions(manager);
                }
            }
            Store = new ProfileStore(m_Out);
            ServiceAddress = RemoteClientBase<IControlManager>.TcpAddress(ServiceUrl);
            m_Service = new ServiceHost(Store);
            m_Service.AddServiceEndpoint(typeof(IProfileService), new NetTcpBinding(SecurityMode.None), ServiceAddress);
            m_Service.Open();
        }

        #region Свойства

        /// <summary>
        /// Контейнеры точек расширения ServerHost, ClientUI и ServerAgent
        /// </summary>
        public Dictionary<string, UnityExtensionManager> ExtensionPoints { get; } = new[] { "ServerHost", "ClientUI", "ServerAgent" }
            .ToDictionary(name => name, name => new UnityExtensionManager());

        /// <summary>
        /// Хранилище профилей сервиса управления
        /// </summary>
        public ProfileStore Store { get; private set; }

        /// <summary>
        /// Адрес net.tcp сервиса управления
        /// </summary>
        public Uri ServiceAddress { get; private set; }

        #endregion

        #region Команды

        /// <summary>
        /// Выполняет одну команду EapHost; ошибка печатается строкой "error: ..."
        /// </summary>
        public void Execute(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            string rest = line.Trim().Substring(words[0].Length).Trim();
            try
            {
                switch (words[0])
                {
                    case "metadata": Store.ImportProfileMetadata(File.ReadAllText(rest)); break;
                    case "profile": Store.AddProfile(SnsProfileMetadataCode, words[1], words.Skip(2).Select(w => w.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : string.Empty)); break;
                    case "issue": Issue(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : words[2]); break;
                    case "read": Read(words[1]); break;
                    case "revoke": Revoke(words[1]); break;
                    case "action": m_Out.WriteLine("SnsServerAction: Result={0}", Action(rest)); break;
                    case "custom": typeof(InstallerCustomAction).GetMethod(words[1]).Invoke(null, null); m_Out.WriteLine("custom {0}: done", words[1]); break;
                    case "agent": Agent(); break;
                    default: m_Out.WriteLine("error: unknown command '{0}'", words[0]); break;
                }
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                m_Out.WriteLine("error: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Выпуск токена пользователю по его профилям SNS; true, если все шаги прошли успешно
        /// </summary>
        public bool Issue(string tokenId, string sid, string fullName)
        {
            var user = new User { ExternalId = sid, FullName = fullName };
            IConnector connector;
            Profile[] profiles = SnsProfiles(out connector);
            string description;
            bool valid = connector.IsValidProfiles(profiles, user, out description);
            m_Out.WriteLine("IsValidProfiles: {0} {1}", valid, description);
            if (!valid)
                return false;
            var call = new MethodParams { ObjectProfile = profiles[0], SyncUser = user };
            call.TokenObject = connector.CreateObject(call.ObjectProfile, tokenId);
            m_Out.WriteLine("CreateObject: ExternalTokenId={0} ProfileId={1}", call.TokenObject.ExternalTokenId, call.TokenObject.ProfileId);
            if (!Report("PreCreate", connector.GetPreCreateCommandResult(call, Dispatch(connector.GetPreCreateCommand(call, null))))
                || !Report("CreateExternal", connector.CreateExternal(call))
                || !Report("PostCreate", connector.GetPostCreateCommandResult(call, Dispatch(connector.GetPostCreateCommand(call, null)))))
                return false;
            m_Out.WriteLine("GetIssuedObjectInfo: {0}", connector.GetIssuedObjectInfo(call));
            m_Issued[tokenId] = new Issued { Connector = connector, Params = call };
            return true;
        }

        /// <summary>
        /// Чтение токена по профилям SNS; возвращает прочитанные объекты
        /// </summary>
        public TokenObject[] Read(string tokenId)
        {
            IConnector connector;
            Profile[] profiles = SnsProfiles(out connector);
            Issued issued;
            m_Issued.TryGetValue(tokenId, out issued);
            var read = new List<TokenObject>();
            foreach (TokenCommand command in connector.GetReadTokenCommands(profiles, tokenId))
            {
                Profile profile = profiles.First(p => p.Id == ((ReadTokenCommandBase)command).ProfileId);
                TokenCommandResult result = Dispatch(command);
                var error = result as ErrorReadTokenCommandResult;
                m_Out.WriteLine("ReadToken {0} profile {1}: {2}", command.GetType().Name, profile.Id, error != null ? "Fail " + error.ErrorInfo : "Success");
                TokenObject[] server = issued != null && issued.Params.ObjectProfile.Id == profile.Id ? new[] { issued.Params.TokenObject } : null;
                foreach (TokenObject obj in connector.GetReadTokenResult(profile, server, result))
                {
                    var dynamic = obj as UserDefinedObject;
                    m_Out.WriteLine("object: ExternalId={0} ExternalTokenId={1} ProfileId={2} {3}", obj.ExternalId, obj.ExternalTokenId, obj.ProfileId,
                        dynamic == null ? string.Empty : string.Join(" ", dynamic.DynamicProperties.Select(p => p.Key + "=" + p.Value)));
                    ProfileMatchResult[] reasons;
                    Profile matching = connector.GetMatchingProfile(obj, profiles, out reasons, issued != null ? issued.Params.SyncUser : null);
                    m_Out.WriteLine("GetMatchingProfile: {0}", matching == null ? "none" : matching.Id.ToString());
                    foreach (ProfileMatchResult reason in reasons ?? new ProfileMatchResult[0])
                        m_Out.WriteLine("  profile {0}: {1}", reason.ProfileId, reason.ReasonDescription);
                    read.Add(obj);
                }
            }
            return read.ToArray();
        }

        /// <summary>
        /// Отзыв токена, выпущенного в этом сеансе; true, если объект отозван
        /// </summary>
        public bool Revoke(string tokenId)
        {
            Issued issued;
            if (!m_Issued.TryGetValue(tokenId, out issued))
                throw new InvalidOperationException(string.Format("токен '{0}' не выпускался в этом сеансе", tokenId));
            IConnector connector = issued.Connector;
            MethodParams call = issued.Params;
            m_Out.WriteLine("IsRevoked: {0}", connector.IsRevoked(call));
            if (!Report("Delete", connector.GetDeleteCommandResult(call, Dispatch(connector.GetDeleteCommand(call, null))))
                || !Report("RevokeExternal", connector.RevokeExternal(call, TokenObjectRevokeReason.Unspecified)))
                return false;
            bool revoked = connector.IsRevoked(call);
            m_Out.WriteLine("IsRevoked: {0}", revoked);
            m_Issued.Remove(tokenId);
            return revoked;
        }

        /// <summary>
        /// Серверное действие SnsServerAction с аргументом text: сервер передает аргументы обработчику,
        /// чье имя команды равно их OperationName; возвращает его Result
        /// </summary>
        public string Action(string text)
        {
            List<Type> types = KnownTypes("ServerHost");
            var args = (ServerActionArgsBase)Cross(new SnsServerActionArgs { ArgValue = text }, typeof(ServerActionArgsBase), types, types);
            IServerActionHandler handler = ExtensionPoints["ServerHost"].Container.ResolveAll<IServerActionHandler>().FirstOrDefault(h => h.CommandName == args.OperationName);
            if (handler == null)
                throw new InvalidOperationException(string.Format("нет обработчика серверного действия '{0}'", args.OperationName));
            var result = (SnsServerActionResult)Cross(handler.Execute(new CommandContext(), args), typeof(ServerActionResultBase), types, types);
            return result == null ? null : result.Result;
        }

        /// <summary>
        /// Открывает окно агента сервера в своем потоке; команды читаются дальше
        /// </summary>
        public void Agent()
        {
            var thread = new Thread(() => Application.Run(CreateAgentWindow())) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Окно агента сервера: вкладки MainTab заполняют расширения точки ServerAgent
        /// </summary>
        public Form CreateAgentWindow()
        {
            var form = new Form { Text = "EAP Server Agent", Width = 480, Height = 320 };
            var site = new AgentSite { MainTab = new TabControl { Dock = DockStyle.Fill }, ControlManager = new ControlClient() };
            form.Controls.Add(site.MainTab);
            foreach (IServerAgentExtension extension in ExtensionPoints["ServerAgent"].Container.ResolveAll<IServerAgentExtension>())
                extension.Initialize(site);
            return form;
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// Профили SNS, то есть профили, чей ConnectorId указывает на зарегистрированный коннектор
        /// </summary>
        private Profile[] SnsProfiles(out IConnector connector)
        {
            var connectors = ExtensionPoints["ServerHost"].Container.ResolveAll<IConnector>().ToList();
            var found = Store.GetProfiles()
                .Select(entity => new { entity, connector = connectors.FirstOrDefault(c => c.Id == entity.GetProfileValue<string>("ConnectorId")) })
                .Where(p => p.connector != null).ToList();
            if (found.Count == 0)
                throw new InvalidOperationException("нет профилей SNS");
            connector = found[0].connector;
            connector.Initialize(new InitializationContext());
            IConnector chosen = connector;
            return found.Where(p => p.connector.Id == chosen.Id).Select(p => chosen.CreateProfileInstance(p.entity)).ToArray();
        }

        /// <summary>
        /// Отправляет команду обработчику консоли ClientUI и возвращает его результат
        /// </summary>
        private TokenCommandResult Dispatch(TokenCommand command)
        {
            List<Type> server = KnownTypes("ServerHost"), client = KnownTypes("ClientUI");
            var onClient = (TokenCommand)Cross(command, typeof(TokenCommand), server, client);
            ITokenCommandHandler handler = ExtensionPoints["ClientUI"].Container.ResolveAll<ITokenCommandHandler>()
                .First(h => h.SupportedCommandType == onClient.GetType());
            return (TokenCommandResult)Cross(handler.Execute(new HandlerContext { Command = onClient }), typeof(TokenCommandResult), client, server);
        }

        private List<Type> KnownTypes(string point)
        {
            return ExtensionPoints[point].Container.ResolveAll<IKnownTypeResolver>().SelectMany(r => r.GetTypes()).ToList();
        }

        /// <summary>
        /// Переносит объект через DataContractSerializer, как через канал сервиса
        /// </summary>
        private static object Cross(object value, Type root, List<Type> senderTypes, List<Type> receiverTypes)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractSerializer(root, senderTypes).WriteObject(stream, value);
                stream.Position = 0;
                return new DataContractSerializer(root, receiverTypes).ReadObject(stream);
            }
        }

        private bool Report(string step, CommandResultInfo info)
        {
            m_Out.WriteLine("{0}: {1} {2}", step, info.State, info.Description);
            return info.State == CommandResultState.Success;
        }

        private bool Report(string step, ExternalResult result)
        {
            m_Out.WriteLine("{0}: {1} {2}", step, result.State, result.Description);
            return result.State == ExternalResultState.Success;
        }

        /// <summary>
        /// Закрывает сервис управления; Mono, закрывая сервис сразу после открытия, ждет весь
        /// срок закрытия (минуту), поэтому срок - секунда
        /// </summary>
        public void Dispose()
        {
            m_Service.Close(TimeSpan.FromSeconds(1));
        }

        #endregion

        #region Контексты

        private class Issued
        {
            public IConnector Connector;
            public MethodParams Params;
        }

        private class MethodParams : IConnectorMethodParams
        {
            public TokenObject TokenObject { get; set; }
            public Profile ObjectProfile { get; set; }
            public User SyncUser { get; set; }
        }

        private class HandlerContext : ITokenCommandHandlerContext
        {
            public TokenCommand Command { get; set; }
        }

        private class AgentSite : IServerAgentExtensionSite
        {
            public TabControl MainTab { get; set; }
            public IControlManager ControlManager { get; set; }
        }

        private class InitializationContext : IInitializationContext
        {
        }

        private class CommandContext : ICommandContext
        {
        }

        #endregion
    }
}
