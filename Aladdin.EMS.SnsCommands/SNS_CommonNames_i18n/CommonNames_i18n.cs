namespace SNS_CommonNames_i18n
{
    /// <summary>
    ///  Constant-only class.
    /// </summary>
    internal static class CommonNames_i18n
    {
        /// <summary>
        /// year 1995 - 2021 
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_YEARS_ENG   = "1995-2021";          // ENGLISH

        /// <summary>
        /// Product name: Secret Net Studio.
        /// </summary>
        public const string 
                SNS_PRODUCT_NAME_ENG            = "Secret Net Studio";	// ENGLISH

        /// <summary>
        /// Short manufacturer name
        /// </summary>
        public const string
                SNS_COMPANY_NAME_SHORT_ENG      = "Example Software";      // ENGLISH

        /// <summary>
        /// Manufacturer name
        /// </summary>
        public const string
                SNS_COMPANY_NAME_ENG            = "Example Software Ltd.";	// ENGLISH

        /// <summary>
        /// Copyright text
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_ENG         = "\u00A9 " + CommonNames_i18n.SNS_LEGAL_COPYRIGHT_YEARS_ENG + " " + CommonNames_i18n.SNS_COMPANY_NAME_ENG;	// ENGLISH (\u00A9 is a cp1252 copyright sign

        /// <summary>
        /// Trademarks text
        /// </summary>
        public const string
                SNS_LEGAL_TRADEMARKS_ENG        = "Secret Net, ExampleSoftware are registered trademarks of " + SNS_COMPANY_NAME_ENG + ".";    //ENGLISH

        /// <summary>
        /// Short product name: SNS
        /// </summary>
        public const string
                SNS_PRODUCT_NAME_SHORT_ENG      = "SNS";	// ENGLISH

        /// <summary>
        /// год 1995 - 2021 г.
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_YEARS_RUS   = "1995-2021";          // RUSSIAN

        /// <summary>
        /// Наименование продукта: Secret Net Studio.
        /// </summary>
        public const string 
                SNS_PRODUCT_NAME_RUS            = "Secret Net Studio";	// RUSSIAN

        /// <summary>
        /// Короткое наименование изготовителя
        /// </summary>
        public const string
                SNS_COMPANY_NAME_SHORT_RUS      = "Пример Софт";      // RUSSIAN

        /// <summary>
        /// Полное наименование изготовителя
        /// </summary>
        public const string
                SNS_COMPANY_NAME_RUS            = "ООО \"Пример Софт\"";	// RUSSIAN

        /// <summary>
        /// Текст авторских прав
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_RUS         = "\u00A9 " + CommonNames_i18n.SNS_LEGAL_COPYRIGHT_YEARS_RUS + " " + CommonNames_i18n.SNS_COMPANY_NAME_RUS;	// RUSSIAN (\u00A9 is a cp1252 copyright sign

        /// <summary>
        /// Текст о зарегистрированных торговых знаках
        /// </summary>
        public const string
                SNS_LEGAL_TRADEMARKS_RUS = "Secret Net и ExampleSoftware являются зарегистрированными торговыми знаками " + SNS_COMPANY_NAME_RUS + ".";    //RUSSIAN

        /// <summary>
        /// Короткое наименование продукта: SNS
        /// </summary>
        public const string
                SNS_PRODUCT_NAME_SHORT_RUS      = "SNS";	// RUSSIAN

        /// <summary>
        /// año 1995 - 2021
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_YEARS_ESP   = "1995-2021";          // SPANISH

        /// <summary>
        /// Nombre del productor: Secret Net Studio.
        /// </summary>
        public const string 
                SNS_PRODUCT_NAME_ESP            = "Secret Net Studio";	// SPANISH

        /// <summary>
        /// Nombre corto del fabricante
        /// </summary>
        public const string
                SNS_COMPANY_NAME_SHORT_ESP      = "Example Software";      // SPANISH

        /// <summary>
        /// Nombre del fabricante
        /// </summary>
        public const string
                SNS_COMPANY_NAME_ESP            = "Example Software Ltd.";	// SPANISH

        /// <summary>
        /// Texto de derechos de autor
        /// </summary>
        public const string
                SNS_LEGAL_COPYRIGHT_ESP = "\u00A9 " + CommonNames_i18n.SNS_LEGAL_COPYRIGHT_YEARS_ESP + " " + CommonNames_i18n.SNS_COMPANY_NAME_ESP;	// SPANISH (\u00A9 is a cp1252 copyright sign

        /// <summary>
        /// Texto de marcas registradas
        /// </summary>
        public const string
                SNS_LEGAL_TRADEMARKS_ESP = "Secret Net, ExampleSoftware son marcas registradas de " + SNS_COMPANY_NAME_ESP + ".";    //SPANISH

        /// <summary>
        /// Короткое наименование продукта: SNS
        /// </summary>
        public const string
                SNS_PRODUCT_NAME_SHORT_ESP = "SNS";	// SPANISH

        /// <summary>
        /// Product name suffix (for license check): no changes required
        /// </summary>
        public const string
                SNS_PRODUCT_NAME_LIC = "";

        /// <summary>
        /// Product key name in registry
        /// </summary>
        public const string
                SNS_PRODUCT_MAIN_REGISTRY_KEY = @"SOFTWARE\BrateTia\Secret Net Studio";

        /// <summary>
        /// Registry option in product key: "product locale name"
        /// </summary>
        public const string
            SNS_REGISTRY_PRODUCT_LOCALE = "ProductLocale";
    }
}
