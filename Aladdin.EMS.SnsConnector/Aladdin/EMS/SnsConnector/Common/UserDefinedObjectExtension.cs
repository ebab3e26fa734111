using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities.EMS;
using Aladdin.EMS.SnsCommands.Common;

namespace Aladdin.EMS.SnsConnector.Common
{
    /// <summary>
    /// Предоставляет методы расширения для класса UserDefinedObject
    /// </summary>
    public static partial class UserDefinedObjectExtension
    {
        /// <summary>
        /// Возвращает обертку для объекта под управление
        /// </summary>
        /// <param name="obj">Объект под управление</param>
        /// <returns></returns>
        public static SnsObjectWrapper GetObjectWrapper(this UserDefinedObject obj)
        {
            // Each call builds a new wrapper over the object's DynamicProperties.
            return new SnsObjectWrapper(obj);
        }
    }
}
