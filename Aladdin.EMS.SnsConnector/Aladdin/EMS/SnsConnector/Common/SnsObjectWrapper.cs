using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EAP.Common.DataObject;
using Aladdin.EMS.SnsCommands.Common;
using Aladdin.EAP.Admin.Interfaces.DataObject;

namespace Aladdin.EMS.SnsConnector.Common
{
    /// <summary>
    /// Предоставляет методы для работы с объектами SNS
    /// </summary>
    public partial class SnsObjectWrapper : MCProperties
    {
        #region Конструктор
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SnsObjectWrapper()
            : base()
        {
        }

        /// <summary>
        /// Конструктор на основе объекта под управление
        /// </summary>
        /// <param name="obj"></param>
        public SnsObjectWrapper(UserDefinedObject obj)
            : base(obj.DynamicProperties)
        {
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Идентификатор токена
        /// </summary>
        public string TokenID
        {
            get
            {
                // Each property reads and writes one key from SnsKnownPropertyNames in the base
                // property set.
                return this[SnsKnownPropertyNames.TokenID];
            }

            set
            {
                this[SnsKnownPropertyNames.TokenID] = value;
            }
        }

        /// <summary>
        /// Идентификатор удаленного объекта
        /// </summary>
        public string ExternalId
        {
            get
            {
                // ExternalId and ExternalTokenId are separate keys. The connector fills both with
                // the token serial.
                return this[SnsKnownPropertyNames.ExternalId];
            }
            set
            {
                this[SnsKnownPropertyNames.ExternalId] = value;
            }
        }

        /// <summary>
        /// Заголовок объекта под управлением
        /// </summary>
        public string Title
        {
            get
            {
                return this[SnsKnownPropertyNames.Title];
            }

            set
            {
                this[SnsKnownPropertyNames.Title] = value;
            }
        }

        /// <summary>
        /// Идентификатор объекта под управлением на сервере
        /// </summary>
        public string ExternalTokenId
        {
            get
            {
                // This key is not TokenID, even though both hold the serial after issuance.
                return this[SnsKnownPropertyNames.ExternalTokenId];
            }

            set
            {
                this[SnsKnownPropertyNames.ExternalTokenId] = value;
            }
        }

        /// <summary>
        /// Отображаемое имя объекта под управлением на сервере
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this[SnsKnownPropertyNames.DisplayName];
            }

            set
            {
                this[SnsKnownPropertyNames.DisplayName] = value;
            }
        }
        #endregion
    }
}
