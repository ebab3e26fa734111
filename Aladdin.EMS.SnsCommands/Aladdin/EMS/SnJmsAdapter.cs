using System;
using System.Runtime.InteropServices;

using System.Security;
using System.Security.Cryptography;

namespace Aladdin.EMS
{
    /// <summary>
    /// Класс описывает функции JMS адаптера взаимодействия с Secret Net Studio.
    /// </summary>
    public partial class SnJmsAdapter
    {
        #region Функции адаптера

        /// <summary>
        /// Получить тип токена 
        /// </summary>
        /// <param name="id">Серийный номер</param>
        /// <param name="Type">Тип TokenType</param>
        /// <returns> ERROR_SUCCESS или код ошибки</returns>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnGetTokenType(  String id,              
                                                     ref UInt32 Type );

        /// <summary>
        /// Создает файл рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="id">Серийный номер</param>
        /// <returns> ERROR_SUCCESS или код ошибки</returns>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnCreateSnFileOnToken(   String id );

        /// <summary>
        /// Удаляет файл рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="id">Серийный номер</param>
        /// <returns> ERROR_SUCCESS или код ошибки</returns>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnDeleteSnFileOnToken(   String id );

        /// <summary>
        /// Проверяет наличие файла рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="id">Серийный номер</param>
        /// <returns> ERROR_SUCCESS или код ошибки</returns>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnCheckSnFileOnToken(    String id,
                                                             ref bool bIsFile );

        /// <summary>
        /// Сохранить отпечаток для ключевого носителя и пользователя
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="PasswordInside">true - для хранения отпечатка используется доменный ключ, false – пароль</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа (для подключения к SBR)</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа (для подключения к SBR)</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа (для подключения к SBR)</param>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnAddTokenToUser( String TokenID,
                                                      UInt32 TokenType,
                                                      String UserSID,
                                                      bool PasswordInside,
                                                      String CredUsername,
                                                      String CredDomain,
                                                      String CredPassword );

        /// <summary>
        /// Удалить ключевой носитель у указанного пользователя
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа</param>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 SnRemoveTokenFromUser( String TokenID,
                                                           UInt32 TokenType,
                                                           String UserSID,
                                                           String CredUsername,
                                                           String CredDomain,
                                                           String CredPassword );

        /// <summary>
        /// Проверить есть ли для ключевого носителя и пользователя сохраненный отпечаток
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="bIsAssigned">Назначен ли пользователю данный носитель</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа</param>
        [DllImport(@"snjmsadapter.dll", CharSet = CharSet.Unicode)]
        public static extern uint SnCheckTokenAssignedToUser( String TokenID,
                                                              UInt32 TokenType,
                                                              String UserSID,
                                                              ref bool bIsAssigned,
                                                              String CredUsername,
                                                              String CredDomain,
                                                              String CredPassword );

        #endregion  // Функции адаптера


        #region Обертки функций адаптера

        /// <summary>
        /// Получить тип токена
        /// </summary>
        /// <param name="ID">идентификатор</param>
        public static uint GetTokenType( string ID )
        {
            // Holds the value the native call writes through its ref parameter; zero is returned
            // only if the call succeeds without setting it.
            uint Type = 0;
            // The adapter reports success or failure through its return code, not by throwing, so
            // every wrapper here has to check that code itself.
            uint err = SnGetTokenType( ID, ref Type );
            // Any non-zero code is treated as a failure, including codes the adapter might use for
            // warnings.
            if ( ERROR_SUCCESS != err )
            {
                // The raw numeric code is kept in the message because the handlers pass only
                // ex.Message back to the console as ErrorInfo.
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
            // Reached only when the adapter returned ERROR_SUCCESS, so the caller never sees a
            // type from a failed call.
            return Type;
        }

        /// <summary>
        /// Создает файл рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="ID">идентификатор</param>
        public static void CreateFile(string ID)
        {
            // The identifier goes to the native side as a Unicode string, as declared by
            // CharSet.Unicode on the import.
            uint err = SnCreateSnFileOnToken( ID );
            // Failure is turned into an exception so that CreateTokenFileCommandHandler can report
            // it through its catch block.
            if ( ERROR_SUCCESS != err )
            {
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
        }

        /// <summary>
        /// Удаляет файл рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="ID">идентификатор</param>
        public static void DeleteFile(string ID)
        {
            // Whether deleting an absent file counts as an error is decided by the adapter's
            // return code alone.
            uint err = SnDeleteSnFileOnToken( ID );
            // Failure is turned into an exception so that DeleteTokenFileCommandHandler can report
            // it through its catch block.
            if ( ERROR_SUCCESS != err )
            {
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
        }

        /// <summary>
        /// Проверяет наличие файла рабочей конфигурации пользовательского ключевого носителя
        /// </summary>
        /// <param name="ID">идентификатор</param>
        public static bool CheckFile(string ID)
        {
            // Starts as false, so if the native side leaves the flag untouched on success the file
            // is reported as missing.
            bool bIsFile = false;
            // The ref bool is marshalled with the default four-byte Win32 BOOL layout, so the
            // native signature has to match that.
            uint err = SnCheckSnFileOnToken( ID, ref bIsFile );
            if ( ERROR_SUCCESS != err )
            {
                // An error is thrown rather than returning false, so "no file" and "check failed"
                // stay distinct for the caller.
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
            // True only when the adapter reported success and set the flag.
            return bIsFile;
        }
        /// <summary>
        /// Сохранить отпечаток для ключевого носителя и пользователя
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="PasswordInside">true - для хранения отпечатка используется доменный ключ, false – пароль</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа (для подключения к SBR)</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа (для подключения к SBR)</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа (для подключения к SBR)</param>
        public static void AddTokenToUser( string TokenID,
                                           uint TokenType,
                                           string UserSID,
                                           bool PasswordInside,
                                           string CredUsername,
                                           string CredDomain,
                                           string CredPassword )
        {
            // The three Cred values are passed through unchanged, and the wrapper does no null or
            // empty check on them or on TokenID and UserSID.
            uint err = SnAddTokenToUser( TokenID, TokenType, UserSID, PasswordInside, CredUsername, CredDomain, CredPassword );
            // A non-zero code means the fingerprint was not saved, and the caller is told through
            // an exception.
            if ( ERROR_SUCCESS != err )
            {
                // The same message format is used for every adapter error, so callers can tell
                // operations apart only by context.
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
        }

        /// <summary>
        /// Удалить ключевой носитель у указанного пользователя
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа</param>
        public static void RemoveTokenFromUser( string TokenID,
                                                uint TokenType,
                                                string UserSID,
                                                string CredUsername,
                                                string CredDomain,
                                                string CredPassword )
        {
            // The arguments match AddTokenToUser except PasswordInside, which is absent from the
            // removal call.
            uint err = SnRemoveTokenFromUser( TokenID, TokenType, UserSID, CredUsername, CredDomain, CredPassword );
            // A non-zero code means the token may still be assigned to the user.
            if ( ERROR_SUCCESS != err )
            {
                // Raised as a plain Exception, so callers have to catch Exception to handle it.
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
        }

        /// <summary>
        /// Проверить есть ли для ключевого носителя и пользователя сохраненный отпечаток
        /// </summary>
        /// <param name="TokenID">серийный номер или токен</param>
        /// <param name="TokenType">тип token</param>
        /// <param name="UserSID">SID пользователя</param>
        /// <param name="CredUsername">имя пользователя с правом делегирования доступа</param>
        /// <param name="CredDomain">домен пользователя с правом делегирования доступа</param>
        /// <param name="CredPassword">пароль пользователя с правом делегирования доступа</param>
        public static bool CheckTokenAssignedToUser( string TokenID,
                                                     uint TokenType,
                                                     string UserSID,
                                                     string CredUsername,
                                                     string CredDomain,
                                                     string CredPassword )
        {
            // Defaults to "not assigned" in case the native call succeeds without writing the
            // flag.
            bool res = false;
            // The ref flag sits fourth, ahead of the credentials, following the native parameter
            // order rather than the order of the other wrappers.
            uint err = SnCheckTokenAssignedToUser( TokenID, TokenType, UserSID, ref res, CredUsername, CredDomain, CredPassword );
            // A failed check throws instead of returning false, so a lookup error is never read as
            // "not assigned".
            if ( ERROR_SUCCESS != err )
            {
                throw new Exception( String.Format("Secret Net Studio error '{0}'", err));
            }
            // This value is meaningful only when the code was ERROR_SUCCESS.
            return res;
        }
        #endregion  // Обертки функций адаптера
    }
}
