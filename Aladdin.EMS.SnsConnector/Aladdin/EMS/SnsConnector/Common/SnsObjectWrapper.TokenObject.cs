/*
 * Lets a TokenObject created by the connector be wrapped like any UserDefinedObject, and exposes
 * its token type as an unsigned number kept as a string property.
 */
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EMS.SDK.Connector;
using Aladdin.EMS.SnsCommands.Common;
using System;

namespace Aladdin.EMS.SnsConnector.Common
{
    public partial class SnsObjectWrapper
    {
        /// <summary>
        /// Конструктор на основе объекта под управление, созданного коннектором
        /// </summary>
        public SnsObjectWrapper(TokenObject tokenObject)
            : this((UserDefinedObject)tokenObject)
        {

        }

        /// <summary>
        /// Тип токена
        /// </summary>
        public uint TokenType
        {
            // Convert.ToUInt32 throws if the stored text is not a number in uint range, and gives
            // 0 for a null value.
            get { return Convert.ToUInt32(this[SnsKnownPropertyNames.TokenType]); }
            // The value is stored as its decimal text, so 3 becomes "3" and the getter reads it
            // back unchanged.
            set { this[SnsKnownPropertyNames.TokenType] = Convert.ToString(value); }
        }


    }

    public static partial class UserDefinedObjectExtension
    {
        public static SnsObjectWrapper GetObjectWrapper(this TokenObject tokenObject)
        {
            return new SnsObjectWrapper(tokenObject);
        }
    }
}
