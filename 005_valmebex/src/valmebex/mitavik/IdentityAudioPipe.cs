/*
 * Audio pipe that passes each frame through unchanged. Its input and output formats are two
 * separate clones of the format it is given.
 */
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik
{
    public class IdentityAudioPipe : AudioPipe
    {
        /// <summary>
        /// Cloning twice gives the input and output formats separate objects, so a change to one
        /// does not touch the other or the caller's format.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 131, 66, 117 })]
        public IdentityAudioPipe(AudioFormat format) : base(format.clone(), format.clone())
        {
        }

        [LineNumberTable(new byte[] { 159, 136, 98, 106 })]
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            // The same frame object is raised again, with no copy and no change to its buffers.
            raiseFrame(frame);
        }

        [LineNumberTable(15)]
        protected internal override void doDestroy()
        {
        }

        [LineNumberTable(34)]
        public override string getLabel()
        {
            // The label includes the full name of the output format.
            return StringExtensions.format("Identity Audio Pipe ({0})", (object)((AudioFormat)getOutputFormat()).getFullName());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // Bridge that casts the generic media types and forwards to the audio overload.
            doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
        }
    }
}
