using System;
using valmebex.mitavik;
using Xunit;

// Every media pipe, source and sink calls License.checkKey() when it is made. No key is
// installed, so the G.711 encoder/decoder, the RTP packetizers and depacketizers, the DTMF
// sender/receiver and the recording sinks are refused there. The pipeline stands on part 2's
// valmebex.mitavik.Stream: this file comes into the test project with the pipeline files.
namespace Media.Tests
{
    public class PipelineLicenceTests
    {
        private static void AssertRefused(Func<object> make)
        {
            var ex = Assert.Throws<java.lang.RuntimeException>(() => make());
            Assert.Contains("license key", ex.getMessage(), System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void CodecsPacketizersAndDtmfPipesAreRefusedWithoutAKey()
        {
            AssertRefused(() => new valmebex.mitavik.pcma.Encoder());
            AssertRefused(() => new valmebex.mitavik.pcmu.Decoder());
            AssertRefused(() => new valmebex.mitavik.vp8.Packetizer());
            AssertRefused(() => new valmebex.mitavik.h264.Depacketizer());
            AssertRefused(() => new valmebex.mitavik.dtmf.Sender());
        }

        [Fact]
        public void RecordingSinkIsRefusedBeforeItCreatesItsFile()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".wav");
            AssertRefused(() => new valmebex.mitavik.wave.AudioSink(path, new valmebex.mitavik.pcmu.Format()));
            Assert.False(System.IO.File.Exists(path));
        }
    }
}
