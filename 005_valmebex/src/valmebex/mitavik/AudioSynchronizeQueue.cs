using valmebex.mitavik;

namespace valmebex.mitavik
{
    /// <summary>
    /// Synchronize queue for audio frames. raiseFrame is an action that takes an AudioFrame, and it
    /// is passed to the base together with StreamType.Audio.
    /// </summary>
    [global::IKVM.Attributes.Signature("Lfm/mitavik/SynchronizeQueue<Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;Lfm/mitavik/AudioFrame;>;")]
    internal class AudioSynchronizeQueue : global::valmebex.mitavik.SynchronizeQueue
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void __clinit()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/AudioFrame;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			141,
			98,
			111
		})]
        public AudioSynchronizeQueue(global::valmebex.mitavik.IAction1 raiseFrame) : base(global::valmebex.mitavik.StreamType.Audio, raiseFrame)
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        static AudioSynchronizeQueue()
        {
            // Calls SynchronizeQueue.ensureInitialized once, when this type is first initialized.
            global::valmebex.mitavik.SynchronizeQueue.ensureInitialized();
        }
    }

}
