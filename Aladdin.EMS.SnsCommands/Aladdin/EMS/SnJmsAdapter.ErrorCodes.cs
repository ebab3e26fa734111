using System;

namespace Aladdin.EMS
{
    /// <summary>
    /// Коды ошибок адаптера.
    /// </summary>
    public partial class SnJmsAdapter
    {
        #region Win32 Error Code

        /// <summary>
        /// The operation completed successfully. 
        /// </summary>
        public const UInt32 ERROR_SUCCESS = 0;

        #endregion // Win32 Error Code
    }
}
