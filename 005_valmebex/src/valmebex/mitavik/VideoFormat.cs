/*
 * Describes a video media format, a MediaFormat subclass identified by its name and clock rate. It
 * provides factories for the common formats, a bridge to four-character codes and JSON conversion.
 * The static constructor fills the name-to-code table that the name helpers in the other part
 * read, and leaves the reverse table null until fourCCToFormatName first needs it. toJson gives
 * the serializer a SerializeAction that writes six fields. fromJson pairs CreateFunction, which
 * makes an empty instance, with DeserializeAction, which sets one property for each key it
 * recognises, so the two key sets must stay in step.
 */
namespace valmebex.mitavik
{
    public partial class VideoFormat : valmebex.mitavik.MediaFormat
    {
        /// <summary>
        /// Maps each raw format name to its code. Keys are the exact canonical names, so lookups
        /// here are case-sensitive. The table has ten entries and none for the compressed formats.
        /// </summary>
        private static java.util.HashMap _fourCCLookup;

        /// <summary>
        /// Inverse of _fourCCLookup. Null means it has not been built yet.
        /// </summary>
        private static java.util.HashMap _reverseFourCCLookup;

        /// <summary>
        /// The body is empty. Calling this only makes the runtime run the static constructor first,
        /// if it has not run yet, so both tables exist before other code reads them.
        /// </summary>
        public static void ensureInitialized()
        {
        }

        static VideoFormat()
        {
            _fourCCLookup = new java.util.HashMap();
            _reverseFourCCLookup = null;
            // The RGB and BGR codes are built from characters that differ from their names, while
            // the other eight spell out their own names.
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getRgbName(), java.lang.Integer.valueOf(toFourCC('r', 'a', 'w', ' ')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getBgrName(), java.lang.Integer.valueOf(toFourCC('2', '4', 'B', 'G')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getNv12Name(), java.lang.Integer.valueOf(toFourCC('N', 'V', '1', '2')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getNv21Name(), java.lang.Integer.valueOf(toFourCC('N', 'V', '2', '1')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getI420Name(), java.lang.Integer.valueOf(toFourCC('I', '4', '2', '0')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getYv12Name(), java.lang.Integer.valueOf(toFourCC('Y', 'V', '1', '2')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getArgbName(), java.lang.Integer.valueOf(toFourCC('A', 'R', 'G', 'B')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getAbgrName(), java.lang.Integer.valueOf(toFourCC('A', 'B', 'G', 'R')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getRgbaName(), java.lang.Integer.valueOf(toFourCC('R', 'G', 'B', 'A')));
            HashMapExtensions.@set(HashMapExtensions.getItem(_fourCCLookup), getBgraName(), java.lang.Integer.valueOf(toFourCC('B', 'G', 'R', 'A')));
        }

        /// <summary>
        /// Factory hook for the base class. It returns an empty VideoFormat through the protected
        /// constructor.
        /// </summary>
        protected internal override valmebex.mitavik.MediaFormat createInstance()
        {
            return new valmebex.mitavik.VideoFormat();
        }

        /// <summary>
        /// Narrows the base result. The cast throws InvalidCastException if the base clone returns
        /// an object that is not a VideoFormat.
        /// </summary>
        public virtual valmebex.mitavik.VideoFormat clone() { return (valmebex.mitavik.VideoFormat)base.clone(); }
        /// <summary>
        /// Each factory call returns a new instance. The plain formats go through the name
        /// constructor and get a clock rate of 90000. H264, VP8 and VP9 return their own Format
        /// subclasses instead.
        /// </summary>
        public static valmebex.mitavik.VideoFormat getAbgr() { return new valmebex.mitavik.VideoFormat(getAbgrName()); }
        public static valmebex.mitavik.VideoFormat getArgb() { return new valmebex.mitavik.VideoFormat(getArgbName()); }
        public static valmebex.mitavik.VideoFormat getBgr() { return new valmebex.mitavik.VideoFormat(getBgrName()); }
        public static valmebex.mitavik.VideoFormat getBgra() { return new valmebex.mitavik.VideoFormat(getBgraName()); }
        /// <summary>
        /// Gives 0 when the current name has no code, for example for H264.
        /// </summary>
        public virtual int getFourCC() { return formatNameToFourCC(base.getName()); }
        public static valmebex.mitavik.VideoFormat getH264() { return new valmebex.mitavik.h264.Format(); }
        public static valmebex.mitavik.VideoFormat getI420() { return new valmebex.mitavik.VideoFormat(getI420Name()); }
        public virtual bool getIsH264() { return StringExtensions.isEqual(base.getName(), getH264Name(), StringComparison.OrdinalIgnoreCase); }
        public virtual bool getIsI420() { return StringExtensions.isEqual(base.getName(), getI420Name(), StringComparison.OrdinalIgnoreCase); }
        public virtual bool getIsRaw() { return getIsYuvType() || getIsRgbType() || getIsRgbaType(); }
        public virtual bool getIsVp8() { return StringExtensions.isEqual(base.getName(), getVp8Name(), StringComparison.OrdinalIgnoreCase); }
        public virtual bool getIsVp9() { return StringExtensions.isEqual(base.getName(), getVp9Name(), StringComparison.OrdinalIgnoreCase); }
        public static valmebex.mitavik.VideoFormat getNv12() { return new valmebex.mitavik.VideoFormat(getNv12Name()); }
        public static valmebex.mitavik.VideoFormat getNv21() { return new valmebex.mitavik.VideoFormat(getNv21Name()); }
        /// <summary>
        /// Video formats here carry no parameter string.
        /// </summary>
        public override string getParameters() { return null; }
        public static valmebex.mitavik.VideoFormat getRgb() { return new valmebex.mitavik.VideoFormat(getRgbName()); }
        public static valmebex.mitavik.VideoFormat getRgba() { return new valmebex.mitavik.VideoFormat(getRgbaName()); }
        public static valmebex.mitavik.VideoFormat getVp8() { return new valmebex.mitavik.vp8.Format(); }
        public static valmebex.mitavik.VideoFormat getVp9() { return new valmebex.mitavik.vp9.Format(); }
        public static valmebex.mitavik.VideoFormat getYv12() { return new valmebex.mitavik.VideoFormat(getYv12Name()); }
        /// <summary>
        /// A code that is not in the table sets the name to an empty string.
        /// </summary>
        public virtual void setFourCC(int value) { base.setName(fourCCToFormatName(value)); }
        public virtual string toJson() { return toJson(this); }
        /// <summary>
        /// Leaves every field at its base default. createInstance and CreateFunction use this
        /// constructor before the properties are filled in.
        /// </summary>
        protected internal VideoFormat() : base() { return; }

        public VideoFormat(string name, int clockRate) : base(name, clockRate) { return; }

        public static string toJson(valmebex.mitavik.VideoFormat videoFormat)
        {
            return JsonSerializer.serializeObject(videoFormat, new valmebex.mitavik.VideoFormat.SerializeAction(videoFormat));
        }

        public static valmebex.mitavik.VideoFormat fromJson(string videoFormatJson)
        {
            return (valmebex.mitavik.VideoFormat)JsonSerializer.deserializeObject(videoFormatJson, new valmebex.mitavik.VideoFormat.CreateFunction(), new valmebex.mitavik.VideoFormat.DeserializeAction());
        }

        /// <summary>
        /// Needs at least four characters and uses only the first four, so "NV12" gives the same
        /// value as toFourCC('N','V','1','2').
        /// </summary>
        public static int toFourCC(string fourcc)
        {
            return toFourCC(java.lang.String.instancehelper_charAt(fourcc, 0), java.lang.String.instancehelper_charAt(fourcc, 1), java.lang.String.instancehelper_charAt(fourcc, 2), java.lang.String.instancehelper_charAt(fourcc, 3));
        }

        internal sealed class CreateFunction : java.lang.Object, IFunction0
        {
            internal CreateFunction() { return; }

            public object invoke()
            {
                return new valmebex.mitavik.VideoFormat();
            }
        }

        internal sealed class DeserializeAction : java.lang.Object, IAction3
        {
            internal DeserializeAction() { return; }

            /// <summary>
            /// A null name, and any name not listed here, is skipped, so unknown JSON properties do
            /// not stop deserialization. Integer and boolean values are unwrapped with getValue
            /// before they are set.
            /// </summary>
            public void invoke(valmebex.mitavik.VideoFormat videoFormat, string name, string valueJson)
            {
                if (name != null)
                {
                    if (Global.equals(name, "name"))
                    {
                        videoFormat.setName(JsonSerializer.deserializeString(valueJson));
                    }
                    else if (Global.equals(name, "clockRate"))
                    {
                        videoFormat.setClockRate(JsonSerializer.deserializeInteger(valueJson).getValue());
                    }
                    else if (Global.equals(name, "isPacketized"))
                    {
                        videoFormat.setIsPacketized(JsonSerializer.deserializeBoolean(valueJson).getValue());
                    }
                    else if (Global.equals(name, "isEncrypted"))
                    {
                        videoFormat.setIsEncrypted(JsonSerializer.deserializeBoolean(valueJson).getValue());
                    }
                    else if (Global.equals(name, "registeredPayloadType"))
                    {
                        videoFormat.setRegisteredPayloadType(JsonSerializer.deserializeInteger(valueJson).getValue());
                    }
                    else if (Global.equals(name, "staticPayloadType"))
                    {
                        videoFormat.setStaticPayloadType(JsonSerializer.deserializeInteger(valueJson).getValue());
                    }
                }
            }

            /// <summary>
            /// Untyped entry point for the serializer. The cast throws if the first argument is not
            /// a VideoFormat.
            /// </summary>
            public void invoke(object obj1, object obj2, object obj3)
            {
                invoke((valmebex.mitavik.VideoFormat)obj1, (string)obj2, (string)obj3);
            }
        }

        internal sealed class SerializeAction : java.lang.Object, IAction2
        {
            /// <summary>
            /// Holds the format captured at construction. invoke writes this format and does not
            /// use its obj argument.
            /// </summary>
            private readonly valmebex.mitavik.VideoFormat videoFormat;

            internal SerializeAction(valmebex.mitavik.VideoFormat vf)
            {
                videoFormat = vf;
            }

            public void invoke(valmebex.mitavik.VideoFormat obj, java.util.HashMap jsonObject)
            {
                // These key names must match the ones DeserializeAction checks, or a format will
                // not survive a toJson and fromJson round trip.
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "name", JsonSerializer.serializeString(videoFormat.getName()));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "clockRate", JsonSerializer.serializeInteger(new NullableInteger(videoFormat.getClockRate())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "isPacketized", JsonSerializer.serializeBoolean(new NullableBoolean(videoFormat.getIsPacketized())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "isEncrypted", JsonSerializer.serializeBoolean(new NullableBoolean(videoFormat.getIsEncrypted())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "registeredPayloadType", JsonSerializer.serializeInteger(new NullableInteger(videoFormat.getRegisteredPayloadType())));
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "staticPayloadType", JsonSerializer.serializeInteger(new NullableInteger(videoFormat.getStaticPayloadType())));
            }

            public void invoke(object obj1, object obj2)
            {
                invoke((valmebex.mitavik.VideoFormat)obj1, (java.util.HashMap)obj2);
            }
        }

    }

}
