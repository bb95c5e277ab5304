/*
 * Holds an audio stream's settings: a clock rate, kept by the MediaConfig base, and a channel
 * count, kept here. The channel count is set once in the constructor through its private setter,
 * and no other shown code changes it. Two configs are equivalent only when the base check passes
 * and their channel counts match. The bridge overload lets code holding a plain MediaConfig reach
 * that audio comparison.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("Lfm/mitavik/MediaConfig<Lfm/mitavik/AudioConfig;>;")]
    public class AudioConfig : global::valmebex.mitavik.MediaConfig
    {
        /// <summary>
        /// Number of channels. Only setChannelCount writes it, and only the constructor calls that.
        /// </summary>
        private int _channelCount;
        [global::IKVM.Attributes.LineNumberTable(29)]
        public virtual int getChannelCount()
        {
            return _channelCount;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			131,
			130,
			104
		})]
        private void setChannelCount(int value)
        {
            _channelCount = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/AudioConfig;)Z")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			133,
			162,
			106,
			131
		})]
        public virtual bool isEquivalent(global::valmebex.mitavik.AudioConfig config)
        {
            // The base comparison runs first, so a mismatch there returns false without reading
            // the channel count.
            if (!base.isEquivalent(config))
            {
                return false;
            }

            // Example: two configs that pass the base check but have 2 and 1 channels are not
            // equivalent.
            return getChannelCount() == config.getChannelCount();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("(II)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			106,
			106
		})]
        public AudioConfig(int clockRate, int channelCount) : base(clockRate)
        {
            // The clock rate goes to the MediaConfig constructor; only the channel count is stored
            // here.
            setChannelCount(channelCount);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.Signature("()Ljava/lang/String;")]
        [global::IKVM.Attributes.LineNumberTable(55)]
        public override string toString()
        {
            // Both numbers are boxed and turned to text, then passed for the pattern's {0} and {1}
            // slots, clock rate first.
            return global::valmebex.StringExtensions.format("Clock Rate: {0}, Channel Count: {1}", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(base.getClockRate())), global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(getChannelCount())));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public override bool isEquivalent(global::valmebex.mitavik.MediaConfig mc)
        {
            // The argument is cast to AudioConfig, so any other kind of MediaConfig throws
            // InvalidCastException instead of returning false.
            return this.isEquivalent((global::valmebex.mitavik.AudioConfig)mc);
        }
    }

}
