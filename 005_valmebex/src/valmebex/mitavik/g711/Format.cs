/*
 * Abstract base for G.711 audio formats. Every instance is marked as fixed bitrate, and the static
 * defaults describe a mono stream at 8000 Hz.
 */
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik.g711
{
    public abstract class Format : AudioFormat
    {
        [LineNumberTable(new byte[] { 159, 138, 130, 108, 106 })]
        public Format(string name, int clockRate, int channelCount) : base(name, clockRate, channelCount)
        {
            ((AudioFormat)this).setIsFixedBitrate(true);
        }

        [LineNumberTable(28)]
        public static int getDefaultChannelCount()
        {
            return 1;
        }

        [LineNumberTable(37)]
        public static int getDefaultClockRate()
        {
            return 8000;
        }

        [LineNumberTable(46)]
        public static AudioConfig getDefaultConfig()
        {
            // Builds its config from the two defaults above, so it gives 8000 Hz and 1 channel.
            return new AudioConfig(Format.getDefaultClockRate(), Format.getDefaultChannelCount());
        }
    }
}
