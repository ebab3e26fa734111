using System;
using Aladdin.EAP.Admin.Interfaces.Actions.Sync;
using Aladdin.EMS.SnsCommands;
using System.Runtime.Serialization;

namespace Aladdin.EMS.SnsCommands.Commands
{
    #region Commands

    /// <summary>
    /// Команда для получения Type of Token.
    /// </summary>
    [DataContract]
    public class GetTokenTypeCommand : SyncCommandBase
    {
    }

    /// <summary>
    /// Команда для чтения наличия файлов в СН /enumerate mode/
    /// </summary>
    [DataContract]
    public class EnumTokenFilesCommand : ReadTokenCommandBase
    {
    }

    /// <summary>
    /// Команда для cоздания файла в СН.
    /// </summary>
    [DataContract]
    public class CreateTokenFileCommand : SyncCommandBase
    {
    }

    /// <summary>
    /// Команда для удаления файла в СН.
    /// </summary>
    [DataContract]
    public class DeleteTokenFileCommand : SyncCommandBase
    {
    }

    #endregion

    #region Results

    /// <summary>
    /// Результат действия получения типа Token
    /// </summary>
    [DataContract]
    public class GetTokenTypeCommandResult : SyncCommandResultBase
    {
        /// <summary>
        /// Тип Token.
        /// </summary>
        [DataMember]
        public uint TokenType { get; set; }
    }

    /// <summary>
    /// Результат действия чтения файлов Tokena
    /// </summary>
    [DataContract]
    public class EnumTokenFilesCommandResult : ReadTokenCommandResultBase
    {
        /// <summary>
        /// Наличие файла на носителе.
        /// </summary>
        [DataMember]
        public bool bIsFile { get; set; }

        /// <summary>
        /// Тип Token.
        /// </summary>
        [DataMember]
        public uint TokenType { get; set; }
    }

    /// <summary>
    /// Результат действия создания файла на токене
    /// </summary>
    [DataContract]
    public class CreateTokenFileCommandResult : SyncCommandResultBase
    {
    }

    /// <summary>
    /// Результат действия удаления файла токена
    /// </summary>
    [DataContract]
    public class DeleteTokenFileCommandResult : SyncCommandResultBase
    {
    }
    #endregion
}
