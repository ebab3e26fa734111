using System;
using System.Runtime.Serialization;

namespace Aladdin.EMS.SnsCommands
{
    /// <summary>
    /// Файл на ключевом носителе.
    /// </summary>
    [DataContract]
    public class TokenFile
    {
        /// <summary>
        /// Имя файла.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Содержимое файла.
        /// </summary>
        [DataMember]
        public byte[] Data { get; set; }

        /// <summary>
        /// Only Name is shown, so logging a TokenFile never writes out the Data contents.
        /// </summary>
        public override string ToString()
        {
            return String.Format("TokenFile:'{0}'", Name);
        }
    }
}
