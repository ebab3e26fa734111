/*
 * Result of the SNS server action, serialized as a data contract with one string member.
 */
using System.Runtime.Serialization;
using Aladdin.EAP.Admin.Interfaces.Commands;

namespace Aladdin.EMS.SnsConnector.ServerAction
{
    [DataContract]
    public class SnsServerActionResult : ServerActionResultBase
    {
        [DataMember]
        public string Result { get; set; }
    }
}
