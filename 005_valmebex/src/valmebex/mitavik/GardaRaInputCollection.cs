/*
 * Mirrors a set of GardaRaInput items onto one GardaRaOutput that owns the collection. The untyped
 * object overrides receive the base add and remove notifications, cast them, and pass them to the
 * typed hooks. The typed hooks first update the base bookkeeping and then attach or detach the
 * input from the output. The output is read fresh on every hook, so setOutput affects only later
 * changes, and destroy empties the collection before clearing it.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	[IKVM.Attributes.Signature("<TIOutput::Lfm/mitavik/GardaRaOutput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TIInput::Lfm/mitavik/GardaRaInput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TFrame:Lfm/mitavik/MediaFrame<TTBuffer;TTBufferCollection;TTFormat;TTFrame;>;TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;TMediaInputCollection:Lfm/mitavik/GardaRaInputCollection<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;TTMediaInputCollection;>;>Lfm/mitavik/Collection<TTIInput;TTMediaInputCollection;>;")]
    public abstract class GardaRaInputCollection : Collection
    {
		/// <summary>
		/// The output that every member input is attached to; it is null after destroy.
		/// </summary>
		[IKVM.Attributes.Signature("TTIOutput;")]
        private GardaRaOutput _output;

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 135, 66, 103, 106 })]
        public virtual void destroy()
        {
            // removeAll runs while the output is still set, so any removal hook that reads
            // getOutput still detaches inputs from the real output; swapping these two calls would
            // hand those hooks null instead.
            this.removeAll();
            this.setOutput((GardaRaOutput)null);
        }

		[IKVM.Attributes.Signature("()TTIOutput;")]
        [LineNumberTable(38)]
        public virtual GardaRaOutput getOutput()
        {
            return this._output;
        }

		[IKVM.Attributes.Signature("(TTIOutput;)V")]
        [LineNumberTable(new byte[] { 159, 125, 98, 104 })]
        public virtual void setOutput(GardaRaOutput value)
        {
            this._output = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIInput;)V")]
        [LineNumberTable(new byte[] { 159, 128, 162, 104, 110 })]
        protected internal virtual void removeSuccessNoLock(GardaRaInput value)
        {
            base.removeSuccess((object)value);
            // The base bookkeeping runs first, so by the time the input is detached the collection
            // already reflects the removal.
            value.removeInput(this.getOutput());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIInput;)V")]
        [LineNumberTable(new byte[] { 159, 138, 130, 104, 111 })]
        protected internal virtual void addSuccessNoLock(GardaRaInput value)
        {
            base.addSuccess((object)value);
            // The output is read when this runs, so after destroy or setOutput(null) a newly added
            // input is passed null.
            value.addInput(this.getOutput());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIOutput;)V")]
        [LineNumberTable(new byte[] { 159, 130, 66, 105, 106 })]
        public GardaRaInputCollection(GardaRaOutput output)
        {
            // setOutput is virtual, so a subclass override runs here before the subclass
            // constructor body has executed.
            this.setOutput(output);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        protected internal override void removeSuccessNoLock(object obj)
        {
            // Overrides the untyped base method and casts. An object that is not an GardaRaInput
            // throws InvalidCastException.
            this.removeSuccessNoLock((GardaRaInput)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        protected internal override void addSuccessNoLock(object obj)
        {
            // Uses the same cast as the remove override above, sending untyped add notifications
            // to the typed linking method.
            this.addSuccessNoLock((GardaRaInput)obj);
        }
    }
}
