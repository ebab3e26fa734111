using System.Runtime.Serialization;
using Aladdin.EAP.Admin.Interfaces.Commands;

namespace Aladdin.EMS.SnsConnector.ServerAction
{
    /// <summary>
    /// Аргументы команды.
    /// </summary>
    [DataContract]
    public class SnsServerActionArgs : ServerActionArgsBase
    {
        /// <summary>
        /// Определяет имя операции, которая выполняется на сервере.
        /// </summary>
        [DataMember]
        public override string OperationName
        {
            get
            {
                // The command name of SnsServerActionHandler, whatever ArgValue holds.
                return "SnsServerAction";
            }
        }

        /// <summary>
        /// Аргументы команды.
        /// </summary>
        [DataMember]
        public string ArgValue { get; set; }
    }
}
