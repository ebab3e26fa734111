/**
  *   Description Secret Net Studio
  */

namespace SNS_CommonNames_i18n
{
	internal static class CommonNames_i18n
	{
		public const string SNS_LEGAL_COPYRIGHT_YEARS_ENG = "1995-2021";
		public const string SNS_PRODUCT_NAME_ENG = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_ENG = "BrateTia";
		public const string SNS_COMPANY_NAME_ENG = "BrateTia Ltd.";
		/// <summary>
		/// Gives "© 1995-2021 BrateTia Ltd."; \x0020 is an ordinary space.
		/// </summary>
		public const string SNS_LEGAL_COPYRIGHT_ENG = "©\x0020" + SNS_LEGAL_COPYRIGHT_YEARS_ENG +
			"\x0020" + SNS_COMPANY_NAME_ENG;
		public const string SNS_LEGAL_TRADEMARKS_ENG = "Secret Net, BrateTia are registered trademarks of BrateTia Ltd.";
		public const string SNS_PRODUCT_NAME_SHORT_ENG = "SNS";

		public const string SNS_LEGAL_COPYRIGHT_YEARS_RUS = "1995-2021";
		public const string SNS_PRODUCT_NAME_RUS = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_RUS = "Нортвинд Софт";
		public const string SNS_COMPANY_NAME_RUS = "ООО \"Нортвинд Софт\"";
		public const string SNS_LEGAL_COPYRIGHT_RUS = "©\x0020" + SNS_LEGAL_COPYRIGHT_YEARS_RUS +
			"\x0020" + SNS_COMPANY_NAME_RUS;
		/// <summary>
		/// Unlike the English and Spanish texts, which are single literals, this one is joined from
		/// a fixed phrase, a space, the Russian company name and a full stop.
		/// </summary>
		public const string SNS_LEGAL_TRADEMARKS_RUS = "Secret Net и BrateTia являются зарегистрированными торговыми знаками" +
			"\x0020" + SNS_COMPANY_NAME_RUS + ".";
		public const string SNS_PRODUCT_NAME_SHORT_RUS = "SNS";

		public const string SNS_LEGAL_COPYRIGHT_YEARS_ESP = "1995-2021";
		public const string SNS_PRODUCT_NAME_ESP = "Secret Net Studio";
		public const string SNS_COMPANY_NAME_SHORT_ESP = "BrateTia";
		public const string SNS_COMPANY_NAME_ESP = "BrateTia Ltd.";
		public const string SNS_LEGAL_COPYRIGHT_ESP = "©\x0020" + SNS_LEGAL_COPYRIGHT_YEARS_ESP +
			"\x0020" + SNS_COMPANY_NAME_ESP;
		public const string SNS_LEGAL_TRADEMARKS_ESP = "Secret Net, BrateTia son marcas registradas de BrateTia Ltd.";
		public const string SNS_PRODUCT_NAME_SHORT_ESP = "SNS";

		public const string SNS_PRODUCT_NAME_LIC = "";

		/// <summary>
		/// The doubled backslashes in the literal are single separators in the string, giving a key
		/// path three levels deep. The root key is not part of it.
		/// </summary>
		public const string SNS_PRODUCT_MAIN_REGISTRY_KEY = "SOFTWARE\\BrateTia\\Secret Net Studio";
		/// <summary>
		/// This is only a value name; the key it is read under is not part of it.
		/// </summary>
		public const string SNS_REGISTRY_PRODUCT_LOCALE = "ProductLocale";
	}
}
