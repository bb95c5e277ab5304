/*
 * H.264 video format identified by the name from VideoFormat.getH264Name. It has one constructor
 * that uses the base default clock rate and one that takes an explicit clock rate.
 */
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik.h264
{
    public class Format : VideoFormat
    {
        [LineNumberTable(new byte[] { 159, 136, 98, 110 })]
        public Format() : base(VideoFormat.getH264Name())
        {
        }

        [LineNumberTable(new byte[] { 159, 138, 66, 111 })]
        public Format(int clockRate) : base(VideoFormat.getH264Name(), clockRate)
        {
        }

        [HideFromJava]
        static Format()
        {
            // Makes sure VideoFormat's static setup has run before this type is used.
            VideoFormat.ensureInitialized();
        }

        public static void ensureInitialized()
        {
        }
    }
}
