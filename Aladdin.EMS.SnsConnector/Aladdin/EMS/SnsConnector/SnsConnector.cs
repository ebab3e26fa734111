using System;
using System.Linq;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EAP.Common.Entity;
using Aladdin.EAP.Admin.Interfaces.Actions.Sync;
using Aladdin.EMS.Common.Profiles;
using Aladdin.EMS.SDK.Connector;
using Aladdin.EMS.SnsCommands.Commands;
using Aladdin.EMS.SnsConnector.Common;
using Aladdin.EMS.SnsConnector.ServerAction;
using log4net;
using ITA.Common;
namespace Aladdin.EMS.SnsConnector
{
    /// <summary>
    /// Предоставляет методы для осуществления операций с Secret Net Studio
    /// </summary>
    public class SnsConnector : IConnector
    {
        #region Константы и поля
        // Идентификатор коннектора
        public const string ConnectorId = "2A9DA19F-2691-4D59-A2E3-AD705EA865B6";
        // Имя коннектора
        public const string ConnectorName = "Коннектор к Secret Net Studio";
        // Описание коннектора
        public const string ConnectorDescription = "Коннектор к Secret Net Studio";
        // Логер
        private static readonly ILog logger = LogManager.GetLogger("SyncManager");
        //Контекст инициализации
        private IInitializationContext m_Context;
        #endregion

        #region IConnector Members

        /// <summary>
        /// Инциализирует коннетор
        /// </summary>
        /// <param name="context">Контекст инициализации</param>
        public void Initialize(IInitializationContext context)
        {
            m_Context = context;
        }

        /// <summary>
        /// Уникальный идентификатор коннектора
        /// </summary>
        public string Id
        {
            // Every command and object built in this class carries this value as ConnectorId, so
            // it must stay the same as the constant.
            get { return ConnectorId; }
        }

        /// <summary>
        /// Имя коннектора
        /// </summary>
        public string Name
        {
            get { return ConnectorName; }
        }

        /// <summary>
        /// Описание коннектора
        /// </summary>
        public string Description
        {
            get { return ConnectorDescription; }
        }

        /// <summary>
        /// Создает экземпляр класса профиля работы коннектора
        /// </summary>
        /// <param name="profileEntity">Профиль работы коннектора</param>
        /// <returns></returns>
        public Profile CreateProfileInstance(IProfileEntity profileEntity)
        {
            // IsRevoked, RevokeExternal and CreateExternal cast ObjectProfile to SnsProfile, so
            // profiles handed to them are expected to come from here.
            return new SnsProfile(profileEntity);
        }

        /// <summary>
        /// Проверяет соответствие БО одному из имеющихся профилей
        /// </summary>
        /// <param name="tokenObject">Объект, который проверяется на соответствие профилям</param>
        /// <param name="profiles">Доступные профили коннектора</param>
        /// <param name="matchResults">Результаты сопоставления профилей</param>
        /// <param name="syncUser">Пользователь, к которому будет привязан объект под управление</param>
        /// <returns>Профиль, которому соответствует БО, или NULL если соответствий нет</returns>
        public Profile GetMatchingProfile(TokenObject tokenObject, Profile[] profiles, out ProfileMatchResult[] matchResults, User syncUser)
        {
            // With null or empty profiles, matchResults stays null.
            matchResults = null;
            // нужно заполнить массив matchResults для того, чтобы диагностировать проблемы
            // с незарегистрированными токенами
            if (profiles != null && profiles.Length > 0)
            {
                // Every profile gets the same reason, so the caller can report why a token matched
                // none of them.
                matchResults = profiles.Select(p => new ProfileMatchResult
                {
                    ProfileId = p.Id,
                    ReasonDescription = "Коннектор не поддерживает взятие объектов под управление"
                }).ToArray();
            }
            // Always null: this connector never takes an existing token under management by
            // matching.
            return null;
        }

        /// <summary>
        /// Возвращает информацию об объекте под управление, передаваемую на сервер с целью его DCS-модификации
        /// </summary>
        /// <param name="methodParams">Список аргументов</param>
        /// <returns></returns>
        public string GetIssuedObjectInfo(IConnectorMethodParams methodParams)
        {
            // ExternalId holds the token serial, set either by CreateObject or by
            // GetPreCreateCommandResult.
            return methodParams.TokenObject.GetObjectWrapper().ExternalId;
        }

        /// <summary>
        /// Проверяет, что набор профилей конннектора может быть присвоен пользователю
        /// </summary>
        /// <param name="userProfiles">Набор профилей</param>
        /// <param name="syncUser">Пробнная запись пользователя, которому присваиваются профили</param>
        /// <param name="description">Описание проблемы</param>
        /// <returns>true если набор профилей валиден; иначе false</returns>
        public bool IsValidProfiles(Profile[] userProfiles, User syncUser, out string description)
        {
            // Description stays empty on every path that returns true.
            description = string.Empty;

            // A user with no SNS profiles passes the check.
            if (userProfiles == null || userProfiles.Length == 0)
                return true;

            // Two or more profiles are rejected, e.g. 2 profiles give false with the message
            // below.
            if (userProfiles.Length > 1)
            {
                description = "У пользователя должен быть только один профиль SNS";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Содает команду чтения токенов по заданным профилям коннектора
        /// </summary>
        /// <param name="profiles">Профили для чтения</param>
        /// <param name="tokenId">Серийный номер токена для чтения</param>
        /// <returns>Набор TokenCommand</returns>
        public TokenCommand[] GetReadTokenCommands(Profile[] profiles, string tokenId)
        {
            // An empty array is returned, never null, when there is nothing to read.
            if (profiles == null || profiles.Length == 0)
                return new TokenCommand[] { };

            // One EnumTokenFilesCommand per profile, all for the same token. Each result comes
            // back to GetReadTokenResult together with its profile.
            return profiles.Select(p => new EnumTokenFilesCommand
            {
                ConnectorId = Id,
                ProfileId = p.Id,
                TokenId = tokenId
            }).ToArray();
        }

        /// <summary>
        /// Возвращает массив объектов TokenObject, созданных по результату выполнения команды, 
        /// если результат позволяет создать такие объекты. 
        /// При этом объект TokenObject уже должен быть присвоен пользователю.
        /// </summary>
        /// <param name="profile">Профиль работы с токеном</param>
        /// <param name="serverTokenObjects">
        /// Объекты, присвоенные пользователю на сервере, сформированные на 
        /// основе того же профиля, либо null, если прочитать объекты не удалось.
        /// </param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns></returns>
        public TokenObject[] GetReadTokenResult(Profile profile, TokenObject[] serverTokenObjects, TokenCommandResult commandResult)
        {
            // Неожиданная ошибка при чтении
            if (commandResult is ErrorReadTokenCommandResult)
            {
                // A read error yields no objects instead of an exception.
                return new TokenObject[] { };
            }

            if (commandResult is EnumTokenFilesCommandResult)
            {
                var result = commandResult as EnumTokenFilesCommandResult;
                // Starts empty, so a token without the file yields an empty array.
                var objects = new TokenObject[] {};

                // An object is built only when the file was found on the token.
                if (result.bIsFile)
                {
                    // Id is Int32.MinValue, the same value CreateObject uses for an object not yet
                    // given a server Id.
                    UserDefinedObject o = new UserDefinedObject()
                    {
                        ConnectorId = Id,
                        ExternalTokenId = result.TokenId,
                        ProfileId = profile.Id,
                        Id = System.Int32.MinValue,
                        ExternalId = result.TokenId // при первом чтении сохраняем сразу же ExternalTokenId в ExternalId
                    };
                    // TokenType and TokenID come from the read result, so later calls to
                    // SnJmsAdapter get the type without a new GetTokenTypeCommand.
                    var wrapper = o.GetObjectWrapper();
                    wrapper.TokenType = result.TokenType;
                    wrapper.TokenID = result.TokenId;
                    // DisplayName and Title both show the token serial.
                    wrapper.DisplayName = wrapper.Title = result.TokenId;
                    objects = new TokenObject[] { o };
                }

                return objects;
            }

            // Any other result type also yields an empty array.
            return new TokenObject[] { };
        }

        /// <summary>
        /// Возвращает команду для восстановления работы объекта под управление 
        /// на основе существующих предпосылок присвоения устройства пользователю
        /// </summary>
        /// <returns>
        /// Команду для выполнения
        /// </returns>
        public TokenCommand GetRestoreCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // No restore step: null means no command to run.
            return null;
        }

        /// <summary>
        /// Возвращает информацию о готовности продолжать работу с объектом под управлением
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetRestoreCommand</param>
        /// <returns>Информацию о готовности продолжать работу с объектом под управлением</returns>
        public CommandResultInfo GetRestoreCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            return null;
        }

        /// <summary>
        /// Возвращает команду, позволяющую выполнить действия перед отзывом со стороны токена
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetDeleteCommand</param>
        /// <returns></returns>
        public TokenCommand GetDeleteCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // The token is addressed by ExternalTokenId, the serial, and the object by its
            // internal Id. commandResult is not used.
            return new DeleteTokenFileCommand()
            {
                ConnectorId = Id,
                TokenObjectInternalId = methodParams.TokenObject.Id,
                TokenId = methodParams.TokenObject.ExternalTokenId
            };
        }

        /// <summary>
        /// Возвращает информацию о выполнени команды удаления объекта из устройства
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns>План действий, которые нужно выполнить по результатам выполнения команды</returns>
        public CommandResultInfo GetDeleteCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            if (commandResult is DeleteTokenFileCommandResult)
            {
                var result = new CommandResultInfo();

                result.State = CommandResultState.Success;
                result.Description = "Файл SNS удален с КН";

                return result;
            }

            // An error result becomes Fail, carrying the error text from the command.
            if (commandResult is ErrorSyncCommandResult)
            {
                var err = commandResult as ErrorSyncCommandResult;
                return new CommandResultInfo
                {
                    State = CommandResultState.Fail,
                    Description = err.ErrorInfo
                };
            }

            // Any other result type throws instead of returning a result.
            throw new Exception("Неподдерживаемый тип команды");
        }

        /// <summary>
        /// Возвращает команду, позволяющую выполнить действия перед выпуском объекта под управление
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetPreCreateCommand</param>
        /// <returns></returns>
        public TokenCommand GetPreCreateCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // Issuance first reads the token type. Its result fills the wrapper values that
            // CreateExternal, IsRevoked and RevokeExternal later pass to SnJmsAdapter.
            return new GetTokenTypeCommand()
            {
                ConnectorId = Id,
                TokenObjectInternalId = methodParams.TokenObject.Id,
                TokenId = methodParams.TokenObject.ExternalTokenId
            };
        }

        /// <summary>
        /// Возвращает информацию о выполнени команды GetPreCreateCommand
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns>План действий, которые нужно выполнить по результатам выполнения команды</returns>
        public CommandResultInfo GetPreCreateCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            if (commandResult is GetTokenTypeCommandResult)
            {
                var result = commandResult as GetTokenTypeCommandResult;
                var wrapper = methodParams.TokenObject.GetObjectWrapper();

                // ExternalId, ExternalTokenId and TokenID all receive the same serial from the
                // result.
                wrapper.ExternalId = result.TokenId;
                wrapper.ExternalTokenId = result.TokenId;
                wrapper.TokenType = result.TokenType;
                wrapper.TokenID = result.TokenId;
                wrapper.DisplayName = wrapper.Title = result.TokenId;

                // Success carries no Description.
                return new CommandResultInfo 
                { 
                    State = CommandResultState.Success,
                };
            }

            if (commandResult is ErrorSyncCommandResult)
            {
                var err = commandResult as ErrorSyncCommandResult;
                return new CommandResultInfo { 
                    State = CommandResultState.Fail, 
                    Description = err.ErrorInfo
                };
            }

            // Any other result type throws instead of returning a result.
            throw new Exception("Неподдерживаемый тип команды");
        }

        /// <summary>
        /// Возвращает команду, позволяющую выполнить действия перед перевыпуском объекта под управление
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetPreRenewCommand</param>
        /// <returns></returns>
        public TokenCommand GetPreRenewCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // No pre-renew step.
            return null;
        }

        /// <summary>
        /// Возвращает информацию о выполнени команды GetPreRenewCommand
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns>План действий, которые нужно выполнить по результатам выполнения команды</returns>
        public CommandResultInfo GetPreRenewCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // Always Success, since no command was issued.
            return new CommandResultInfo
            {
                State = CommandResultState.Success
            };
        }

        /// <summary>
        /// Возвращает команду, позволяющую выполнить действия после выпуска объекта под управление
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetPostCreateCommand</param>
        /// <returns></returns>
        public TokenCommand GetPostCreateCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // After issuance the file is written to the token, addressed the same way as in
            // GetDeleteCommand.
            return new CreateTokenFileCommand()
            {
                ConnectorId = Id,
                TokenObjectInternalId = methodParams.TokenObject.Id,
                TokenId = methodParams.TokenObject.ExternalTokenId
            };
        }

        /// <summary>
        /// Возвращает информацию о выполнени команды GetPostCreateCommand
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns>План действий, которые нужно выполнить по результатам выполнения команды</returns>
        public CommandResultInfo GetPostCreateCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // Success is returned only for CreateTokenFileCommandResult. Errors and other types
            // are handled below.
            if (commandResult is CreateTokenFileCommandResult)
            {
                var result = new CommandResultInfo();

                result.State = CommandResultState.Success;
                result.Description = "Файл SNS создан на КН";

                return result;
            }

            if (commandResult is ErrorSyncCommandResult)
            {
                var err = commandResult as ErrorSyncCommandResult;
                return new CommandResultInfo
                {
                    State = CommandResultState.Fail,
                    Description = err.ErrorInfo
                };
            }

            throw new Exception("Неподдерживаемый тип команды");
        }

        /// <summary>
        /// Возвращает команду, позволяющую выполнить действия после перевыпуска объекта под управление
        /// </summary>
        /// <param name="methodParams">Параметры вызова метода</param>
        /// <param name="commandResult">Результат выполнения команды GetPostRenewCommand</param>
        /// <returns></returns>
        public TokenCommand GetPostRenewCommand(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // No post-renew step.
            return null;
        }

        /// <summary>
        /// Возвращает информацию о выполнени команды GetPostRenewCommand
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <param name="commandResult">Результат выполнения команды</param>
        /// <returns>План действий, которые нужно выполнить по результатам выполнения команды</returns>
        public CommandResultInfo GetPostRenewCommandResult(IConnectorMethodParams methodParams, TokenCommandResult commandResult)
        {
            // Always Success, since no command was issued.
            return new CommandResultInfo
            {
                State = CommandResultState.Success
            };
        }

        /// <summary>
        /// Создает экземпляр объекта под управление
        /// </summary>
        /// <param name="profile">Профиль коннектора с которым будет ассоциирован объект под управление</param>
        /// <param name="tokenId">Серийный номер объекта под управление</param>
        /// <returns></returns>
        public TokenObject CreateObject(Profile profile, string tokenId)
        {
            // TokenType is not set here. It is filled in by GetPreCreateCommandResult once the
            // token type has been read.
            UserDefinedObject o = new UserDefinedObject()
            {
                ExternalId = tokenId,
                ConnectorId = Id,
                Id = System.Int32.MinValue,
                ProfileId = profile.Id,
                ExternalTokenId = tokenId,
                State = TokenObjectState.CManaged,
                TokenId = System.Int32.MinValue
            };

            return o;
        }

        /// <summary>
        /// Проверяет, отозван ли объект под управлением от пользователя внешним образом, то есть без участия сервера.
        /// </summary>
        /// <param name="methodParams">Параметры вызова</param>
        /// <returns>true - объект отозван извне, false - объект не отозван.</returns>
        public bool IsRevoked(IConnectorMethodParams methodParams)
        {
            // TokenID and TokenType must already be stored in the wrapper by issuance or reading.
            var wrapper = methodParams.TokenObject.GetObjectWrapper();
            // A profile that is not an SnsProfile gives null here, and the call below then throws.
            // Nothing in this method catches it.
            var profile = methodParams.ObjectProfile as SnsProfile;

            // Inverted: true means SNS no longer shows the token assigned to the user's
            // ExternalId. The check connects with the profile's credentials.
            return !SnJmsAdapter.CheckTokenAssignedToUser(wrapper.TokenID,
                                                          wrapper.TokenType, 
                                                          methodParams.SyncUser.ExternalId, 
                                                          profile.Username,
                                                          profile.Domain, 
                                                          profile.Password);
        }

        /// <summary>
        /// Проверяет, является ли объект под управлением заблокированным внешним образом, то есть без участия сервера.
        /// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>true - объект заблокирован внешним образом, false - объект не заблокирован внешним образом.</returns>
public bool IsBlocked(IConnectorMethodParams methodParams)
{
    // Не поддерживается
    return false; 
}

/// <summary>
/// Выполняет отзыв объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова метода</param>
/// <param name="revokeReason">Причина отзыва</param>
/// <returns>Результат удаления файла ключа с устройства</returns>
public ExternalResult RevokeExternal(IConnectorMethodParams methodParams, TokenObjectRevokeReason revokeReason)
{
    // Any exception, including one from a non-SnsProfile profile, becomes a Fail result with the
    // exception message.
    try
    {
        var tokenWrapper = methodParams.TokenObject.GetObjectWrapper();        
        var profile = methodParams.ObjectProfile as SnsProfile;

        // The user is identified by SyncUser.ExternalId. FullName is used only in the message
        // text.
        SnJmsAdapter.RemoveTokenFromUser(tokenWrapper.TokenID,
                                         tokenWrapper.TokenType, 
                                         methodParams.SyncUser.ExternalId, 
                                         profile.Username,
                                         profile.Domain, 
                                         profile.Password);

        return new ExternalResult()
        {
            State = ExternalResultState.Success,
            Description = string.Format("SNS: у пользователя '{0}' удален токен '{1}'",
                                        methodParams.SyncUser.FullName, 
                                        tokenWrapper.TokenID)
        };
    }
    catch (Exception ex)
    {
        return new ExternalResult()
        {
            State = ExternalResultState.Fail,
            Description = ex.Message
        };
    }
}

/// <summary>
/// Возвращает результат отзыва объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова метода</param>
/// <returns>Результат выполнения команды RevokeExternal</returns>
public ExternalResult GetRevokeExternalResult(IConnectorMethodParams methodParams)
{
    // Always Success. The real outcome is reported by RevokeExternal itself.
    return new ExternalResult()
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Выполняет блокирование объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns></returns>
public ExternalResult BlockExternal(IConnectorMethodParams methodParams)
{
    // Blocking is not supported. Success is returned without contacting SNS.
    return new ExternalResult()
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Возвращает результат блокирования объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>Результат выполнения команды BlockExternal</returns>
public ExternalResult GetBlockExternalResult(IConnectorMethodParams methodParams)
{
    return new ExternalResult()
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Выполняет разблокирование объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns></returns>
public ExternalResult UnBlockExternal(IConnectorMethodParams methodParams)
{
    // Unblocking is not supported either. Success is returned without contacting SNS.
    return new ExternalResult()
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Возвращает результат разблокирования объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>Результат выполнения команды UnBlockExternal</returns>
public ExternalResult GetUnBlockExternalResult(IConnectorMethodParams methodParams)
{
    return new ExternalResult()
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Выполняет создание экземпляра объекта под управлением
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>Результат выполнения команда CreateExternal</returns>
public ExternalResult CreateExternal(IConnectorMethodParams methodParams)
{
    // Any exception becomes a Fail result with its message, so issuance reports it instead of
    // throwing.
    try
    {

        var profile = methodParams.ObjectProfile as SnsProfile;
        var tokenWrapper = methodParams.TokenObject.GetObjectWrapper();

        // PasswordInside is passed through from the profile setting.
        SnJmsAdapter.AddTokenToUser(tokenWrapper.TokenID,
                                    tokenWrapper.TokenType,
                                    methodParams.SyncUser.ExternalId,
                                    profile.PasswordInside,
                                    profile.Username,
                                    profile.Domain, 
                                    profile.Password);
        return new ExternalResult
        {
            State = ExternalResultState.Success,
            Description = string.Format("SNS: пользователю '{0}' присвоен токен '{1}'",
                                        methodParams.SyncUser.FullName, 
                                        tokenWrapper.TokenID)
        };
    }
    catch (Exception ex)
    {
        return new ExternalResult
        {
            State = ExternalResultState.Fail,
            Description = ex.Message
        };
    }
}

/// <summary>
/// Возвращает результат выпуска объекта под управлением и все его условия
/// </summary>
/// <param name="methodParams">Параметры выполнения метода</param>
/// <returns>Результат выполнения команды</returns>
public ExternalResult GetCreateExternalResult(IConnectorMethodParams methodParams)
{
    // Always Success. The outcome is reported by CreateExternal itself.
    return new ExternalResult
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Проверяет, требуется ли перевыпуск объекта под управлением в данном сценарии.
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>true - требуется перевыпуск объекта, false - перевыпуск объекта не требуется.</returns>
public bool IsNeedRenewal(IConnectorMethodParams methodParams)
{
    // Always false.
    return false;
}

/// <summary>
/// Выполняет перевыпуск объекта под управлением.
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns></returns>
public ExternalResult RenewExternal(IConnectorMethodParams methodParams)
{
    // Renewal does nothing and always reports Success.
    return new ExternalResult
    {
        State = ExternalResultState.Success
    };
}

/// <summary>
/// Возвращает результат перевыпуска объекта.
/// </summary>
/// <param name="methodParams">Параметры вызова</param>
/// <returns>Результат выполнения команды GetRenewExternalResult</returns>
public ExternalResult GetRenewExternalResult(IConnectorMethodParams methodParams)
{
    return new ExternalResult
    {
        State = ExternalResultState.Success
    };
}
#endregion
}
}
