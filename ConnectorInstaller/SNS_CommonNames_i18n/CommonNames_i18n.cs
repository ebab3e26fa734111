namespace SNS_CommonNames_i18n
{
    /// <summary>
    /// Общие имена (i18n)
    /// </summary>
    internal static class CommonNames_i18n
    {
        #region CommonNames

        // Год создания копирайта для продукта.
        public const string SNS_LEGAL_COPYRIGHT_YEARS_ENG = "1995-2021";

        // Название продукта (Английский)
        public const string SNS_PRODUCT_NAME_ENG = "Secret Net Studio";

        // Сокращенное название компании (Английский)
        public const string SNS_COMPANY_NAME_SHORT_ENG = "Northwind Labs";

        // Компания разработчик (Английский)
        public const string SNS_COMPANY_NAME_ENG = "Northwind Labs Ltd.";

        // Название авторских прав (Английский)
        public const string SNS_LEGAL_COPYRIGHT_ENG = "© 1995-2021 Northwind Labs Ltd.";

        // Название торговых наименований (Английский)
        public const string SNS_LEGAL_TRADEMARKS_ENG = "Secret Net, NorthwindLabs are registered trademarks of Northwind Labs Ltd.";

        // Сокращенное название продукта (Английский)
        public const string SNS_PRODUCT_NAME_SHORT_ENG = "SNS";


        // Год создания копирайта для продукта.
        public const string SNS_LEGAL_COPYRIGHT_YEARS_RUS = "1995-2021";

        // Название продукта (Русский)
        public const string SNS_PRODUCT_NAME_RUS = "Secret Net Studio";

        // Сокращенное название компании (Русский)
        public const string SNS_COMPANY_NAME_SHORT_RUS = "Нортвинд Лабс";

        // Компания разработчик (Русский)
        public const string SNS_COMPANY_NAME_RUS = "ООО \"Нортвинд Лабс\"";

        // Название авторских прав (Русский)
        public const string SNS_LEGAL_COPYRIGHT_RUS = "© 1995-2021 ООО \"Нортвинд Лабс\"";

        // Название торговых наименований (Русский)
        public const string SNS_LEGAL_TRADEMARKS_RUS = "Secret Net и NorthwindLabs являются зарегистрированными торговыми знаками ООО \"Нортвинд Лабс\".";

        // Сокращенное название продукта (Русский)
        public const string SNS_PRODUCT_NAME_SHORT_RUS = "SNS";


        // Год создания копирайта для продукта.
        public const string SNS_LEGAL_COPYRIGHT_YEARS_ESP = "1995-2021";

        // Название продукта (Испанский)
        public const string SNS_PRODUCT_NAME_ESP = "Secret Net Studio";

        // Сокращенное название компании (Испанский)
        public const string SNS_COMPANY_NAME_SHORT_ESP = "Northwind Labs";

        // Компания разработчик (Испанский)
        public const string SNS_COMPANY_NAME_ESP = "Northwind Labs Ltd.";

        // Название авторских прав (Испанский)
        public const string SNS_LEGAL_COPYRIGHT_ESP = "© 1995-2021 Northwind Labs Ltd.";

        // Название торговых наименований (Испанский)
        public const string SNS_LEGAL_TRADEMARKS_ESP = "Secret Net, NorthwindLabs son marcas registradas de Northwind Labs Ltd.";

        // Сокращенное название продукта (Испанский)
        public const string SNS_PRODUCT_NAME_SHORT_ESP = "SNS";


        // Название продукта, как он записан в лицензиях
        public const string SNS_PRODUCT_NAME_LIC = "";


        // Основная ветка реестра в которой писать настройки программы
        public const string SNS_PRODUCT_MAIN_REGISTRY_KEY = @"SOFTWARE\BrateTia\Secret Net Studio";

        // Реестр хранит настройки локализации SNS
        public const string SNS_REGISTRY_PRODUCT_LOCALE = "ProductLocale";

        #endregion
    }
}
