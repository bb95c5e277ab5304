/*
 * Adds nothing to MediaRecorder but a constructor, so every subclass must pass its path through
 * it.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("Lfm/mitavik/MediaRecorder<Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioFormat;>;")]
    public abstract class AudioRecorder : global::valmebex.mitavik.MediaRecorder
    {
        /// <summary>
        /// The path is handed unchanged to the MediaRecorder constructor; nothing is stored here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			138,
			66,
			106
		})]
        public AudioRecorder(string path) : base(path)
        {
        }
    }

}
