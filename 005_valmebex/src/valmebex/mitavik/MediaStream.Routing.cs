/*
 * Moves media through a stream. Incoming frames can be stamped with a synchronized system
 * timestamp and are then handed to the enabled outputs, while control frames travel the other way
 * to the enabled inputs. Application callbacks run around each pass, and Java-mapped exceptions
 * from the guarded ones are logged rather than propagated. Other members build format collections
 * from connections and registries, and register local formats under payload types agreed with the
 * remote side. They also resolve the absolute sender time direction and manage connections and
 * subscribers. The synchronize context is shared state: a master stream sets it, if none exists,
 * from the first frame carrying an NTP timestamp, and later timestamped frames are timed against
 * it.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Represents a media stream.
    /// </summary>
    public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        /// <summary>
        /// Passes control frames upstream: each frame is stamped with this stream's id, then the
        /// application callback runs, then every enabled input receives the whole array through
        /// processControlFrames.
        /// </summary>
        protected internal virtual void raiseControlFrames(MediaControlFrame[] controlFrames)
        {
            foreach (MediaControlFrame controlFrame in controlFrames)
            {
                // Stamping happens before the callback, so both the application and the inputs see
                // the id.
                controlFrame.setStreamId(getId());
            }
            try
            {
                if (_onRaiseControlFrames != null)
                {
                    _onRaiseControlFrames.invoke(controlFrames);
                }
            }
            catch (System.Exception e)
            {
                // An exception that maps to a java.lang.Exception is logged and swallowed, so a
                // failing callback does not stop delivery to the inputs. Anything else is
                // rethrown.
                java.lang.Exception ex = ikvm.runtime.Util.mapException(e) as java.lang.Exception;
                if (ex == null) throw;
                Log.error(StringExtensions.format("Exception occurred while raising control frames to the application code for media stream {0}.", getId()), ex);
            }
            foreach (GardaRaOutput output in getInputs())
            {
                if (!output.getDisabled())
                {
                    // Report logging only runs when both debug and verbose logging are on. The
                    // debug check skips walking the frames when debug is off.
                    if (__log.getIsDebugEnabled())
                    {
                        foreach (MediaControlFrame controlFrame in controlFrames)
                        {
                            if (controlFrame is ReportControlFrame)
                            {
                                ReportControlFrame reportControlFrame = (ReportControlFrame)controlFrame;
                                foreach (ReportBlock reportBlock in reportControlFrame.getReportBlocks())
                                {
                                    if (__log.getIsVerboseEnabled())
                                    {
                                        __log.verbose(StringExtensions.concat(new object[] { "Feedback report (", output.getOutputFormat().getFullName(), "): ", Utility.formatDoubleAsPercent(reportBlock.getPercentLost(), 2), " packet loss (", IntegerExtensions.toString(java.lang.Integer.valueOf(reportBlock.getCumulativeNumberOfPacketsLost())), " cumulative packets lost)" }));
                                    }
                                }
                            }
                        }
                    }
                    // Disabled inputs are skipped. Every enabled input gets the same array
                    // instance, not a copy.
                    output.processControlFrames(controlFrames);
                }
            }
        }

        /// <summary>
        /// Delivers a frame downstream to the outputs. When synchronization is on, it first sets
        /// the frame's system timestamp, and it raises listener callbacks before and after
        /// delivery.
        /// </summary>
        protected internal virtual void raiseFrame(MediaFrame frame)
        {

            // synchronize if required
            if (__synchronize)
            {
                // An NTP timestamp of -1 means the frame has none. Only a master stream without a
                // context creates one here, pairing the frame's NTP time with the current
                // stopwatch reading.
                if (getSynchronizeContext() == null && __synchronizeMaster && frame.getNtpTimestampTicks() != -1L)
                {

                    // set the synchronize context for this stream
                    // NOTE: master stream assumes it received this frame immediately (no jitter buffer)
                    setSynchronizeContext(new SynchronizeContext(frame.getNtpTimestampTicks(), ManagedStopwatch.getTimestamp()));

                    // raise master synchronize context ready
                    try
                    {
                        if (_onMasterSynchronizeContextReady != null)
                        {
                            _onMasterSynchronizeContextReady.invoke(getSynchronizeContext());
                        }
                    }
                    catch (System.Exception e)
                    {
                        java.lang.Exception ex = ikvm.runtime.Util.mapException(e) as java.lang.Exception;
                        if (ex == null) throw;
                        Log.error(StringExtensions.format("Exception occurred while raising master synchronize context to the application code for media stream {0}.", getId()), ex);
                    }
                }
                // Example: context NTP 1000 and system 5000, frame NTP 1300; the system timestamp
                // becomes 5000 + (1300 - 1000) = 5300 and the frame is marked synchronized.
                if (getSynchronizeContext() != null && frame.getNtpTimestampTicks() != -1L)
                {
                    frame.setSystemTimestamp(getSynchronizeContext().getSystemTimestamp() + (frame.getNtpTimestampTicks() - getSynchronizeContext().getNtpTimestampTicks()));
                    frame.setSynchronized(true);
                }
                else
                { // ignore synchronization (frame will be raised to output immediately)
                    // A system timestamp of -1 marks the frame as unsynchronized.
                    frame.setSystemTimestamp(-1L);
                }
            }

            // raise frame to any listeners
            if (_onRaiseFrame != null)
            {
                // This listener call sits outside the try block, so an exception from it leaves
                // the method before the outputs or the raised-frame callback run.
                _onRaiseFrame.invoke(frame);
            }
            try
            {

                // raise frame directly to outputs
                int processed = 0;
                // The frame goes to every enabled output that has a buffer in its format. With two
                // or more outputs, each gets its own clone, so one output cannot alter another's
                // copy.
                GardaRaInput[] outputs = getOutputs();
                foreach (GardaRaInput input in outputs)
                {
                    // The conditions short-circuit: a disabled output or one whose input format
                    // the frame has no buffer for is never called, and no clone is made for it. An
                    // output counts as having taken the frame only when processFrame returns true.
                    if (!input.getDisabled() && frame.hasBuffer(input.getInputFormat()) && input.processFrame(outputs.Length > 1 ? frame.clone() : frame))
                    {
                        processed = 1;
                    }
                }
                // This message is only logged when no output accepted the frame, including when
                // there are no outputs at all.
                if (processed == 0 && __log.getIsVerboseEnabled()) { __log.verbose("Stream could not raise frame to any outputs."); }
            }
            finally
            {
                // Sits in the finally block, so the raised-frame callback runs even if an output
                // throws, after which that exception continues to propagate.
                if (_onRaisedFrame != null)
                {
                    try
                    {
                        _onRaisedFrame.invoke(frame);
                    }
                    catch (System.Exception e)
                    {
                        java.lang.Exception ex = ikvm.runtime.Util.mapException(e) as java.lang.Exception;
                        if (ex == null) throw;
                        Log.error(StringExtensions.format("Exception occurred while raising frame to the application code for media stream {0}.", getId()), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the output formats of the connected inputs, keeping a clone of the first format
        /// from each equivalent group. Example: A, A' equivalent to A, then B gives clones of A and
        /// B.
        /// </summary>
        private MediaFormatCollection obtainInputFormats()
        {
            MediaFormatCollection formats = createMediaFormatCollection();
            foreach (GardaRaOutput output in getInputs())
            {
                if (!formats.hasEquivalent(output.getOutputFormat()))
                    formats.add(output.getOutputFormat().clone());
            }
            return formats;
        }

        /// <summary>
        /// Lists the input formats of the connected outputs, using the same equivalence rule: later
        /// equivalents are dropped and clones are stored.
        /// </summary>
        private MediaFormatCollection obtainOutputFormats()
        {
            MediaFormatCollection formats = createMediaFormatCollection();
            foreach (GardaRaInput output in getOutputs())
            {
                if (!formats.hasEquivalent(output.getInputFormat()))
                    formats.add(output.getInputFormat().clone());
            }
            return formats;
        }

        /// <summary>
        /// Inputs are scanned before outputs, and equivalence is checked across both. An output
        /// format equivalent to an input format therefore adds nothing.
        /// </summary>
        private MediaFormatCollection obtainInputOutputFormatsUnion()
        {
            MediaFormatCollection formats = createMediaFormatCollection();
            foreach (GardaRaOutput output in getInputs())
            {
                if (!formats.hasEquivalent(output.getOutputFormat()))
                    formats.add(output.getOutputFormat().clone());
            }
            foreach (GardaRaInput output in getOutputs())
            {
                if (!formats.hasEquivalent(output.getInputFormat()))
                    formats.add(output.getInputFormat().clone());
            }
            return formats;
        }

        /// <summary>
        /// Adds a local format to the registries, letting an equivalent remote format decide its
        /// payload type.
        /// </summary>
        private void addLocalFormat(MediaFormat format)
        {

            // save original payload type
            int origPayloadType = format.getRegisteredPayloadType();

            // if remote registry contains an equivalent...
            if (__remoteFormatRegistry.getCount() > 0)
            {
                // When the remote registry holds an equivalent, its payload type overwrites the
                // local one. Example: local 96 and remote equivalent 100 makes the format 100, and
                // 100 is the type checked below.
                MediaFormat remoteFormat = __remoteFormatRegistry.getEquivalent(format);
                if (remoteFormat != null)
                {

                    // stub payload type with agreed value (remote is master)
                    format.setRegisteredPayloadType(remoteFormat.getRegisteredPayloadType());
                    // origPayloadType follows the agreed value, so the registration check looks at
                    // the type the format now carries.
                    origPayloadType = remoteFormat.getRegisteredPayloadType();
                }
            }

            // prepare to register format
            if (format.getRegisteredPayloadType() >= 0)
            {

                // add format to local registry
                __localFormatRegistry.add(format);

                // if no format registered to the payload type...
                if (!payloadTypeIsRegistered(origPayloadType))
                {
                    if (format.getRegisteredPayloadType() >= 0)
                    {

                        // register the payload type
                        __payloadTypeRegistry.add(format);
                    }
                }
            }
        }

        /// <summary>
        /// A null array throws before anything is removed. Each element goes through removeInput,
        /// so a null element throws only after the earlier elements were removed.
        /// </summary>
        public virtual void removeInputs(GardaRaOutput[] inputs)
        {
            if (inputs == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null inputs to {0}.", base.getLabel())));
            foreach (GardaRaOutput input in inputs)
            {
                removeInput(input);
            }
        }

        /// <summary>
        /// Returns whether the input was in the collection. A missing input returns false rather
        /// than throwing.
        /// </summary>
        public virtual bool removeInput(GardaRaOutput input)
        {
            if (input == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null input to {0}.", base.getLabel())));
            bool inputWasRemoved = __inputs.remove(input);
            return inputWasRemoved;
        }

        /// <summary>
        /// Returns whether the output was in the collection. Null is rejected with a
        /// RuntimeException wrapping an Exception that names this element's label.
        /// </summary>
        public virtual bool removeOutput(GardaRaInput output)
        {
            if (output == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null output from {0}.", base.getLabel())));
            bool outputWasRemoved = __outputs.remove(output);
            return outputWasRemoved;
        }

        /// <summary>
        /// The per-element results from removeOutput are discarded, so outputs that were never
        /// connected are skipped silently.
        /// </summary>
        public virtual void removeOutputs(GardaRaInput[] outputs)
        {
            if (outputs == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null outputs from {0}.", base.getLabel())));
            foreach (GardaRaInput output in outputs)
            {
                removeOutput(output);
            }
        }

        protected internal virtual void processBandwidthAdapatationPolicyChange(BandwidthAdaptationPolicy policy)
        {
            // Forwards the change by raising the bandwidth adaptation policy change event.
            raiseBandwidthAdaptationPolicyChange();
        }

        /// <summary>
        /// Sends the mute flag upstream to every input, disabled or not. The round trip through an
        /// int hands each input the same value that came in.
        /// </summary>
        public virtual void processSetMuteFromStream(bool mute)
        {
            int muteInt = mute ? 1 : 0;
            foreach (GardaRaOutput input in getInputs())
            {
                input.processSetMuteFromStream((muteInt == 0) ? false : true);
            }
        }

        /// <summary>
        /// Collects the remote registry formats that have a local equivalent, in the remote
        /// registry's order. The remote instances themselves are added, not clones.
        /// </summary>
        private MediaFormatCollection obtainLocalRemoteFormatsUnion()
        {
            MediaFormatCollection formats = createMediaFormatCollection();
            foreach (MediaFormat remoteFormat in (MediaFormat[])__remoteFormatRegistry.getValues())
            {
                if (__localFormatRegistry.hasEquivalent(remoteFormat))
                {
                    formats.add(remoteFormat);
                }
            }
            return formats;
        }

        /// <summary>
        /// Stores the local direction for the absolute sender time header extension.
        /// getAbsoluteSenderTimeDirection resolves the effective direction.
        /// </summary>
        internal virtual void setAbsoluteSenderTimeLocalDirection(StreamDirection value)
        {
            __absoluteSenderTimeLocalDirection = value;
        }

        internal virtual void setAbsoluteSenderTimeRemoteDirection(StreamDirection value)
        {
            __absoluteSenderTimeRemoteDirection = value;
        }

        /// <summary>
        /// Combines the remote and local directions for the absolute sender time extension. A
        /// disabled policy always yields Inactive.
        /// </summary>
        public virtual StreamDirection getAbsoluteSenderTimeDirection()
        {
            if (Global.equals(getAbsoluteSenderTimePolicy(), MediaHeaderExtensionPolicy.Disabled) == false)
            {
                if (Global.equals(getAbsoluteSenderTimeRemoteDirection(), StreamDirection.SendReceive))
                {
                    // When the remote side both sends and receives, the local direction is used
                    // unchanged.
                    return getAbsoluteSenderTimeLocalDirection();
                }
                else if (Global.equals(getAbsoluteSenderTimeRemoteDirection(), StreamDirection.Inactive))
                {
                    return StreamDirection.Inactive;
                }
                else if (Global.equals(getAbsoluteSenderTimeRemoteDirection(), StreamDirection.Unset))
                {
                    // With the remote direction unset, a local SendReceive yields Unset and any
                    // other local value is returned as is.
                    return Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive) == false ? getAbsoluteSenderTimeLocalDirection() : StreamDirection.Unset;
                }
                else if (Global.equals(getAbsoluteSenderTimeRemoteDirection(), StreamDirection.ReceiveOnly))
                {
                    // Remote ReceiveOnly means this side may only send. Example: local SendReceive
                    // gives SendOnly, while local ReceiveOnly or Inactive gives Inactive.
                    if (Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive)
                            || Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendOnly)
                            || Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset))
                    {
                        return StreamDirection.SendOnly;
                    }
                    else
                    {
                        return StreamDirection.Inactive;
                    }
                }
                else if (Global.equals(getAbsoluteSenderTimeRemoteDirection(), StreamDirection.SendOnly))
                {
                    // Remote SendOnly with a local SendReceive, ReceiveOnly or Unset gives
                    // ReceiveOnly. Other local values fall through to Inactive at the end.
                    if (Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive)
                            || Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.ReceiveOnly)
                            || Global.equals(getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset))
                    {
                        return StreamDirection.ReceiveOnly;
                    }
                }
                else
                {
                    // Only a remote direction outside the five handled values reaches this throw.
                    throw new java.lang.RuntimeException(new java.lang.Exception("Invalid case encountered while trying to identify AbsoluteSenderTimeDirection."));
                }
            }
            return StreamDirection.Inactive;
        }

        /// <summary>
        /// A null array throws before anything is added. Elements are added one at a time through
        /// addOutput, in array order.
        /// </summary>
        public virtual void addOutputs(GardaRaInput[] outputs)
        {
            if (outputs == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot add null outputs to {0}.", base.getLabel())));
            foreach (GardaRaInput output in outputs)
            {
                addOutput(output);
            }
        }

        /// <summary>
        /// A null array throws before anything is added. Elements are added one at a time through
        /// addInput, in array order.
        /// </summary>
        public virtual void addInputs(GardaRaOutput[] inputs)
        {
            if (inputs == null)
                throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot add null inputs to {0}.", base.getLabel())));
            foreach (GardaRaOutput input in inputs)
            {
                addInput(input);
            }
        }

        /// <summary>
        /// A null action is ignored. The first non-null subscriber creates the handler, and each
        /// subscriber is then appended to the __onBandwidthAdaptationPolicyChange collection.
        /// </summary>
        internal virtual void addOnBandwidthAdaptationPolicyChange(IAction1 value)
        {
            if (value != null)
            {
                if (_onBandwidthAdaptationPolicyChange == null)
                {
                    _onBandwidthAdaptationPolicyChange = new BandwidthAdaptationPolicyChangeHandler(this);
                }
                __onBandwidthAdaptationPolicyChange.add(value);
            }
        }

        /// <summary>
        /// A null action is ignored. The handler is created only on the first subscription, and
        /// every action is appended to __onMasterSynchronizeContextReady.
        /// </summary>
        public virtual void addOnMasterSynchronizeContextReady(IAction1 value)
        {
            if (value != null)
            {
                if (_onMasterSynchronizeContextReady == null)
                {
                    _onMasterSynchronizeContextReady = new MasterSynchronizeContextReadyHandler(this);
                }
                __onMasterSynchronizeContextReady.add(value);
            }
        }

        /// <summary>
        /// A null action is ignored. The first subscriber creates the callback bound to this
        /// stream, and later subscribers are only appended to __onProcessControlFrames.
        /// </summary>
        public virtual void addOnProcessControlFrames(IAction1 value)
        {
            if (value != null)
            {
                if (_onProcessControlFrames == null)
                {
                    _onProcessControlFrames = new ProcessControlFramesCallback(this);
                }
                __onProcessControlFrames.add(value);
            }
        }

        /// <summary>
        /// A null action is ignored. The callback is created once, and each action is appended to
        /// __onProcessedFrame.
        /// </summary>
        public virtual void addOnProcessedFrame(IAction1 value)
        {
            if (value != null)
            {
                if (_onProcessedFrame == null)
                {
                    _onProcessedFrame = new ProcessedFrameCallback(this);
                }
                __onProcessedFrame.add(value);
            }
        }

        /// <summary>
        /// A null action is ignored. The callback is created once, and each action is appended to
        /// __onProcessFrame.
        /// </summary>
        public virtual void addOnProcessFrame(IAction1 value)
        {
            if (value != null)
            {
                if (_onProcessFrame == null)
                {
                    _onProcessFrame = new ProcessFrameCallback(this);
                }
                __onProcessFrame.add(value);
            }
        }

        /// <summary>
        /// A null action is ignored. Creating the callback on first use is what makes
        /// raiseControlFrames invoke it, because raiseControlFrames skips the call while the field
        /// is null.
        /// </summary>
        public virtual void addOnRaiseControlFrames(IAction1 value)
        {
            if (value != null)
            {
                if (_onRaiseControlFrames == null)
                {
                    _onRaiseControlFrames = new RaiseControlFramesCallback(this);
                }
                __onRaiseControlFrames.add(value);
            }
        }
    }
}
