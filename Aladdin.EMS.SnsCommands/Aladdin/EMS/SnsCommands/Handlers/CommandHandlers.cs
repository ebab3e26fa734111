/*
 * Turns token commands into calls on SnJmsAdapter and packs the outcome into result objects. Each
 * of the four handlers reports the command type it accepts through SupportedCommandType, and its
 * Execute casts the context's command to that type, calls the matching adapter wrapper with the
 * command's TokenId, and copies the identifying fields into a typed result. The wrappers throw
 * when the native call returns anything other than ERROR_SUCCESS. Each handler catches that and
 * returns an error result carrying the command and the exception message, so the exception does
 * not propagate.
 */
using System;
using Aladdin.EAP.Admin.Interfaces.Actions;
using Aladdin.EAP.Admin.Interfaces.Actions.Sync;
using Aladdin.EAP.Admin.Interfaces;
using Aladdin.EMS.SnsCommands.Commands;
using Aladdin.EMS.SnsCommands.Handlers;

namespace Aladdin.EMS.SnsCommands.Handlers
{
    #region Command Handlers

    /// <summary>
    /// Обработчик команды <see cref="GetTokenTypeCommand"/>.
    /// </summary>
    public class GetTokenTypeCommandHandler : ITokenCommandHandler
    {
        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        public Type SupportedCommandType
        {
            // Returns the type fixed when the handler is constructed, so each handler matches
            // exactly one command class.
            get { return m_SupportedCommandType; }
        }

        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        private readonly Type m_SupportedCommandType = typeof(GetTokenTypeCommand);

        /// <summary>
        /// Выполнение команды.
        /// </summary>
        /// <param name="context">Контекст выполнения команды.</param>
        /// <returns>Результат выполнения команды.</returns>
        public TokenCommandResult Execute(ITokenCommandHandlerContext context)
        {
            // The as cast yields null for any other command type, so this handler relies on
            // receiving only commands of its SupportedCommandType.
            GetTokenTypeCommand command = context.Command as GetTokenTypeCommand;
            try
            {
                // TokenType is filled from the native lookup inside the initializer; if that
                // lookup throws, no result object is returned and control goes to the catch.
                return new GetTokenTypeCommandResult()
                {
                    ConnectorId = command.ConnectorId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                    TokenId = command.TokenId,
                    TokenType = SnJmsAdapter.GetTokenType(command.TokenId),
                };
            }
            catch (Exception ex)
            {
                // A native failure becomes data here: for example, a return code of 5 gives
                // ErrorInfo "Secret Net Studio error '5'", and the original command is sent back
                // with it.
                return new ErrorSyncCommandResult()
                {
                    Command = command,
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                    ErrorInfo = ex.Message
                };
            }
        }
    }

    /// <summary>
    /// Обработчик команды <see cref="EnumTokenFilesCommand"/>.
    /// </summary>
    public class EnumTokenFilesCommandHandler : ITokenCommandHandler
    {
        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        public Type SupportedCommandType
        {
            get { return m_SupportedCommandType; }
        }

        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        private readonly Type m_SupportedCommandType = typeof(EnumTokenFilesCommand);

        /// <summary>
        /// Выполнение команды.
        /// </summary>
        /// <param name="context">Контекст выполнения команды.</param>
        /// <returns>Результат выполнения команды.</returns>
        public TokenCommandResult Execute(ITokenCommandHandlerContext context)
        {
            EnumTokenFilesCommand command = context.Command as EnumTokenFilesCommand;
            try
            {
                // Two native calls run in initializer order, CheckFile first and then
                // GetTokenType; if the first throws, the second never runs, so the caller gets
                // either both values or an error. This read result carries only ConnectorId and
                // TokenId as identifiers.
                return new EnumTokenFilesCommandResult()
                {
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    bIsFile = SnJmsAdapter.CheckFile(command.TokenId),
                    TokenType = SnJmsAdapter.GetTokenType(command.TokenId),
                };
            }
            catch (Exception ex)
            {
                // Failures of this read command use the read-token error type, which here is given
                // no TokenObjectInternalId.
                return new ErrorReadTokenCommandResult()
                {
                    Command = command,
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    ErrorInfo = ex.Message
                };
            }
        }
    }

    /// <summary>
    /// Обработчик команды <see cref="CreateTokenFileCommand"/>.
    /// </summary>
    public class CreateTokenFileCommandHandler : ITokenCommandHandler
    {
        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        public Type SupportedCommandType
        {
            get { return m_SupportedCommandType; }
        }

        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        private readonly Type m_SupportedCommandType = typeof(CreateTokenFileCommand);

        /// <summary>
        /// Выполнение команды.
        /// </summary>
        /// <param name="context">Контекст выполнения команды.</param>
        /// <returns>Результат выполнения команды.</returns>
        public TokenCommandResult Execute(ITokenCommandHandlerContext context)
        {
            CreateTokenFileCommand command = context.Command as CreateTokenFileCommand;
            try
            {
                // The file is created before the result is built, so a
                // CreateTokenFileCommandResult is returned only after the native call reported
                // ERROR_SUCCESS.
                SnJmsAdapter.CreateFile(command.TokenId);
                return new CreateTokenFileCommandResult()
                {
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                };
            }
            catch (Exception ex)
            {
                // Same error shape as the type lookup: the exception text from the adapter,
                // together with the command and both token identifiers.
                return new ErrorSyncCommandResult()
                {
                    Command = command,
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                    ErrorInfo = ex.Message
                };
            }
        }
    }

    /// <summary>
    /// Обработчик команды <see cref="DeleteTokenFileCommand"/>.
    /// </summary>
    public class DeleteTokenFileCommandHandler : ITokenCommandHandler
    {
        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        public Type SupportedCommandType
        {
            get { return m_SupportedCommandType; }
        }

        /// <summary>
        /// Тип команды, которую поддерживает обработчик.
        /// </summary>
        private readonly Type m_SupportedCommandType = typeof(DeleteTokenFileCommand);

        /// <summary>
        /// Выполнение команды.
        /// </summary>
        /// <param name="context">Контекст выполнения команды.</param>
        /// <returns>Результат выполнения команды.</returns>
        public TokenCommandResult Execute(ITokenCommandHandlerContext context)
        {
            DeleteTokenFileCommand command = context.Command as DeleteTokenFileCommand;
            try
            {
                // Deletion runs first for the same reason as in the create handler: reaching the
                // result means the native call succeeded.
                SnJmsAdapter.DeleteFile(command.TokenId);
                return new DeleteTokenFileCommandResult()
                {
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                };
            }
            catch (Exception ex)
            {
                // Any exception from the adapter, including a non-zero native code, ends here as
                // an ErrorSyncCommandResult instead of propagating.
                return new ErrorSyncCommandResult()
                {
                    Command = command,
                    ConnectorId = command.ConnectorId,
                    TokenId = command.TokenId,
                    TokenObjectInternalId = command.TokenObjectInternalId,
                    ErrorInfo = ex.Message
                };
            }
        }
    }

    #endregion
}
