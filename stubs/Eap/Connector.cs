// Stand-in for the EAP SDK's connector types (the real SDK ships with the EAP server and can't be
// had here): the IConnector contract that the server calls, the objects under management, users,
// profiles and the results that a connector gives back.
using System;
using System.Collections.Generic;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EAP.Common.Entity;
using Aladdin.EMS.Common.Profiles;

namespace Aladdin.EMS.SDK.Connector
{
    /// <summary>
    /// Контекст инициализации коннектора
    /// </summary>
    public interface IInitializationContext
    {
    }

    /// <summary>
    /// Параметры вызова метода коннектора
    /// </summary>
    public interface IConnectorMethodParams
    {
        /// <summary>
        /// Объект под управлением
        /// </summary>
        TokenObject TokenObject { get; }

        /// <summary>
        /// Профиль объекта
        /// </summary>
        Profile ObjectProfile { get; }

        /// <summary>
        /// Пользователь
        /// </summary>
        User SyncUser { get; }
    }

    /// <summary>
    /// Коннектор к внешней системе
    /// </summary>
    public interface IConnector
    {
        void Initialize(IInitializationContext context);
        string Id { get; }
        string Name { get; }
        string Description { get; }
        Profile CreateProfileInstance(IProfileEntity profileEntity);
        Profile GetMatchingProfile(TokenObject tokenObject, Profile[] profiles, out ProfileMatchResult[] matchResults, User syncUser);
        string GetIssuedObjectInfo(IConnectorMethodParams methodParams);
        bool IsValidProfiles(Profile[] userProfiles, User syncUser, out string description);
        TokenCommand[] GetReadTokenCommands(Profile[] profiles, string tokenId);
        TokenObject[] GetReadTokenResult(Profile profile, TokenObject[] serverTokenObjects, TokenCommandResult commandResult);
        TokenCommand GetRestoreCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetRestoreCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenCommand GetDeleteCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetDeleteCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenCommand GetPreCreateCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetPreCreateCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenCommand GetPreRenewCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetPreRenewCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenCommand GetPostCreateCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetPostCreateCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenCommand GetPostRenewCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        CommandResultInfo GetPostRenewCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult);
        TokenObject CreateObject(Profile profile, string tokenId);
        bool IsRevoked(IConnectorMethodParams methodParams);
        bool IsBlocked(IConnectorMethodParams methodParams);
        ExternalResult RevokeExternal(IConnectorMethodParams methodParams, TokenObjectRevokeReason revokeReason);
        ExternalResult GetRevokeExternalResult(IConnectorMethodParams methodParams);
        ExternalResult BlockExternal(IConnectorMethodParams methodParams);
        ExternalResult GetBlockExternalResult(IConnectorMethodParams methodParams);
        ExternalResult UnBlockExternal(IConnectorMethodParams methodParams);
        ExternalResult GetUnBlockExternalResult(IConnectorMethodParams methodParams);
        ExternalResult CreateExternal(IConnectorMethodParams methodParams);
        ExternalResult GetCreateExternalResult(IConnectorMethodParams methodParams);
        bool IsNeedRenewal(IConnectorMethodParams methodParams);
        ExternalResult RenewExternal(IConnectorMethodParams methodParams);
        ExternalResult GetRenewExternalResult(IConnectorMethodParams methodParams);
    }
}

namespace Aladdin.EMS.Common.Profiles
{
    /// <summary>
    /// Профиль работы коннектора
    /// </summary>
    public abstract class Profile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ConnectorId { get; set; }

        /// <summary>
        /// Отображаемое имя типа профиля
        /// </summary>
        public abstract string DisplayTypeName { get; }
    }
}

namespace Aladdin.EAP.Common.Entity
{
    /// <summary>
    /// Профиль EAP, из которого коннектор строит свой профиль
    /// </summary>
    public interface IProfileEntity
    {
        int Id { get; }
        string Name { get; }

        /// <summary>
        /// Значение профиля по коду; отсутствующее значение дает default(T)
        /// </summary>
        T GetProfileValue<T>(string code);
    }
}

namespace Aladdin.EAP.Common.DataObject
{
    /// <summary>
    /// Строковый индексатор над словарем свойств; отсутствующий ключ читается как null
    /// </summary>
    public class MCProperties
    {
        private readonly IDictionary<string, string> m_Properties;

        public MCProperties()
            : this(new Dictionary<string, string>())
        {
        }

        public MCProperties(IDictionary<string, string> properties)
        {
            m_Properties = properties;
        }

        public string this[string name]
        {
            get
            {
                string value;
                return m_Properties.TryGetValue(name, out value) ? value : null;
            }
            set { m_Properties[name] = value; }
        }
    }
}

namespace Aladdin.EAP.Admin.Interfaces.Entities.EMS
{
    public enum TokenObjectState
    {
        CManaged
    }

    public enum TokenObjectRevokeReason
    {
        Unspecified
    }

    /// <summary>
    /// Объект под управлением
    /// </summary>
    public class TokenObject
    {
        public int Id { get; set; }
        public int TokenId { get; set; }
        public int ProfileId { get; set; }
        public string ConnectorId { get; set; }
        public string ExternalId { get; set; }
        public string ExternalTokenId { get; set; }
        public TokenObjectState State { get; set; }
    }

    /// <summary>
    /// Объект под управлением с произвольными свойствами
    /// </summary>
    public class UserDefinedObject : TokenObject
    {
        public Dictionary<string, string> DynamicProperties { get; set; } = new Dictionary<string, string>();
    }
}

namespace Aladdin.EAP.Admin.Interfaces.DataObject
{
    /// <summary>
    /// Пользователь
    /// </summary>
    public class User
    {
        public string ExternalId { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// Результат сопоставления объекта с профилем
    /// </summary>
    public class ProfileMatchResult
    {
        public int ProfileId { get; set; }
        public string ReasonDescription { get; set; }
    }

    public enum CommandResultState
    {
        Success,
        Fail
    }

    /// <summary>
    /// Результат обработки команды коннектором
    /// </summary>
    public class CommandResultInfo
    {
        public CommandResultState State { get; set; }
        public string Description { get; set; }
    }

    public enum ExternalResultState
    {
        Success,
        Fail
    }

    /// <summary>
    /// Результат действия во внешней системе
    /// </summary>
    public class ExternalResult
    {
        public ExternalResultState State { get; set; }
        public string Description { get; set; }
    }
}
