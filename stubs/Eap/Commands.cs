// Stand-in for the EAP SDK's token command types (the real SDK ships with the EAP server and can't
// be had here): commands that the server sends to a console, their results and handlers, and the
// server action's arguments and result. They cross the service channel, hence [DataContract].
using System;
using System.Runtime.Serialization;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Admin.Interfaces.Actions.Sync;

namespace Aladdin.EAP.Admin.Interfaces.Actions
{
    /// <summary>
    /// Команда, выполняемая на стороне токена
    /// </summary>
    [DataContract]
    public abstract class TokenCommand
    {
        /// <summary>
        /// Идентификатор коннектора
        /// </summary>
        [DataMember]
        public string ConnectorId { get; set; }

        /// <summary>
        /// Серийный номер токена
        /// </summary>
        [DataMember]
        public string TokenId { get; set; }
    }

    /// <summary>
    /// Результат выполнения команды
    /// </summary>
    [DataContract]
    [KnownType(typeof(ErrorSyncCommandResult))]
    [KnownType(typeof(ErrorReadTokenCommandResult))]
    public abstract class TokenCommandResult
    {
        /// <summary>
        /// Идентификатор коннектора
        /// </summary>
        [DataMember]
        public string ConnectorId { get; set; }

        /// <summary>
        /// Серийный номер токена
        /// </summary>
        [DataMember]
        public string TokenId { get; set; }
    }
}

namespace Aladdin.EAP.Admin.Interfaces.Actions.Sync
{
    /// <summary>
    /// Команда над объектом под управлением
    /// </summary>
    [DataContract]
    public abstract class SyncCommandBase : TokenCommand
    {
        /// <summary>
        /// Идентификатор объекта под управлением
        /// </summary>
        [DataMember]
        public int TokenObjectInternalId { get; set; }
    }

    /// <summary>
    /// Команда чтения токена по профилю
    /// </summary>
    [DataContract]
    public abstract class ReadTokenCommandBase : TokenCommand
    {
        /// <summary>
        /// Идентификатор профиля
        /// </summary>
        [DataMember]
        public int ProfileId { get; set; }
    }

    /// <summary>
    /// Результат команды над объектом под управлением
    /// </summary>
    [DataContract]
    public abstract class SyncCommandResultBase : TokenCommandResult
    {
        /// <summary>
        /// Идентификатор объекта под управлением
        /// </summary>
        [DataMember]
        public int TokenObjectInternalId { get; set; }
    }

    /// <summary>
    /// Результат команды чтения токена
    /// </summary>
    [DataContract]
    public abstract class ReadTokenCommandResultBase : TokenCommandResult
    {
    }

    /// <summary>
    /// Ошибка выполнения команды над объектом под управлением
    /// </summary>
    [DataContract]
    public class ErrorSyncCommandResult : SyncCommandResultBase
    {
        /// <summary>
        /// Команда, которая завершилась ошибкой
        /// </summary>
        [DataMember]
        public TokenCommand Command { get; set; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        [DataMember]
        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Ошибка выполнения команды чтения токена
    /// </summary>
    [DataContract]
    public class ErrorReadTokenCommandResult : ReadTokenCommandResultBase
    {
        /// <summary>
        /// Команда, которая завершилась ошибкой
        /// </summary>
        [DataMember]
        public TokenCommand Command { get; set; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        [DataMember]
        public string ErrorInfo { get; set; }
    }
}

namespace Aladdin.EAP.Admin.Interfaces
{
    /// <summary>
    /// Контекст выполнения команды на стороне токена
    /// </summary>
    public interface ITokenCommandHandlerContext
    {
        /// <summary>
        /// Выполняемая команда
        /// </summary>
        TokenCommand Command { get; }
    }

    /// <summary>
    /// Обработчик команды на стороне токена
    /// </summary>
    public interface ITokenCommandHandler
    {
        /// <summary>
        /// Тип команды, которую поддерживает обработчик
        /// </summary>
        Type SupportedCommandType { get; }

        /// <summary>
        /// Выполнение команды
        /// </summary>
        TokenCommandResult Execute(ITokenCommandHandlerContext context);
    }
}

namespace Aladdin.EAP.Admin.Interfaces.Commands
{
    /// <summary>
    /// Аргументы серверного действия
    /// </summary>
    [DataContract]
    public abstract class ServerActionArgsBase
    {
        /// <summary>
        /// Имя операции
        /// </summary>
        public abstract string OperationName { get; }
    }

    /// <summary>
    /// Результат серверного действия
    /// </summary>
    [DataContract]
    public abstract class ServerActionResultBase
    {
    }
}
