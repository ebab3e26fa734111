/*
 * Holds compile-time strings for product naming and legal notices in English, Russian and Spanish,
 * plus two registry names. Each language set has the same seven constants, told apart by the _ENG,
 * _RUS or _ESP suffix, so a caller picks a language by choosing the suffix. Because they are
 * const, the values are copied into each assembly that uses them at build time, so a change only
 * takes effect once those callers are rebuilt.
 */
namespace SNS_CommonNames_i18n
{
#pragma warning disable IDE1006 // Правила именования
    internal static class CommonNames_i18n
    {
        public const string SNS_LEGAL_COPYRIGHT_YEARS_ENG = "1995-2021";
        public const string SNS_PRODUCT_NAME_ENG = "Secret Net Studio";
        public const string SNS_COMPANY_NAME_SHORT_ENG = "Contoso Systems";
        public const string SNS_COMPANY_NAME_ENG = "Contoso Systems Ltd.";
        /// <summary>
        /// The full notice repeats the years and company name as literal text instead of joining
        /// the neighbouring constants, so those three must be edited together.
        /// </summary>
        public const string SNS_LEGAL_COPYRIGHT_ENG = "© 1995-2021 Contoso Systems Ltd.";
        public const string SNS_LEGAL_TRADEMARKS_ENG = "Secret Net, ContosoSystems are registered trademarks of Contoso Systems Ltd.";
        public const string SNS_PRODUCT_NAME_SHORT_ENG = "SNS";

        public const string SNS_LEGAL_COPYRIGHT_YEARS_RUS = "1995-2021";
        public const string SNS_PRODUCT_NAME_RUS = "Secret Net Studio";
        public const string SNS_COMPANY_NAME_SHORT_RUS = "Контосо Системс";
        public const string SNS_COMPANY_NAME_RUS = "ООО \"Контосо Системс\"";
        public const string SNS_LEGAL_COPYRIGHT_RUS = "© 1995-2021 ООО \"Контосо Системс\"";
        public const string SNS_LEGAL_TRADEMARKS_RUS = "Secret Net и ContosoSystems являются зарегистрированными торговыми знаками ООО \"Контосо Системс\".";
        public const string SNS_PRODUCT_NAME_SHORT_RUS = "SNS";

        public const string SNS_LEGAL_COPYRIGHT_YEARS_ESP = "1995-2021";
        public const string SNS_PRODUCT_NAME_ESP = "Secret Net Studio";
        public const string SNS_COMPANY_NAME_SHORT_ESP = "Contoso Systems";
        public const string SNS_COMPANY_NAME_ESP = "Contoso Systems Ltd.";
        public const string SNS_LEGAL_COPYRIGHT_ESP = "© 1995-2021 Contoso Systems Ltd.";
        public const string SNS_LEGAL_TRADEMARKS_ESP = "Secret Net, ContosoSystems son marcas registradas de Contoso Systems Ltd.";
        public const string SNS_PRODUCT_NAME_SHORT_ESP = "SNS";

        public const string SNS_PRODUCT_NAME_LIC = "";

        public const string SNS_PRODUCT_MAIN_REGISTRY_KEY = @"SOFTWARE\BrateTia\Secret Net Studio";
        /// <summary>
        /// A value name, not a path, so it only has meaning together with a registry key such as
        /// the one above.
        /// </summary>
        public const string SNS_REGISTRY_PRODUCT_LOCALE = "ProductLocale";
    }
#pragma warning restore IDE1006
}
