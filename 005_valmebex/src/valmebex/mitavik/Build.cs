/*
 * Reports the build's version and date by parsing fixed string literals. The date parts are cut
 * from fixed positions of a year-month-day string, and the four version numbers come from the
 * dot-separated fields of the version string. Each getter reparses its literal on every call and
 * caches nothing.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;

    public class Build
    {
        public static String _versionConstant;

        /// <summary>
        /// Reads characters 0 to 3 of the year-month-day literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getYear()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.substring("2018-12-07", 0, 4));
        }

        /// <summary>
        /// Reads characters 5 and 6 of the same literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getMonth()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.substring("2018-12-07", 5, 2));
        }

        /// <summary>
        /// Reads characters 8 and 9 of the same literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getDay()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.substring("2018-12-07", 8, 2));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Build()
        {
        }

        /// <summary>
        /// If year, month and day all parse to 0, it falls back to a fixed epoch-start date.
        /// Otherwise it parses all three parts again and builds a date with hour, minute and second
        /// set to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static global::java.util.Date getDate()
        {
            if (Build.getYear() == 0 && Build.getMonth() == 0 && Build.getDay() == 0)
            {
                return DateExtensions.createDate(1970, 1, 1, 0, 0, 0);
            }
            return DateExtensions.createDate(Build.getYear(), Build.getMonth(), Build.getDay(), 0, 0, 0);
        }

        /// <summary>
        /// Takes the first of the four dot-separated fields. The minor, patch and revision getters
        /// take the second, third and fourth fields the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getMajorVersion()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.split("3.2.9.2770", new char[1]
            {
            '.'
            })[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getMinorVersion()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.split("3.2.9.2770", new char[1]
            {
            '.'
            })[1]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getPatchVersion()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.split("3.2.9.2770", new char[1]
            {
            '.'
            })[2]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int getRevisionVersion()
        {
            return ParseAssistant.parseIntegerValue(StringExtensions.split("3.2.9.2770", new char[1]
            {
            '.'
            })[3]);
        }

        public static String getVersion()
        {
            return "3.2.9.2770";
        }

        /// <summary>
        /// Sets _versionConstant to the same literal that getVersion returns. getVersion does not
        /// read the field, so assigning to this public field does not change getVersion's result.
        /// </summary>
        static Build()
        {
            Build._versionConstant = "3.2.9.2770";
        }
    }
}
