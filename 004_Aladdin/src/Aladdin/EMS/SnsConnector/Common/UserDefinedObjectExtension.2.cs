using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EMS.SDK.Connector;
using System;

namespace Aladdin.EMS.SnsConnector.Common
{
    /// <summary>
    /// Typed access to fields stored by name in a token record; the names used here must match
    /// those the record holds.
    /// </summary>
    public class SnsObjectWrapper : UserDefinedObjectWrapper
    {
        public SnsObjectWrapper(TokenObject tokenObject)
            : base(tokenObject)
        {

        }

        public string TokenID
        {
            get { return m_UserDefinedObject.GetValue("TokenID"); }
            set { m_UserDefinedObject.SetValue("TokenID", value); }
        }


        public uint TokenType
        {
            // A stored value that is not a number in the uint range throws on read.
            get { return Convert.ToUInt32(m_UserDefinedObject.GetValue("TokenType")); }
            // Stored as decimal text, so 5 is written as "5" and read back as 5.
            set { m_UserDefinedObject.SetValue("TokenType", Convert.ToString(value)); }
        }


    }

    public static class UserDefinedObjectExtension
    {
        /// <summary>
        /// Creates a new wrapper on every call over the same token record.
        /// </summary>
        public static SnsObjectWrapper GetObjectWrapper(this TokenObject tokenObject)
        {
            return new SnsObjectWrapper(tokenObject);
        }
    }
}
