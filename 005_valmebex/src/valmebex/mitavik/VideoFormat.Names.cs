/*
 * Gives each video format a canonical uppercase name and classifies a format by comparing its name
 * against those names, ignoring case, grouping the raw layouts into YUV, RGB and RGBA families. It
 * also maps names to and from 32-bit four-character codes. formatNameToFourCC reads the
 * name-to-code table filled by the static constructor in VideoFormat.cs. fourCCToFormatName builds
 * the inverse table on its first call and caches it in a static field for later calls.
 */
namespace valmebex.mitavik
{
    public partial class VideoFormat
    {

        public static string getArgbName() { return "ARGB"; }

        /// <summary>
        /// Formats built from a name alone get a clock rate of 90000.
        /// </summary>
        public VideoFormat(string name) : this(name, 90000) { return; }

        public static string getAbgrName() { return "ABGR"; }

        public static string getI420Name() { return "I420"; }

        /// <summary>
        /// Every getIs check compares names ignoring case, so a format named "bgra" also counts as
        /// BGRA.
        /// </summary>
        public virtual bool getIsBgra() { return StringExtensions.isEqual(base.getName(), getBgraName(), StringComparison.OrdinalIgnoreCase); }

        public virtual bool getIsRgba() { return StringExtensions.isEqual(base.getName(), getRgbaName(), StringComparison.OrdinalIgnoreCase); }

        public static string getBgraName() { return "BGRA"; }

        public static string getNv21Name() { return "NV21"; }

        public static string getNv12Name() { return "NV12"; }

        public virtual bool getIsAbgr() { return StringExtensions.isEqual(base.getName(), getAbgrName(), StringComparison.OrdinalIgnoreCase); }

        public virtual bool getIsArgb() { return StringExtensions.isEqual(base.getName(), getArgbName(), StringComparison.OrdinalIgnoreCase); }

        /// <summary>
        /// Unlike the getIs checks, this is an exact, case-sensitive key lookup. Names with no
        /// table entry, such as H264, VP8 and VP9, give 0.
        /// </summary>
        public static int formatNameToFourCC(string formatName)
        {
            if (_fourCCLookup.containsKey(formatName))
            {
                return ((java.lang.Integer)HashMapExtensions.getItem(_fourCCLookup).@get(formatName)).intValue();
            }
            return 0;
        }

        public virtual bool getIsRgbType() { return getIsRgb() || getIsBgr(); }

        public virtual bool getIsRgb() { return StringExtensions.isEqual(base.getName(), getRgbName(), StringComparison.OrdinalIgnoreCase); }

        public static string getRgbName() { return "RGB"; }

        public virtual bool getIsBgr() { return StringExtensions.isEqual(base.getName(), getBgrName(), StringComparison.OrdinalIgnoreCase); }

        public static string getBgrName() { return "BGR"; }

        public static string getRgbaName() { return "RGBA"; }

        public static string getH264Name() { return "H264"; }

        public virtual bool getIsRgbaType() { return getIsRgba() || getIsBgra() || getIsArgb() || getIsAbgr(); }

        public virtual bool getIsYv12() { return StringExtensions.isEqual(base.getName(), getYv12Name(), StringComparison.OrdinalIgnoreCase); }

        /// <summary>
        /// The inverse table is built from every entry of _fourCCLookup and then reused. A code
        /// with no entry gives an empty string rather than null, and setFourCC passes that string
        /// on as the name.
        /// </summary>
        public virtual string fourCCToFormatName(int fourcc)
        {
            if (_reverseFourCCLookup == null)
            {
                java.util.HashMap reverseLookup = new java.util.HashMap();
                java.util.Iterator keys = HashMapExtensions.getKeys(_fourCCLookup).iterator();
                while (keys.hasNext())
                {
                    string key = (string)keys.next();
                    HashMapExtensions.@set(HashMapExtensions.getItem(reverseLookup), HashMapExtensions.getItem(_fourCCLookup).@get(key), key);
                }
                _reverseFourCCLookup = reverseLookup;
            }
            Holder holder = new Holder(null);
            bool found = HashMapExtensions.tryGetValue(_reverseFourCCLookup, java.lang.Integer.valueOf(fourcc), holder);
            string formatName = (string)holder.getValue();
            if (found)
            {
                return formatName;
            }
            return "";
        }

        /// <summary>
        /// getIsRaw in VideoFormat.cs ORs this family with the RGB and RGBA families.
        /// </summary>
        public virtual bool getIsYuvType() { return getIsI420() || getIsYv12() || getIsNv12() || getIsNv21(); }

        public static string getVp9Name() { return "VP9"; }

        public static string getVp8Name() { return "VP8"; }

        public static string getYv12Name() { return "YV12"; }

        public virtual bool getIsNv12() { return StringExtensions.isEqual(base.getName(), getNv12Name(), StringComparison.OrdinalIgnoreCase); }

        /// <summary>
        /// Packs one character per byte: a goes in the lowest byte and d is shifted by 24, so each
        /// character must fit in 8 bits. Example: 'N','V','1','2' gives 0x4E | 0x5600 | 0x310000 |
        /// 0x32000000 = 0x3231564E.
        /// </summary>
        public static int toFourCC(char a, char b, char c, char d)
        {
            return a | BitAssistant.leftShiftInteger(b, 8) | BitAssistant.leftShiftInteger(c, 16) | BitAssistant.leftShiftInteger(d, 24);
        }

        public virtual bool getIsNv21() { return StringExtensions.isEqual(base.getName(), getNv21Name(), StringComparison.OrdinalIgnoreCase); }
    }

}
