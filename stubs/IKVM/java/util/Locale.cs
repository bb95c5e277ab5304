// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.Locale, over CultureInfo.
using System.Globalization;

namespace java.util
{
    [global::System.Serializable]
    public sealed class Locale : java.lang.Object
    {
        public static readonly Locale ROOT = new Locale("", "");
        public static readonly Locale US = new Locale("en", "US");
        public static readonly Locale ENGLISH = new Locale("en", "");
        public static readonly Locale UK = new Locale("en", "GB");

        private static Locale defaultLocale;

        private readonly string language;
        private readonly string country;

        public Locale(string language) : this(language, "")
        {
        }

        public Locale(string language, string country)
        {
            if (language == null || country == null)
            {
                throw new java.lang.NullPointerException();
            }
            this.language = language.ToLowerInvariant();
            this.country = country.ToUpperInvariant();
        }

        public static Locale getDefault()
        {
            if (defaultLocale == null)
            {
                CultureInfo c = CultureInfo.CurrentCulture;
                defaultLocale = c.Name.Length == 0 ? US : new Locale(c.TwoLetterISOLanguageName, c.Name.Contains("-") ? c.Name.Substring(c.Name.IndexOf('-') + 1) : "");
            }
            return defaultLocale;
        }

        public static void setDefault(Locale locale)
        {
            defaultLocale = locale ?? throw new java.lang.NullPointerException("Can't set default locale to NULL");
        }

        public string getLanguage() => language;

        public string getCountry() => country;

        public string toLanguageTag() => language.Length == 0 ? "und" : country.Length == 0 ? language : language + "-" + country;

        /// <summary>The .NET culture for this locale (invariant for ROOT or an unknown one).</summary>
        public CultureInfo toCultureInfo()
        {
            if (language.Length == 0)
            {
                return CultureInfo.InvariantCulture;
            }
            try
            {
                return CultureInfo.GetCultureInfo(country.Length == 0 ? language : language + "-" + country);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        public override bool equals(object obj) => obj is Locale l && l.language == language && l.country == country;

        public override int hashCode() => java.lang.String.instancehelper_hashCode(language) * 31 + java.lang.String.instancehelper_hashCode(country);

        public override string toString() => country.Length == 0 ? language : language + "_" + country;
    }
}
