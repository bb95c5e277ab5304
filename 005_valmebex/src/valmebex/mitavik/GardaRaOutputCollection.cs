/*
 * Handles the reverse direction of the input collection: it holds a set of GardaRaOutput items
 * that all belong to one GardaRaInput. Untyped add and remove notifications from the base are cast
 * and sent to the typed hooks. Each typed hook updates the base bookkeeping and then calls
 * addOutput or removeOutput on the output with the current input. Because the input is read on
 * every call, setInput changes only later links, and destroy empties the set before dropping the
 * input.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	[IKVM.Attributes.Signature("<TIOutput::Lfm/mitavik/GardaRaOutput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TIInput::Lfm/mitavik/GardaRaInput<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;>;TFrame:Lfm/mitavik/MediaFrame<TTBuffer;TTBufferCollection;TTFormat;TTFrame;>;TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;TMediaOutputCollection:Lfm/mitavik/GardaRaOutputCollection<TTIOutput;TTIInput;TTFrame;TTBuffer;TTBufferCollection;TTFormat;TTMediaOutputCollection;>;>Lfm/mitavik/Collection<TTIOutput;TTMediaOutputCollection;>;")]
    public abstract class GardaRaOutputCollection : Collection
    {
		/// <summary>
		/// The input that every member output is linked to; it becomes null after destroy.
		/// </summary>
		[IKVM.Attributes.Signature("TTIInput;")]
        private GardaRaInput _input;

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 135, 66, 103, 106 })]
        public virtual void destroy()
        {
            // Clearing first lets any removal hook that reads getInput still unlink outputs from
            // the real input; nulling the input first would hand those hooks null.
            this.removeAll();
            this.setInput((GardaRaInput)null);
        }

		[IKVM.Attributes.Signature("()TTIInput;")]
        [LineNumberTable(38)]
        public virtual GardaRaInput getInput()
        {
            return this._input;
        }

		[IKVM.Attributes.Signature("(TTIInput;)V")]
        [LineNumberTable(new byte[] { 159, 125, 98, 104 })]
        public virtual void setInput(GardaRaInput value)
        {
            this._input = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIOutput;)V")]
        [LineNumberTable(new byte[] { 159, 128, 162, 104, 110 })]
        protected internal virtual void removeSuccessNoLock(GardaRaOutput value)
        {
            base.removeSuccess((object)value);
            // The output is unlinked only after the base collection has dropped it, so the two
            // sides are updated in a fixed order.
            value.removeOutput(this.getInput());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIOutput;)V")]
        [LineNumberTable(new byte[] { 159, 138, 130, 104, 111 })]
        protected internal virtual void addSuccessNoLock(GardaRaOutput value)
        {
            base.addSuccess((object)value);
            // getInput is evaluated at call time; once the input has been cleared, later additions
            // pass null to addOutput.
            value.addOutput(this.getInput());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(TTIInput;)V")]
        [LineNumberTable(new byte[] { 159, 130, 66, 105, 106 })]
        public GardaRaOutputCollection(GardaRaInput input)
        {
            // Goes through the virtual setter, so a derived override of setInput runs before the
            // derived constructor body.
            this.setInput(input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        protected internal override void removeSuccessNoLock(object obj)
        {
            // Overrides the untyped base method and casts. An object that is not an GardaRaOutput
            // throws InvalidCastException.
            this.removeSuccessNoLock((GardaRaOutput)obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Synthetic | Modifiers.Bridge)]
        protected internal override void addSuccessNoLock(object obj)
        {
            // Same cast as the remove override; sends untyped add notifications to the typed
            // addSuccessNoLock above.
            this.addSuccessNoLock((GardaRaOutput)obj);
        }
    }
}
