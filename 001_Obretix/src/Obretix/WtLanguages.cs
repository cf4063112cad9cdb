/*
 * Maps between culture display names, short codes such as "fr-CA" and underscore forms such as
 * "fr_CA", using one fixed table. The system-language helpers read CultureInfo.CurrentCulture and
 * search the table by name. The path helpers tag a WtWindowsElement path with the language its
 * last path segment names, joining the two with Separator, and later split that prefix off or read
 * it back, so a path tagged by AddLanguageToPath is the form RemoveLanguageFromPath and
 * GetLanguageFromLanguagePath expect. The lookups differ in which match wins and in what no match
 * returns.
 */
namespace Obretix
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;

    public class WtLanguages
    {
        /// <summary>
        /// Returned by LanguageByPath and ConvertToShort when nothing matches;
        /// GetSystemShortLanguage returns an empty string instead.
        /// </summary>
        public const string UnknownLanguage = "Unknown";
        /// <summary>
        /// AddLanguageToPath joins language and path with this; the split methods cut at its first
        /// occurrence, which works because no Name in the table contains ": ".
        /// </summary>
        public const string Separator = ": ";

        public static string GetSystemLanguage()
        {
            // EnglishName is the culture's name in English, for example "English (United States)",
            // the same shape as the table's Name column.
            return CultureInfo.CurrentCulture.EnglishName;
        }

        /// <summary>
        /// A substring test with no break, so the last table entry whose Name occurs in the system
        /// name wins. For "English (United States)" both "English" and "English (United States)"
        /// match; the regional entry comes later, so the result is "en-US". No match gives an empty
        /// string.
        /// </summary>
        public static string GetSystemShortLanguage()
        {
            string systemLanguage = GetSystemLanguage();

            string result = "";

            for (int i = 0; i < Languages.Count; i++)
            {
                if (systemLanguage.Contains(Languages[i].Name))
                {
                    result = Languages[i].ShortName;
                };
            }

            return result;
        }

        /// <summary>
        /// Keeps only elements whose path does not end with maskWithout, compared
        /// case-insensitively, and prefixes each kept path with its language name and Separator.
        /// With mask "\Langs", "C:\Langs" is dropped, while "C:\Langs\fr_CA" becomes "French
        /// (Canada): C:\Langs\fr_CA".
        /// </summary>
        public static List<WtWindowsElement> AddLanguageToPath(List<WtWindowsElement> languages, string maskWithout)
        {
            List<WtWindowsElement> result = new List<WtWindowsElement>();

            for (int i = 0; i < languages.Count; i++)
            {
                // A path that ends with the mask has it at Length - mask.Length, which the next
                // test rules out; a mask found only earlier in the path keeps the element.
                int currentIndex = languages[i].Path.ToUpper().LastIndexOf(maskWithout.ToUpper());

                if (languages[i].Path.Length - currentIndex != maskWithout.Length)
                {
                    // The tag comes from the last segment, so a path whose final segment names no
                    // language is prefixed "Unknown: ".
                    languages[i].Path = LanguageByPath(languages[i].Path) + Separator + languages[i].Path;
                    result.Add(languages[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Strips the prefix from every element and returns the same list object, not a copy.
        /// </summary>
        public static List<WtWindowsElement> RemoveLanguageFromPath(List<WtWindowsElement> languages)
        {
            for (int i = 0; i < languages.Count; i++)
            {
                languages[i] = RemoveLanguageFromPath(languages[i]);
            }

            return languages;
        }

        public static WtWindowsElement RemoveLanguageFromPath(WtWindowsElement pathWithLanguages)
        {
            // Cuts everything up to and including the first Separator. For "French (Canada): C:\x"
            // the separator is at 15, so the path restarts at 17 as "C:\x".
            int lastLanguageIndex = pathWithLanguages.Path.IndexOf(Separator) + Separator.Length;
            pathWithLanguages.Path = pathWithLanguages.Path.Substring(lastLanguageIndex,
                pathWithLanguages.Path.Length - lastLanguageIndex);

            return pathWithLanguages;
        }

        /// <summary>
        /// Returns the text before the first Separator, such as "French (Canada)"; the path must
        /// contain Separator, since IndexOf gives -1 otherwise and Substring throws.
        /// </summary>
        public static string GetLanguageFromLanguagePath(string pathWithLanguages)
        {
            int lastLanguageIndex = pathWithLanguages.IndexOf(Separator);

            pathWithLanguages = pathWithLanguages.Substring(0, lastLanguageIndex);

            return pathWithLanguages;
        }

        /// <summary>
        /// Uses a case-insensitive suffix test against each entry's ShortName, SecondShortName and
        /// Name, which must follow a path separator. The first entry in table order that matches
        /// wins, and no match gives UnknownLanguage.
        /// </summary>
        public static string LanguageByPath(string path)
        {
            string result = UnknownLanguage;

            for (int i = 0; i < Languages.Count; i++)
            {
                // Each form is looked up by its last occurrence in the upper-cased path; a form
                // that ends the path has its last occurrence there, so only that one needs
                // testing.
                int shortNameInIndex = path.ToUpper().LastIndexOf(Languages[i].ShortName.ToUpper());
                int secondShortNameInIndex = path.ToUpper().LastIndexOf(Languages[i].SecondShortName.ToUpper());
                // Searching Name as well lets a folder named "French" match, not only one named by
                // a code.
                int nameInIndex = path.ToUpper().LastIndexOf(Languages[i].Name.ToUpper());

                // Trace for "C:\Langs\fr_CA" (length 14): "ca" (Catalan) is found at 12 and ends
                // the path but follows '_', so it fails; "fr" and "French" do not end it; at the
                // fr-CA entry "fr_CA" is found at 9, 14 - 9 = 5 equals its length and a '\' comes
                // before it, so the result is "French (Canada)".
                if (!IsLastPart(path, shortNameInIndex, Languages[i].ShortName.Length) &&
                    !IsLastPart(path, secondShortNameInIndex, Languages[i].SecondShortName.Length) &&
                    !IsLastPart(path, nameInIndex, Languages[i].Name.Length))
                {
                    continue;
                }

                result = Languages[i].Name;
                break;
            }

            return result;
        }

        /// <summary>
        /// The text at index ends the path and follows a separator, so "fr-CA" is not taken for "ca".
        /// </summary>
        private static bool IsLastPart(string path, int index, int length)
        {
            // A form at index 0 has nothing before it and counts as a whole segment; length > 0
            // keeps an empty form from matching.
            return length > 0 && path.Length - index == length && (index == 0 || path[index - 1] == '\\' || path[index - 1] == '/');
        }

        /// <summary>
        /// Takes a Name such as "French (Canada)" and returns "fr-CA". The first equal entry wins;
        /// CompareTo compares with case, so "french (canada)" gives UnknownLanguage.
        /// </summary>
        public static string ConvertToShort(string longLanguage)
        {
            string result = UnknownLanguage;

            for (int i = 0; i < Languages.Count; i++)
            {
                Language language = Languages[i];

                if (language.Name.CompareTo(longLanguage) == 0)
                {
                    result = Languages[i].ShortName;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// A fixed, read-only table whose order matters, because LanguageByPath takes the first
        /// match and GetSystemShortLanguage the last. Rows given "" as the third argument get their
        /// ShortName as SecondShortName, so "fr" is also its own underscore form.
        /// </summary>
        protected static readonly IList<Language> Languages = new ReadOnlyCollection<Language>(new[]
            {
                new Language("af", "Afrikaans", ""),
                new Language("af-ZA", "Afrikaans (South Africa)", "af_ZA"),
                new Language("sq", "Albanian", ""),
                new Language("sq-AL", "Albanian (Albania)", "sq_AL"),
                new Language("ar", "Arabic", ""),
                new Language("ar-DZ", "Arabic (Algeria)", "ar_DZ"),
                new Language("ar-BH", "Arabic (Bahrain)", "ar_BH"),
                new Language("ar-EG", "Arabic (Egypt)", "ar_EG"),
                new Language("ar-IQ", "Arabic (Iraq)", "ar_IQ"),
                new Language("ar-JO", "Arabic (Jordan)", "ar_JO"),
                new Language("ar-KW", "Arabic (Kuwait)", "ar_KW"),
                new Language("ar-LB", "Arabic (Lebanon)", "ar_LB"),
                new Language("ar-LY", "Arabic (Libya)", "ar_LY"),
                new Language("ar-MA", "Arabic (Morocco)", "ar_MA"),
                new Language("ar-OM", "Arabic (Oman)", "ar_OM"),
                new Language("ar-QA", "Arabic (Qatar)", "ar_QA"),
                new Language("ar-SA", "Arabic (Saudi Arabia)", "ar_SA"),
                new Language("ar-SY", "Arabic (Syria)", "ar_SY"),
                new Language("ar-TN", "Arabic (Tunisia)", "ar_TN"),
                new Language("ar-AE", "Arabic (United Arab Emirates)", "ar_AE"),
                new Language("ar-YE", "Arabic (Yemen)", "ar_YE"),
                new Language("hy", "Armenian", ""),
                new Language("hy-AM", "Armenian (Armenia)", "hy_AM"),
                new Language("az", "Azeri", ""),
                new Language("az-AZ-Cyrl", "Azeri (Cyrillic) (Azerbaijan)", "az_AZ_Cyrl"),
                new Language("az-AZ-Latn", "Azeri (Latin) (Azerbaijan)", "az_AZ_Latn"),
                new Language("eu", "Basque", ""),
                new Language("eu-ES", "Basque (Basque)", "eu_ES"),
                new Language("be", "Belarusian", ""),
                new Language("be-BY", "Belarusian (Belarus)", "be_BY"),
                new Language("bg", "Bulgarian", ""),
                new Language("bg-BG", "Bulgarian (Bulgaria)", "bg_BG"),
                new Language("ca", "Catalan", ""),
                new Language("ca-ES", "Catalan (Catalan)", "ca_ES"),
                new Language("zh-HK", "Chinese (Hong Kong SAR)", "zh_HK"),
                new Language("zh-MO", "Chinese (Macau SAR)", "zh_MO"),
                new Language("zh-CN", "Chinese (China)", "zh_CN"),
                new Language("zh-CHS", "Chinese (Simplified)", "zh_CHS"),
                new Language("zh-SG", "Chinese (Singapore)", "zh_SG"),
                new Language("zh-TW", "Chinese (Taiwan)", "zh_TW"),
                new Language("zh-CHT", "Chinese (Traditional)", "zh_CHT"),
                new Language("hr", "Croatian", ""),
                new Language("hr-HR", "Croatian (Croatia)", "hr_HR"),
                new Language("cs", "Czech", ""),
                new Language("cs-CZ", "Czech (Czech Republic)", "cs_CZ"),
                new Language("da", "Danish", ""),
                new Language("da-DK", "Danish (Denmark)", "da_DK"),
                new Language("div", "Dhivehi", ""),
                new Language("div-MV", "Dhivehi (Maldives)", "div_MV"),
                new Language("nl", "Dutch", ""),
                new Language("nl-BE", "Dutch (Belgium)", "nl_BE"),
                new Language("nl-NL", "Dutch (Netherlands)", "nl_NL"),
                new Language("en", "English", ""),
                new Language("en-AU", "English (Australia)", "en_AU"),
                new Language("en-BZ", "English (Belize)", "en_BZ"),
                new Language("en-CA", "English (Canada)", "en_CA"),
                new Language("en-CB", "English (Caribbean)", "en_CB"),
                new Language("en-IE", "English (Ireland)", "en_IE"),
                new Language("en-JM", "English (Jamaica)", "en_JM"),
                new Language("en-NZ", "English (New Zealand)", "en_NZ"),
                new Language("en-PH", "English (Philippines)", "en_PH"),
                new Language("en-ZA", "English (South Africa)", "en_ZA"),
                new Language("en-TT", "English (Trinidad and Tobago)", "en_TT"),
                new Language("en-GB", "English (United Kingdom)", "en_GB"),
                new Language("en-US", "English (United States)", "en_US"),
                new Language("en-ZW", "English (Zimbabwe)", "en_ZW"),
                new Language("et", "Estonian", ""),
                new Language("et-EE", "Estonian (Estonia)", "et_EE"),
                new Language("fo", "Faroese", ""),
                new Language("fo-FO", "Faroese (Faroe Islands)", "fo_FO"),
                new Language("fa", "Farsi", ""),
                new Language("fa-IR", "Farsi (Iran)", "fa_IR"),
                new Language("fi", "Finnish", ""),
                new Language("fi-FI", "Finnish (Finland)", "fi_FI"),
                new Language("fr", "French", ""),
                new Language("fr-BE", "French (Belgium)", "fr_BE"),
                new Language("fr-CA", "French (Canada)", "fr_CA"),
                new Language("fr-FR", "French (France)", "fr_FR"),
                new Language("fr-LU", "French (Luxembourg)", "fr_LU"),
                new Language("fr-MC", "French (Monaco)", "fr_MC"),
                new Language("fr-CH", "French (Switzerland)", "fr_CH"),
                new Language("gl", "Galician", ""),
                new Language("gl-ES", "Galician (Galician)", "gl_ES"),
                new Language("ka", "Georgian", ""),
                new Language("ka-GE", "Georgian (Georgia)", "ka_GE"),
                new Language("de", "German", ""),
                new Language("de-AT", "German (Austria)", "de_AT"),
                new Language("de-DE", "German (Germany)", "de_DE"),
                new Language("de-LI", "German (Liechtenstein)", "de_LI"),
                new Language("de-LU", "German (Luxembourg)", "de_LU"),
                new Language("de-CH", "German (Switzerland)", "de_CH"),
                new Language("el", "Greek", ""),
                new Language("el-GR", "Greek (Greece)", "el_GR"),
                new Language("gu", "Gujarati", ""),
                new Language("gu-IN", "Gujarati (India)", "gu_IN"),
                new Language("he", "Hebrew", ""),
                new Language("he-IL", "Hebrew (Israel)", "he_IL"),
                new Language("hi", "Hindi", ""),
                new Language("hi-IN", "Hindi (India)", "hi_IN"),
                new Language("hu", "Hungarian", ""),
                new Language("hu-HU", "Hungarian (Hungary)", "hu_HU"),
                new Language("is", "Icelandic", ""),
                new Language("is-IS", "Icelandic (Iceland)", "is_IS"),
                new Language("id", "Indonesian", ""),
                new Language("id-ID", "Indonesian (Indonesia)", "id_ID"),
                new Language("it", "Italian", ""),
                new Language("it-IT", "Italian (Italy)", "it_IT"),
                new Language("it-CH", "Italian (Switzerland)", "it_CH"),
                new Language("ja", "Japanese", ""),
                new Language("ja-JP", "Japanese (Japan)", "ja_JP"),
                new Language("kn", "Kannada", ""),
                new Language("kn-IN", "Kannada (India)", "kn_IN"),
                new Language("kk", "Kazakh", ""),
                new Language("kk-KZ", "Kazakh (Kazakhstan)", "kk_KZ"),
                new Language("kok", "Konkani", ""),
                new Language("kok-IN", "Konkani (India)", "kok_IN"),
                new Language("ko", "Korean", ""),
                new Language("ko-KR", "Korean (Korea)", "ko_KR"),
                new Language("ky", "Kyrgyz", ""),
                new Language("ky-KZ", "Kyrgyz (Kazakhstan)", "ky_KZ"),
                new Language("lv", "Latvian", ""),
                new Language("lv-LV", "Latvian (Latvia)", "lv_LV"),
                new Language("lt", "Lithuanian", ""),
                new Language("lt-LT", "Lithuanian (Lithuania)", "lt_LT"),
                new Language("mk", "Macedonian", ""),
                new Language("mk-MK", "Macedonian (FYROM)", "mk_MK"),
                new Language("ms", "Malay", ""),
                new Language("ms-BN", "Malay (Brunei)", "ms_BN"),
                new Language("ms-MY", "Malay (Malaysia)", "ms_MY"),
                new Language("mr", "Marathi", ""),
                new Language("mr-IN", "Marathi (India)", "mr_IN"),
                new Language("mn", "Mongolian", ""),
                new Language("mn-MN", "Mongolian (Mongolia)", "mn_MN"),
                new Language("no", "Norwegian", ""),
                new Language("nb", "Norwegian (Bokml) (Norway)", "nb_NO"),
                new Language("nn", "Norwegian (Nynorsk) (Norway)", "nn_NO"),
                new Language("pl", "Polish", ""),
                new Language("pl-PL", "Polish (Poland)", "pl_PL"),
                new Language("pt", "Portuguese", ""),
                new Language("pt-BR", "Portuguese (Brazil)", "pt_BR"),
                new Language("pt-PT", "Portuguese (Portugal)", "pt_PT"),
                new Language("pa", "Punjabi", ""),
                new Language("pa-IN", "Punjabi (India)", "pa_IN"),
                new Language("ro", "Romanian", ""),
                new Language("ro-RO", "Romanian (Romania)", "ro_RO"),
                new Language("ru", "Russian", ""),
                new Language("ru-RU", "Russian (Russia)", "ru_RU"),
                new Language("sa", "Sanskrit", ""),
                new Language("sa-IN", "Sanskrit (India)", "sa_IN"),
                new Language("sr-SP-Cyrl", "Serbian (Cyrillic Serbia)", "sr_SP_Cyrl"),
                new Language("sr-SP-Latn", "Serbian (Latin Serbia)", "sr_SP_Latn"),
                new Language("sk", "Slovak", ""),
                new Language("sk-SK", "Slovak (Slovakia)", "sk_SK"),
                new Language("sl", "Slovenian", ""),
                new Language("sl-SI", "Slovenian (Slovenia)", "sl_SI"),
                new Language("es", "Spanish", ""),
                new Language("es-AR", "Spanish (Argentina)", "es_AR"),
                new Language("es-BO", "Spanish (Bolivia)", "es_BO"),
                new Language("es-CL", "Spanish (Chile)", "es_CL"),
                new Language("es-CO", "Spanish (Colombia)", "es_CO"),
                new Language("es-CR", "Spanish (Costa Rica)", "es_CR"),
                new Language("es-DO", "Spanish (Dominican Republic)", "es_DO"),
                new Language("es-EC", "Spanish (Ecuador)", "es_EC"),
                new Language("es-SV", "Spanish (El Salvador)", "es_SV"),
                new Language("es-GT", "Spanish (Guatemala)", "es_GT"),
                new Language("es-HN", "Spanish (Honduras)", "es_HN"),
                new Language("es-MX", "Spanish (Mexico)", "es_MX"),
                new Language("es-NI", "Spanish (Nicaragua)", "es_NI"),
                new Language("es-PA", "Spanish (Panama)", "es_PA"),
                new Language("es-PY", "Spanish (Paraguay)", "es_PY"),
                new Language("es-PE", "Spanish (Peru)", "es_PE"),
                new Language("es-PR", "Spanish (Puerto Rico)", "es_PR"),
                new Language("es-ES", "Spanish (Spain)", "es_ES"),
                new Language("es-UY", "Spanish (Uruguay)", "es_UY"),
                new Language("es-VE", "Spanish (Venezuela)", "es_VE"),
                new Language("sw", "Swahili", ""),
                new Language("sw-KE", "Swahili (Kenya)", "sw_KE"),
                new Language("sv", "Swedish", ""),
                new Language("sv-FI", "Swedish (Finland)", "sv_FI"),
                new Language("sv-SE", "Swedish (Sweden)", "sv_SE"),
                new Language("syr", "Syriac", ""),
                new Language("syr-SY", "Syriac (Syria)", "syr_SY"),
                new Language("ta", "Tamil", ""),
                new Language("ta-IN", "Tamil (India)", "ta_IN"),
                new Language("tt", "Tatar", ""),
                new Language("tt-RU", "Tatar (Russia)", "tt_RU"),
                new Language("te", "Telugu", ""),
                new Language("te-IN", "Telugu (India)", "te_IN"),
                new Language("th", "Thai", ""),
                new Language("th-TH", "Thai (Thailand)", "th_TH"),
                new Language("tr", "Turkish", ""),
                new Language("tr-TR", "Turkish (Turkey)", "tr_TR"),
                new Language("uk", "Ukrainian", ""),
                new Language("uk-UA", "Ukrainian (Ukraine)", "uk_UA"),
                new Language("ur", "Urdu", ""),
                new Language("ur-PK", "Urdu (Pakistan)", "ur_PK"),
                new Language("uz", "Uzbek", ""),
                new Language("uz-UZ-Cyrl", "Uzbek (Cyrillic) (Uzbekistan)", "uz_UZ_Cyrl"),
                new Language("uz-UZ-Latn", "Uzbek (Latin) (Uzbekistan)", "uz_UZ_Latn"),
                new Language("vi", "Vietnamese", ""),
                new Language("vi-VN", "Vietnamese (Vietnam)", "vi_VN"),
            });

        /// <summary>
        /// One row of the table; the readonly fields are set only in the constructor.
        /// </summary>
        protected struct Language
        {
            private readonly string name;
            private readonly string shortName;
            private readonly string secondShortName;

            /// <summary>
            /// Arguments run short code, display name, underscore form, as in ("fr-CA", "French
            /// (Canada)", "fr_CA"). An empty secondShortName is replaced by shortName, so
            /// SecondShortName is never empty while ShortName is not.
            /// </summary>
            public Language(string shortName, string name, string secondShortName = "")
            {
                this.name = name;
                this.shortName = shortName;
                this.secondShortName = (secondShortName == "") ? shortName : secondShortName;
            }

            public string Name { get { return name; } }
            public string ShortName { get { return shortName; } }
            public string SecondShortName { get { return secondShortName; } }
        }
    }
}
