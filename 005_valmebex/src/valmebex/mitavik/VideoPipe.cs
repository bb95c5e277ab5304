/*
 * Base for video elements in the middle of a graph that both receive and emit video. It narrows
 * the base pipe's factories to video types: output and input collections become
 * IVideoOutputCollection and IVideoInputCollection, and each buffer is wrapped in a VideoFrame.
 * The hidden overrides take the general types, cast them to the video type and call the typed
 * virtual methods. A subclass that overrides a typed factory therefore also changes what the base
 * pipe receives. The explicit IInput and IOutput members route to inherited methods that report
 * the connected inputs and outputs.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    [IKVM.Attributes.Implements(new string[] {
        "fm.mitavik.IVideoInput",
        "fm.mitavik.GardaRaInput",
        "fm.mitavik.IInput",
        "fm.mitavik.IVideoOutput",
        "fm.mitavik.GardaRaOutput",
        "fm.mitavik.IOutput",
        "fm.mitavik.IVideoElement",
        "fm.mitavik.GardaRaElement",
        "fm.mitavik.IElement"})]
    public abstract class VideoPipe : MediaPipe, IVideoInput, GardaRaInput, IInput, IElement, GardaRaElement, IVideoElement, IVideoOutput, GardaRaOutput, IOutput
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoPipe(VideoFormat inputFormat, VideoFormat outputFormat) : base(inputFormat, outputFormat)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual IVideoOutputCollection createOutputCollection(IVideoInput input)
        {
            return new IVideoOutputCollection(input);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual IVideoInputCollection createInputCollection(IVideoOutput output)
        {
            return new IVideoInputCollection(output);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual VideoFrame createFrame(VideoBuffer buffer)
        {
            return new VideoFrame(buffer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoPipe(VideoFormat outputFormat) : this(null, outputFormat)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override GardaRaOutputCollection createOutputCollection(GardaRaInput imi)
        {
            // An input that is not an IVideoInput makes this cast throw, so no collection is built
            // for it. The same applies to the output cast below.
            return createOutputCollection((IVideoInput)imi);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override GardaRaInputCollection createInputCollection(GardaRaOutput imo)
        {
            return createInputCollection((IVideoOutput)imo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override MediaFrame createFrame(MediaBuffer mb)
        {
            // A buffer that is not a VideoBuffer fails the cast before any frame is created.
            return createFrame((VideoBuffer)mb);
        }
        // These explicit implementations give the non-generic IInput and IOutput views. Each one
        // only forwards to an inherited method and adds no logic of its own.
        IOutput IInput.getInput()
        {
            return __nb274dcb1763029dfbf7e1a38();
        }
        IOutput[] IInput.getInputs()
        {
            return __nead46afcf2207424a718964d();
        }
        IInput IOutput.getOutput()
        {
            return __nee07185859e25bb90ec94c7f();
        }
        IInput[] IOutput.getOutputs()
        {
            return __n9eb9a8aa9991e2dd4872d08a();
        }
    }
}
