using System;
using System.IO;
using System.Reflection;

namespace Aladdin.EMS.SDK.Common
{
    /// <summary>
    /// Содержит вспомогательные методы
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Возвращает строку с текстом, загрузив соответствующий ресурс имеющий имя resourceName
        /// из сборки assembly
        /// </summary>
        /// <param name="assembly">Сборка, в которой находится ресурс</param>
        /// <param name="resourceName">Имя ресурса в сборке</param>
        /// <param name="ns">Пространство имен ресурса</param>
        /// <returns>Строку с текстом документа</returns>
        public static string GetResource(Assembly assembly, string resourceName, string ns)
        {
            // Only resourceName is checked here, so a null name fails with a clear parameter name
            // instead of a reader error.
            if (resourceName == null)
                throw new ArgumentNullException("resourceName");

            // The manifest name is ns and resourceName joined by a dot, e.g. "A.B" and "x.xml"
            // give "A.B.x.xml". If no resource has that name, GetManifestResourceStream returns
            // null and the StreamReader constructor throws ArgumentNullException.
            using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream(ns + "." + resourceName)))
            {
                // The using block disposes the reader, and with it the resource stream, once the
                // whole text is read.
                return sr.ReadToEnd();
            }
        }
    }
}
