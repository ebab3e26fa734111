namespace Aladdin.EMS.SnsCommands.Common
{
    /// <summary>
    /// Имена свойств объекта под управление SNS
    /// </summary>
    public static class SnsKnownPropertyNames
    {
        #region Имена свойств

        /// <summary>
        /// Идентификатор токена
        /// </summary>
        public const string TokenID = "TokenID";

        /// <summary>
        /// Идентификатор удаленного объекта
        /// </summary>
        public const string ExternalId = "ExternalId";

        /// <summary>
        /// Тип токена
        /// </summary>
        public const string TokenType = "TokenType";

        /// <summary>
        /// Заголовок объекта под управлением
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// Идентификатор объекта под управлением на сервере
        /// </summary>
        public const string ExternalTokenId = "ExternalTokenId";

        /// <summary>
        /// Отображаемое имя объекта под управлением на сервере
        /// </summary>
        public const string DisplayName = "DisplayName";

        #endregion
    }
}
