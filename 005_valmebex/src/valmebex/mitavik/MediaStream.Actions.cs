namespace valmebex.mitavik
{
    using ikvm.@internal;
    using IKVM.Runtime;

    public abstract partial class MediaStream
        : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, valmebex.mitavik.GardaRaInput, IInput, ISynchronizableStream
    {
        static MediaStream()
        {
            // This runs once, before the type is first used, so all instances share this one
            // logger.
            __log = Log.getLogger(ClassLiteral<MediaStream>.Value);
        }

        // These four stand in MediaStream.Setters.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
        /// <summary>
        /// This is an explicit implementation, reachable only through an IOutput reference; the
        /// same applies to the three members that follow.
        /// </summary>
        IInput IOutput.getOutput()
        {
            return __nee07185859e25bb90ec94c7f();
        }

        IInput[] IOutput.getOutputs()
        {
            return __n9eb9a8aa9991e2dd4872d08a();
        }

        IOutput IInput.getInput()
        {
            return __nb274dcb1763029dfbf7e1a38();
        }

        IOutput[] IInput.getInputs()
        {
            return __nead46afcf2207424a718964d();
        }

#endif

        /// <summary>
        /// These static forwarders let the nested action classes call the instance methods. The
        /// stream argument must not be null, or the call throws before any work is done.
        /// </summary>
        // The bridges that the explicit IOutput/IInput members (here and in the subclasses) call.
        protected internal virtual IInput __nee07185859e25bb90ec94c7f() { return getOutput(); }

        protected internal virtual IInput[] __n9eb9a8aa9991e2dd4872d08a() { return getOutputs(); }

        protected internal virtual IOutput __nb274dcb1763029dfbf7e1a38() { return getInput(); }

        protected internal virtual IOutput[] __nead46afcf2207424a718964d() { return getInputs(); }

        internal static java.util.List getBandwidthAdaptationPolicyChangeCallbacks(MediaStream stream) { return stream.__onBandwidthAdaptationPolicyChange; }

        internal static java.util.List getMasterSynchronizeContextReadyCallbacks(MediaStream stream) { return stream.__onMasterSynchronizeContextReady; }

        internal static java.util.List getSendFrameCallbacks(MediaStream stream) { return stream.__onSendFrame; }

        internal static void accessSetRtpTransportDirection(MediaStream stream) { stream.setRtpTransportDirection(); }

        internal static void accessSetInputFormat(MediaStream stream, MediaFormat format) { stream.setInputFormat(format); }

        internal static java.util.List getProcessControlFramesCallbacks(MediaStream stream) { return stream.__onProcessControlFrames; }

        internal static java.util.List getProcessedFrameCallbacks(MediaStream stream) { return stream.__onProcessedFrame; }

        internal static java.util.List getProcessFrameCallbacks(MediaStream stream) { return stream.__onProcessFrame; }

        internal static java.util.List getRaiseControlFramesCallbacks(MediaStream stream) { return stream.__onRaiseControlFrames; }

        internal static java.util.List getRaisedFrameCallbacks(MediaStream stream) { return stream.__onRaisedFrame; }

        internal static java.util.List getRaiseFrameCallbacks(MediaStream stream) { return stream.__onRaiseFrame; }

        internal static java.util.List getReceiveFrameCallbacks(MediaStream stream) { return stream.__onReceiveFrame; }

        // Subclasses call this from their static constructors; calling it runs this class's.
        internal static void initializeStatic() { }

        internal static void accessDoDisableInputFormat(MediaStream stream, MediaFormat format)
        {
            stream.doDisableInputFormat(format);
        }

        internal static void accessDoEnableInputFormat(MediaStream stream, MediaFormat format)
        {
            stream.doEnableInputFormat(format);
        }

        internal static bool accessProcessFrameSync(MediaStream stream, MediaFrame frame)
        {
            return stream.processFrameSync(frame);
        }

        internal static void accessProcessRtpTransportStateChange(MediaStream stream, valmebex.mitavik.GardaRaTransport transport)
        {
            stream.processRtpTransportStateChange(transport);
        }

        internal class BandwidthAdaptationPolicyChangeHandler : java.lang.Object, IAction1
        {
            internal MediaStream owner;

            internal BandwidthAdaptationPolicyChangeHandler(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(Stream stream)
            {
                // The loop walks a copy of the collection returned by getBandwidthAdaptationPolicyChangeCallbacks, so handlers added or
                // removed during dispatch do not disturb it; they apply from the next event on. A
                // handler that throws stops the remaining ones from running.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) MediaStream.getBandwidthAdaptationPolicyChangeCallbacks(this.owner)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1) iterator.next();
                    handler.invoke(stream);
                }
            }

            public virtual void invoke(object obj)
            {
                // The cast throws InvalidCastException for any argument that is not a Stream. A
                // null argument passes through and is forwarded to every handler.
                this.invoke((Stream) obj);
            }
        }

        internal class SendFrameHandler : java.lang.Object, IAction1
        {
            internal MediaStream owner;

            internal SendFrameHandler(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(MediaFrame frame)
            {
                // The loop iterates a snapshot of getSendFrameCallbacks's collection, so handlers may change it
                // mid-dispatch. An exception from one handler skips the rest.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) MediaStream.getSendFrameCallbacks(this.owner)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1) iterator.next();
                    handler.invoke(frame);
                }
            }

            public virtual void invoke(object obj)
            {
                // A non-MediaFrame argument throws InvalidCastException; null reaches the handlers
                // unchanged.
                this.invoke((MediaFrame) obj);
            }
        }

        internal class DestroyRtpTransportDirectionAction : java.lang.Object, IActionDelegate0, IAction0
        {
            internal MediaStream owner;

            internal DestroyRtpTransportDirectionAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                // RtpTransportDirectionAction and SecondRtpTransportDirectionAction return the
                // same id string.
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.setRtpTransportDirection";
            }

            public virtual void invoke()
            {
                MediaStream.accessSetRtpTransportDirection(this.owner);
            }
        }

        /// <summary>
        /// Settles its promise exactly as the call to accessSetInputFormat ends: resolved with null on normal
        /// return, rejected with the mapped exception on a mappable failure.
        /// </summary>
        internal class ChangeInputFormatAction : java.lang.Object, IAction0
        {
            internal MediaFormat format;
            internal Promise promise;
            internal MediaStream owner;

            internal ChangeInputFormatAction(MediaStream owner, MediaFormat format, Promise promise)
            {
                this.owner = owner;
                this.format = format;
                this.promise = promise;
            }

            public virtual void invoke()
            {
                try
                {
                    MediaStream.accessSetInputFormat(this.owner, this.format);
                    // Resolves only when the call above returns normally. A thrown exception skips
                    // this line and goes to the catch instead.
                    this.promise.resolve(null);
                }
                catch (System.Exception ex)
                {
                    // MapFlags.None maps the exception without altering it. If the result is not a
                    // java.lang.Exception, the original is rethrown unchanged and the promise is
                    // never settled.
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    this.promise.reject(mapped);
                }
            }
        }

        internal class DisableInputFormatAction : java.lang.Object, IAction0
        {
            internal MediaFormat format;
            internal Promise promise;
            internal MediaStream owner;

            internal DisableInputFormatAction(MediaStream owner, MediaFormat format, Promise promise)
            {
                this.owner = owner;
                this.format = format;
                this.promise = promise;
            }

            public virtual void invoke()
            {
                try
                {
                    MediaStream.accessDoDisableInputFormat(this.owner, this.format);
                    this.promise.resolve(null);
                }
                catch (System.Exception ex)
                {
                    // Same rule as the other format actions: an exception that does not map to
                    // java.lang.Exception is rethrown, and the promise is left unsettled.
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    this.promise.reject(mapped);
                }
            }
        }

        internal class EnableInputFormatAction : java.lang.Object, IAction0
        {
            internal MediaFormat format;
            internal Promise promise;
            internal MediaStream owner;

            internal EnableInputFormatAction(MediaStream owner, MediaFormat format, Promise promise)
            {
                this.owner = owner;
                this.format = format;
                this.promise = promise;
            }

            public virtual void invoke()
            {
                try
                {
                    MediaStream.accessDoEnableInputFormat(this.owner, this.format);
                    this.promise.resolve(null);
                }
                catch (System.Exception ex)
                {
                    // Same mapping rule: an unmappable exception is rethrown, and the promise is
                    // left unsettled.
                    java.lang.Exception mapped = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null)
                    {
                        throw;
                    }
                    this.promise.reject(mapped);
                }
            }
        }

        /// <summary>
        /// Handles one frame per call and always frees every buffer the frame holds, including when
        /// processing fails.
        /// </summary>
        internal class SyncFrameProcessor : java.lang.Object, IAction1
        {
            internal MediaStream owner;

            internal SyncFrameProcessor(MediaStream owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// The frame must not be null. The finally block calls getBuffers on it, and an
            /// exception thrown there replaces any exception thrown by the processing call.
            /// </summary>
            public virtual void invoke(MediaFrame frame)
            {
                try
                {
                    // The returned flag is discarded, so the buffers are freed below whatever the
                    // outcome.
                    MediaStream.accessProcessFrameSync(this.owner, frame);
                }
                finally
                {
                    // This runs even when processing throws, so the frame's buffers are freed here
                    // whether or not processing succeeded. Code reached from processFrameSync must
                    // not hold on to these buffers after it returns.
                    foreach (MediaBuffer buffer in frame.getBuffers())
                    {
                        buffer.free();
                    }
                }
            }

            public virtual void invoke(object obj)
            {
                // A null argument passes the cast but then fails in the finally block above.
                this.invoke((MediaFrame) obj);
            }
        }

        internal class RtpTransportStateChangeAction : java.lang.Object, IActionDelegate1, IAction1
        {
            internal MediaStream owner;

            internal RtpTransportStateChangeAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(valmebex.mitavik.GardaRaTransport transport)
            {
                MediaStream.accessProcessRtpTransportStateChange(this.owner, transport);
            }

            public virtual string getId()
            {
                // SecondRtpTransportStateChangeAction and ThirdRtpTransportStateChangeAction
                // return the same id string.
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processRtpTransportStateChange";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.GardaRaTransport) obj);
            }
        }

        internal class RtpTransportDirectionAction : java.lang.Object, IActionDelegate0, IAction0
        {
            internal MediaStream owner;

            internal RtpTransportDirectionAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.setRtpTransportDirection";
            }

            public virtual void invoke()
            {
                MediaStream.accessSetRtpTransportDirection(this.owner);
            }
        }

        internal class SecondRtpTransportDirectionAction : java.lang.Object, IActionDelegate0, IAction0
        {
            internal MediaStream owner;

            internal SecondRtpTransportDirectionAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.setRtpTransportDirection";
            }

            public virtual void invoke()
            {
                MediaStream.accessSetRtpTransportDirection(this.owner);
            }
        }

        internal class SecondRtpTransportStateChangeAction : java.lang.Object, IActionDelegate1, IAction1
        {
            internal MediaStream owner;

            internal SecondRtpTransportStateChangeAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(valmebex.mitavik.GardaRaTransport transport)
            {
                MediaStream.accessProcessRtpTransportStateChange(this.owner, transport);
            }

            public virtual string getId()
            {
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processRtpTransportStateChange";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.GardaRaTransport) obj);
            }
        }

        internal class MasterSynchronizeContextReadyHandler : java.lang.Object, IAction1
        {
            internal MediaStream owner;

            internal MasterSynchronizeContextReadyHandler(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(SynchronizeContext context)
            {
                // This iterates a snapshot of getMasterSynchronizeContextReadyCallbacks's collection; an exception from one handler
                // skips the remaining ones.
                java.util.Iterator iterator = new java.util.ArrayList((java.util.Collection) MediaStream.getMasterSynchronizeContextReadyCallbacks(this.owner)).iterator();
                while (iterator.hasNext())
                {
                    IAction1 handler = (IAction1) iterator.next();
                    handler.invoke(context);
                }
            }

            public virtual void invoke(object obj)
            {
                this.invoke((SynchronizeContext) obj);
            }
        }

        internal class ThirdRtpTransportStateChangeAction : java.lang.Object, IActionDelegate1, IAction1
        {
            internal MediaStream owner;

            internal ThirdRtpTransportStateChangeAction(MediaStream owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(valmebex.mitavik.GardaRaTransport transport)
            {
                MediaStream.accessProcessRtpTransportStateChange(this.owner, transport);
            }

            public virtual string getId()
            {
                return "fm.mitavik.MediaStream<TIOutput,TIOutputCollection,TIInput,TIInputCollection,TIElement,TSource,TSink,TPipe,TTrack,TBranch,TFrame,TBuffer,TBufferCollection,TFormat,TFormatCollection>.processRtpTransportStateChange";
            }

            public virtual void invoke(object obj)
            {
                this.invoke((valmebex.mitavik.GardaRaTransport) obj);
            }
        }
    }
}
