/*
 * Audio media stream that attaches its inputs and outputs to a base media stream, switches off
 * several base policies, and adds DTMF tone senders and receivers keyed by clock rate. Every
 * constructor overload ends in the array constructor. That constructor registers inputs and
 * outputs and then calls initializeDtmf, so senders and receivers exist only for the non-injected
 * formats present at that moment. Outgoing tones are queued with insertDtmfTones on the sender
 * that matches the current input format, and they are raised from the per-frame hook
 * audioStream_OnProcessFrame. Tone and tone-change events from senders and receivers reach callers
 * through four subscriber lists, each fronted by a lazily created dispatcher. close destroys every
 * sender and receiver and empties both maps.
 */
using System;

namespace valmebex.mitavik
{
        public partial class AudioStream : global::valmebex.mitavik.MediaStream, global::valmebex.mitavik.IAudioStream, global::valmebex.mitavik.GardaRaStream, global::valmebex.mitavik.IStream, global::valmebex.mitavik.IAudioInput, global::valmebex.mitavik.GardaRaInput, global::valmebex.mitavik.IInput, global::valmebex.mitavik.IElement, global::valmebex.mitavik.GardaRaElement, global::valmebex.mitavik.IAudioElement, global::valmebex.mitavik.IAudioOutput, global::valmebex.mitavik.GardaRaOutput, global::valmebex.mitavik.IOutput
        {
            /// <summary>
            /// Subscriber lists for the four DTMF events. Each add appends, so an action added
            /// twice is invoked twice, and each remove takes out one occurrence.
            /// </summary>
            internal global::java.util.ArrayList __onReceiveDtmfTone;
            internal global::java.util.ArrayList __onReceiveDtmfToneChange;
            internal global::java.util.ArrayList __onSendDtmfTone;
            internal global::java.util.ArrayList __onSendDtmfToneChange;
            /// <summary>
            /// Dispatchers for the four events. Each is null while its matching list is empty, is
            /// created on the first add, and is reset to null by a remove that leaves the list
            /// empty, so the private tone handlers can skip all work with one null check.
            /// </summary>
            internal global::valmebex.mitavik.IAction1 _onReceiveDtmfTone;
            internal global::valmebex.mitavik.IAction1 _onReceiveDtmfToneChange;
            internal global::valmebex.mitavik.IAction1 _onSendDtmfTone;
            internal global::valmebex.mitavik.IAction1 _onSendDtmfToneChange;
            /// <summary>
            /// Set to 1.0 by the constructor. setGain keeps the gain at or above zero, and
            /// setVolume keeps the volume between 0 and 1.
            /// </summary>
            internal double __gain;
            internal double __volume;
            /// <summary>
            /// Map a boxed clock rate to the single Sender or Receiver for that rate. The
            /// initialize methods add a key only when it is absent, and close destroys every value
            /// and clears both maps.
            /// </summary>
            internal global::java.util.HashMap __dtmfSenders;
            internal global::java.util.HashMap __dtmfReceivers;

            /// <summary>
            /// Runs for each processed frame once initializeDtmf has registered it. A tone is
            /// considered only when the format of the frame's last buffer is not injected and the
            /// base allows injection, so frames whose last buffer is already injected never start a
            /// tone.
            /// </summary>
            private void audioStream_OnProcessFrame(global::valmebex.mitavik.AudioFrame frame)
            {
                if (!((global::valmebex.mitavik.AudioFormat)((global::valmebex.mitavik.AudioBuffer)frame.getLastBuffer()
                                ).getFormat()).getIsInjected() && base.getInjectionAllowed())
                {
                    // The sender is found from the clock rate of the format of
                    // frame.getBuffer(true), not from the last buffer tested above. For example, a
                    // 48000 Hz frame matches only a sender created for 48000, and with no match
                    // nothing is raised.
                    global::valmebex.mitavik.dtmf.Sender sender = getDtmfSender(frame);
                    // Only a sender holding a pending tone is asked to raise it, and it receives
                    // this frame's duration, timestamp and synchronization source unchanged.
                    if ((object)sender != null && sender.hasTone())
                    {
                        sender.raiseTone(
                            frame.getDuration(), frame.getTimestamp(), frame.getSynchronizationSource());
                    }
                }
            }

            /// <summary>
            /// Each of the four private handlers copies its dispatcher field into a local before
            /// testing it, so a remove that nulls the field between the test and the call cannot
            /// cause a null dereference. With no subscribers, the event is dropped.
            /// </summary>
            private void dtmfSender_OnToneChange(global::valmebex.mitavik.dtmf.Tone tone)
            {
                global::valmebex.mitavik.IAction1 handler = _onSendDtmfToneChange;
                if (handler != null)
                {
                    handler.invoke(tone);
                }
            }

            /// <summary>
            /// Called through the sender tone handlers; it reaches every action added with
            /// addOnSendDtmfTone.
            /// </summary>
            private void dtmfSender_OnTone(global::valmebex.mitavik.dtmf.Tone tone)
            {
                global::valmebex.mitavik.IAction1 handler = _onSendDtmfTone;
                if (handler != null)
                {
                    handler.invoke(tone);
                }
            }

            /// <summary>
            /// Receiver tone-change events go to the actions added with addOnReceiveDtmfToneChange.
            /// </summary>
            private void dtmfReceiver_OnToneChange(global::valmebex.mitavik.dtmf.Tone tone)
            {
                global::valmebex.mitavik.IAction1 handler = _onReceiveDtmfToneChange;
                if (handler != null)
                {
                    handler.invoke(tone);
                }
            }

            /// <summary>
            /// Receiver tone events go to the actions added with addOnReceiveDtmfTone.
            /// </summary>
            private void dtmfReceiver_OnTone(global::valmebex.mitavik.dtmf.Tone tone)
            {
                global::valmebex.mitavik.IAction1 handler = _onReceiveDtmfTone;
                if (handler != null)
                {
                    handler.invoke(tone);
                }
            }

            /// <summary>
            /// The local track's outputs become this stream's inputs and the remote track's inputs
            /// become its outputs. If both tracks are null, both arrays are null and the array
            /// constructor throws.
            /// </summary>
            public AudioStream(
                global::valmebex.mitavik.AudioTrack localTrack, global::valmebex.mitavik.AudioTrack remoteTrack)
                : this(((object)localTrack != null
                ? (global::valmebex.mitavik.IAudioOutput[])localTrack.getOutputs()
                : null), ((object)remoteTrack != null ? (global::valmebex.mitavik.IAudioInput[])remoteTrack.getInputs()
                : null))
            {
                // The tracks are stored only after the chained constructor, including
                // initializeDtmf, has finished, so DTMF setup sees only the arrays and not the
                // tracks.
                base.setLocalTrack(localTrack);
                base.setRemoteTrack(remoteTrack);
            }

            /// <summary>
            /// Every other constructor ends here. A null array means that side is absent, while an
            /// empty array is accepted; that is how the parameterless constructor avoids the
            /// exception below.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioOutput[] inputs, global::valmebex.mitavik.IAudioInput[] outputs)
                : base(global::valmebex.mitavik.StreamType.Audio, new valmebex.mitavik.JitterConfig())
            {
                __onReceiveDtmfTone = (new global::java.util.ArrayList());
                __onReceiveDtmfToneChange = (new global::java.util.ArrayList());
                __onSendDtmfTone = (new global::java.util.ArrayList());
                __onSendDtmfToneChange = (new global::java.util.ArrayList());
                _onReceiveDtmfTone = null;
                _onReceiveDtmfToneChange = null;
                _onSendDtmfTone = null;
                _onSendDtmfToneChange = null;
                // The float literal 1f widens to exactly 1.0, meaning unity gain and full volume
                // until a setter changes them.
                __gain = 1f;
                __volume = 1f;
                __dtmfSenders = (new global::java.util.HashMap());
                __dtmfReceivers = (new global::java.util.HashMap());
                // At least one side must be supplied. Both arrays null is rejected with a wrapped
                // exception, while one null and one empty array passes.
                if (inputs == null && outputs == null)
                {
                    global::java.lang.Exception exception = new global::java.lang.Exception(
                        "Cannot initialize audio stream if no inputs and no outputs are provided.");
                    throw new global::java.lang.RuntimeException(exception);
                }
                // These four policies are disabled before any input or output is attached.
                base.setRedFecPolicy(global::valmebex.mitavik.RedFecPolicy.Disabled);
                base.setNackPolicy(global::valmebex.mitavik.NackPolicy.Disabled);
                base.setNackPliPolicy(global::valmebex.mitavik.NackPliPolicy.Disabled);
                base.setCcmFirPolicy(global::valmebex.mitavik.CcmFirPolicy.Disabled);
                // Inputs and outputs must be added before initializeDtmf runs, because it reads
                // them back from the base to decide which clock rates get a sender or receiver.
                if (inputs != null)
                {
                    base.addInputs((global::valmebex.mitavik.GardaRaOutput[])inputs);
                }
                if (outputs != null)
                {
                    base.addOutputs((global::valmebex.mitavik.GardaRaInput[])outputs);
                }
                initializeDtmf();
                // Set last, after DTMF setup has attached its senders and receivers to the base.
                base.setAbsoluteSenderTimePolicy(global::valmebex.mitavik.MediaHeaderExtensionPolicy.Disabled);
            }

            /// <summary>
            /// Creates at most one sender for each distinct clock rate among the input formats and
            /// one receiver for each distinct rate among the output formats, skipping null and
            /// injected formats. For example, inputs at 48000, 8000 and again 48000 Hz yield two
            /// senders, one for 8000 and one for 48000.
            /// </summary>
            private void initializeDtmf()
            {
                global::valmebex.mitavik.IAudioOutput[] inputs = (global::valmebex.mitavik.IAudioOutput[])base.getInputs();
                foreach (global::valmebex.mitavik.IAudioOutput input in inputs)
                {
                    global::valmebex.mitavik.AudioFormat format = (global::valmebex.mitavik.AudioFormat)input.getOutputFormat();
                    if ((object)format != null && !format.getIsInjected())
                    {
                        initializeDtmfSender(format.getClockRate());
                    }
                }
                // Outputs are handled the same way, keyed by the clock rate of each output's input
                // format.
                global::valmebex.mitavik.IAudioInput[] outputs = (global::valmebex.mitavik.IAudioInput[])base.getOutputs();
                foreach (global::valmebex.mitavik.IAudioInput output in outputs)
                {
                    global::valmebex.mitavik.AudioFormat format = (global::valmebex.mitavik.AudioFormat)output.getInputFormat();
                    if ((object)format != null && !format.getIsInjected())
                    {
                        initializeDtmfReceiver(format.getClockRate());
                    }
                }
                // The frame hook is removed before it is added. Both handler objects report the
                // same id, which is the key this class's own remove methods use to match
                // delegates. The added handler routes each frame to audioStream_OnProcessFrame.
                base.removeOnProcessFrame(new valmebex.mitavik.AudioStream.InitProcessFrameRemoveHandler(this));
                base.addOnProcessFrame(new valmebex.mitavik.AudioStream.InitProcessFrameAddHandler(this));
            }

            /// <summary>
            /// Takes the audio track from each media object, and null media gives a null track, so
            /// passing two nulls ends in the exception for a stream with no inputs or outputs. The
            /// media objects are stored after the track constructor has stored the tracks.
            /// </summary>
            public AudioStream(
                global::valmebex.mitavik.LocalMedia localMedia, global::valmebex.mitavik.RemoteMedia remoteMedia)
                : this(((object)localMedia != null ? (global::valmebex.mitavik.AudioTrack)localMedia.getAudioTrack()
                : null), ((object)remoteMedia != null ? (global::valmebex.mitavik.AudioTrack)remoteMedia.getAudioTrack()
                : null))
            {
                base.setLocalMedia(localMedia);
                base.setRemoteMedia(remoteMedia);
            }

            /// <summary>
            /// Input-only stream; a null array here, combined with the null outputs, throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioOutput[] inputs)
                : this(inputs, (global::valmebex.mitavik.IAudioInput[])null)
            {
            }

            /// <summary>
            /// Output-only stream; a null array throws for the same reason.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioInput[] outputs)
                : this((global::valmebex.mitavik.IAudioOutput[])null, outputs)
            {
            }

            /// <summary>
            /// First step of a lookup chain that goes from frame to buffer to format to clock rate
            /// to map entry. A null at any step yields null rather than throwing.
            /// </summary>
            private global::valmebex.mitavik.dtmf.Sender getDtmfSender(global::valmebex.mitavik.AudioFrame frame)
            {
                if ((object)frame == null)
                {
                    return null;
                }
                return getDtmfSender((global::valmebex.mitavik.AudioBuffer)frame.getBuffer(true));
            }

            /// <summary>
            /// Builds a packetized format from payload-map values. The parameters string is parsed
            /// as the channel count into a holder that starts at 1. A non-empty string that fails
            /// to parse returns null, while a null or empty string builds the format with whatever
            /// the holder holds after the attempt. For example, a name, 48000, "2" and 111 give a
            /// two-channel format registered as payload type 111 if "2" parses.
            /// </summary>
            protected internal virtual global::valmebex.mitavik.AudioFormat createFormat(
                string name, int clockRate, string parameters, int payloadType)
            {
                int channelCount = 1;
                global::valmebex.mitavik.IntegerHolder holder = new valmebex.mitavik.IntegerHolder(channelCount);
                bool parsed = global::valmebex.mitavik.ParseAssistant.tryParseIntegerValue(
                    parameters, holder);
                channelCount = holder.getValue();
                if (!global::valmebex.StringExtensions.isNullOrEmpty(parameters) && !parsed)
                {
                    return null;
                }
                global::valmebex.mitavik.AudioFormat format = new valmebex.mitavik.AudioFormat(name, clockRate, channelCount);
                format.setRegisteredPayloadType(payloadType);
                format.setIsPacketized(true);
                // The injected flag is copied from any input or output format that is equivalent
                // to the new one. Outputs are scanned after inputs, so when both sides match, the
                // last matching output decides the flag.
                global::valmebex.mitavik.IAudioOutput[] inputs = (global::valmebex.mitavik.IAudioOutput[])
                    base.getInputs();
                foreach (global::valmebex.mitavik.IAudioOutput input in inputs)
                {
                    global::valmebex.mitavik.AudioFormat outputFormat = (global::valmebex.mitavik.AudioFormat)input.getOutputFormat();
                    if (outputFormat.isEquivalent((global::valmebex.mitavik.MediaFormat)format))
                    {
                        format.setIsInjected(outputFormat.getIsInjected());
                    }
                }
                global::valmebex.mitavik.IAudioInput[] outputs = (global::valmebex.mitavik.IAudioInput[])
                    base.getOutputs();
                foreach (global::valmebex.mitavik.IAudioInput output in outputs)
                {
                    global::valmebex.mitavik.AudioFormat inputFormat = (global::valmebex.mitavik.AudioFormat)output.getInputFormat();
                    if (inputFormat.isEquivalent((global::valmebex.mitavik.MediaFormat)format))
                    {
                        format.setIsInjected(inputFormat.getIsInjected());
                    }
                }
                return format;
            }

            /// <summary>
            /// Returns the config of the base output format, or null when there is none.
            /// </summary>
            public virtual global::valmebex.mitavik.AudioConfig getOutputConfig()
            {
                global::valmebex.mitavik.AudioFormat format = (global::valmebex.mitavik.AudioFormat)base.getOutputFormat();
                if ((object)format != null)
                {
                    return format.getConfig();
                }
                return null;
            }

            /// <summary>
            /// The lookup is by clock rate only, so two formats with different names but the same
            /// rate share one sender.
            /// </summary>
            private global::valmebex.mitavik.dtmf.Sender getDtmfSender(global::valmebex.mitavik.AudioFormat format)
            {
                if ((object)format == null)
                {
                    return null;
                }
                return getDtmfSender(format.getClockRate());
            }

            /// <summary>
            /// A null buffer yields null; otherwise the lookup continues with the buffer's format.
            /// </summary>
            private global::valmebex.mitavik.dtmf.Sender getDtmfSender(global::valmebex.mitavik.AudioBuffer buffer)
            {
                if ((object)buffer == null)
                {
                    return null;
                }
                return getDtmfSender((global::valmebex.mitavik.AudioFormat)buffer.getFormat());
            }

            /// <summary>
            /// Looks up the boxed clock rate. The holder starts as null, so a rate with no entry
            /// returns null.
            /// </summary>
            private global::valmebex.mitavik.dtmf.Sender getDtmfSender(int clockRate)
            {
                valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder(null);
                global::valmebex.mitavik.HashMapExtensions.tryGetValue(
                    __dtmfSenders, (object)global::java.lang.Integer.valueOf(clockRate), holder);
                global::valmebex.mitavik.dtmf.Sender sender = (global::valmebex.mitavik.dtmf.Sender)holder.getValue();
                return sender;
            }

            /// <summary>
            /// Does nothing if a sender for this rate already exists. A new sender has its tone and
            /// tone-change handlers removed and then added, is attached to the base as an input,
            /// and is finally stored under the rate.
            /// </summary>
            private void initializeDtmfSender(int clockRate)
            {
                if (!__dtmfSenders.containsKey((object)global::java.lang.Integer.valueOf(clockRate)))
                {
                    global::valmebex.mitavik.dtmf.Sender sender = new valmebex.mitavik.dtmf.Sender(clockRate);
                    sender.removeOnTone(new valmebex.mitavik.AudioStream.InitSenderToneRemoveHandler(this));
                    sender.removeOnToneChange(new valmebex.mitavik.AudioStream.InitSenderToneChangeRemoveHandler(this));
                    sender.addOnTone(new valmebex.mitavik.AudioStream.InitSenderToneAddHandler(this));
                    sender.addOnToneChange(new valmebex.mitavik.AudioStream.InitSenderToneChangeAddHandler(this));
                    // The sender is cast to the input-side type and attached to the base in the
                    // same way as the inputs passed to the constructor.
                    base.addInput((global::valmebex.mitavik.GardaRaOutput)sender);
                    global::valmebex.mitavik.HashMapExtensions.@set(
                        global::valmebex.mitavik.HashMapExtensions.getItem(__dtmfSenders), 
                        global::java.lang.Integer.valueOf(
                            clockRate), sender);
                }
            }

            /// <summary>
            /// Mirrors initializeDtmfSender for outputs: one receiver per rate, with handlers
            /// routed to dtmfReceiver_OnTone and dtmfReceiver_OnToneChange, attached as a base
            /// output and stored under the rate.
            /// </summary>
            private void initializeDtmfReceiver(int clockRate)
            {
                if (!__dtmfReceivers.containsKey((object)global::java.lang.Integer.valueOf(clockRate)))
                {
                    global::valmebex.mitavik.dtmf.Receiver receiver = new valmebex.mitavik.dtmf.Receiver(clockRate);
                    receiver.removeOnTone(new valmebex.mitavik.AudioStream.InitReceiverToneRemoveHandler(this));
                    receiver.addOnTone(new valmebex.mitavik.AudioStream.InitReceiverToneAddHandler(this));
                    receiver.removeOnToneChange(new valmebex.mitavik.AudioStream.InitReceiverToneChangeRemoveHandler(this));
                    receiver.addOnToneChange(new valmebex.mitavik.AudioStream.InitReceiverToneChangeAddHandler(this));
                    base.addOutput((global::valmebex.mitavik.GardaRaInput)receiver);
                    global::valmebex.mitavik.HashMapExtensions.@set(
                        global::valmebex.mitavik.HashMapExtensions.getItem(__dtmfReceivers), 
                        global::java.lang.Integer.valueOf(
                            clockRate), receiver);
                }
            }

            /// <summary>
            /// Queues tones on the sender that matches the clock rate of the current base input
            /// format. Returns false and queues nothing when there is no input format or no sender
            /// for that rate, as after close has cleared the map. Otherwise it returns true without
            /// inspecting the tones.
            /// </summary>
            public virtual bool insertDtmfTones(global::valmebex.mitavik.dtmf.Tone[] dtmfTones)
            {
                global::valmebex.mitavik.dtmf.Sender sender = getCurrentDtmfSender();
                if ((object)sender == null)
                {
                    return false;
                }
                sender.insertTones(dtmfTones);
                return true;
            }

            /// <summary>
            /// The sender for outgoing tones follows the base input format, so a format change
            /// sends later insertions to the sender of the new rate, if one exists.
            /// </summary>
            private global::valmebex.mitavik.dtmf.Sender getCurrentDtmfSender()
            {
                return getDtmfSender((global::valmebex.mitavik.AudioFormat)base.getInputFormat());
            }

            /// <summary>
            /// toArray with a zero-length array yields a new AudioFormat array sized to the list;
            /// an empty list gives an empty array.
            /// </summary>
            protected internal virtual global::valmebex.mitavik.AudioFormat[] formatArrayFromList(
                global::java.util.ArrayList formatList)
            {
                return
                    (global::valmebex.mitavik.AudioFormat[])formatList.toArray(new valmebex.mitavik.AudioFormat[
                    0]);
            }

            /// <summary>
            /// Audio-typed factory hooks that subclasses can override; the base overrides further
            /// down route the base's calls into them.
            /// </summary>
            protected internal virtual global::valmebex.mitavik.IAudioOutputCollection
                createOutputCollection(global::valmebex.mitavik.IAudioInput input)
            {
                return new valmebex.mitavik.IAudioOutputCollection(input);
            }

            protected internal virtual global::valmebex.mitavik.AudioFormatCollection
                createMediaFormatCollection()
            {
                return new valmebex.mitavik.AudioFormatCollection();
            }

            protected internal virtual global::valmebex.mitavik.IAudioInputCollection
                createInputCollection(global::valmebex.mitavik.IAudioOutput output)
            {
                return new valmebex.mitavik.IAudioInputCollection(output);
            }

            /// <summary>
            /// Reads the name, clock rate, format parameters and payload type from the map
            /// attribute and applies the same rules, so unparsable parameters give null here too.
            /// </summary>
            protected internal virtual global::valmebex.mitavik.AudioFormat createFormat(
                global::valmebex.mitavik.sdp.rtp.MapAttribute attribute)
            {
                return
                    createFormat(attribute.getFormatName(), attribute.getClockRate(), 
                        attribute.getFormatParameters(), attribute.getPayloadType());
            }

            /// <summary>
            /// A null action is ignored. The first add creates the dispatcher, which is the field
            /// the private handlers test before forwarding.
            /// </summary>
            public virtual void addOnReceiveDtmfTone(global::valmebex.mitavik.IAction1 value)
            {
                if (value != null)
                {
                    if (_onReceiveDtmfTone == null)
                    {
                        _onReceiveDtmfTone = new valmebex.mitavik.AudioStream.ReceiveDtmfToneDispatcher(this);
                    }
                    __onReceiveDtmfTone.add((object)value);
                }
            }

            /// <summary>
            /// Same pattern for receiver tone-change subscribers.
            /// </summary>
            public virtual void addOnReceiveDtmfToneChange(global::valmebex.mitavik.IAction1 value)
            {
                if (value != null)
                {
                    if (_onReceiveDtmfToneChange == null)
                    {
                        _onReceiveDtmfToneChange = new valmebex.mitavik.AudioStream.ReceiveDtmfToneChangeDispatcher(this);
                    }
                    __onReceiveDtmfToneChange.add((object)value);
                }
            }

            /// <summary>
            /// Same pattern for sender tone subscribers.
            /// </summary>
            public virtual void addOnSendDtmfTone(global::valmebex.mitavik.IAction1 value)
            {
                if (value != null)
                {
                    if (_onSendDtmfTone == null)
                    {
                        _onSendDtmfTone = new valmebex.mitavik.AudioStream.SendDtmfToneDispatcher(this);
                    }
                    __onSendDtmfTone.add((object)value);
                }
            }

            /// <summary>
            /// Same pattern for sender tone-change subscribers.
            /// </summary>
            public virtual void addOnSendDtmfToneChange(global::valmebex.mitavik.IAction1 value)
            {
                if (value != null)
                {
                    if (_onSendDtmfToneChange == null)
                    {
                        _onSendDtmfToneChange = new valmebex.mitavik.AudioStream.SendDtmfToneChangeDispatcher(this);
                    }
                    __onSendDtmfToneChange.add((object)value);
                }
            }

            /// <summary>
            /// Local track only; a null track throws because both arrays end up null.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.AudioTrack localTrack)
                : this(localTrack, (global::valmebex.mitavik.AudioTrack)null)
            {
            }

            /// <summary>
            /// Wraps each non-null endpoint in a one-element array; if both are null, the stream
            /// throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioOutput input, global::valmebex.mitavik.IAudioInput output)
                : this((input != null ? new valmebex.mitavik.IAudioOutput[1]
                {
                    input
                } : null), 
                    (output != null ? new valmebex.mitavik.IAudioInput[1]
                    {
                        output
                    } : null))
            {
            }

            /// <summary>
            /// Local media only; null media throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.LocalMedia localMedia)
                : this(localMedia, (global::valmebex.mitavik.RemoteMedia)null)
            {
            }

            /// <summary>
            /// Remote media only; null media throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.RemoteMedia remoteMedia)
                : this((global::valmebex.mitavik.LocalMedia)null, remoteMedia)
            {
            }

            /// <summary>
            /// Single input; a null input throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioOutput input)
                : this((input != null ? new valmebex.mitavik.IAudioOutput[1]
                {
                    input
                } : null))
            {
            }

            /// <summary>
            /// Passes an empty input array, not null, so this constructor builds a stream with no
            /// endpoints without throwing, and initializeDtmf finds nothing to set up.
            /// </summary>
            public AudioStream()
                : this(new global::valmebex.mitavik.IAudioOutput[0])
            {
            }

            /// <summary>
            /// Single output; a null output throws.
            /// </summary>
            public AudioStream(global::valmebex.mitavik.IAudioInput output)
                : this((output != null ? new valmebex.mitavik.IAudioInput[1]
                {
                    output
                } : null))
            {
            }

            /// <summary>
            /// Runs the base close first. Then, for each receiver and each sender, it calls
            /// destroy, removes its handlers and clears the map. Afterwards every sender lookup
            /// returns null, so insertDtmfTones returns false and no frame raises a tone. Last, the
            /// frame hook is removed using a handler with the same id as the one that was added.
            /// </summary>
            internal override void close()
            {
                base.close();
                global::java.util.HashMap receivers = __dtmfReceivers;
                // Both maps are null-checked before use.
                if ((object)receivers != null)
                {
                    global::java.util.Iterator receiverIterator = global::valmebex.mitavik.HashMapExtensions.getValues(receivers).iterator();
                    while (receiverIterator.hasNext())
                    {
                        global::valmebex.mitavik.dtmf.Receiver receiver = (global::valmebex.mitavik.dtmf.Receiver)receiverIterator.next();
                        receiver.destroy();
                        receiver.removeOnTone(new valmebex.mitavik.AudioStream.CloseReceiverToneHandler(this));
                        receiver.removeOnToneChange(new valmebex.mitavik.AudioStream.CloseReceiverToneChangeHandler(this));
                    }
                    receivers.clear();
                }
                global::java.util.HashMap senders = __dtmfSenders;
                if ((object)senders != null)
                {
                    global::java.util.Iterator senderIterator = global::valmebex.mitavik.HashMapExtensions.getValues(senders).iterator();
                    while (senderIterator.hasNext())
                    {
                        global::valmebex.mitavik.dtmf.Sender sender = (global::valmebex.mitavik.dtmf.Sender)senderIterator.next();
                        sender.destroy();
                        sender.removeOnTone(new valmebex.mitavik.AudioStream.CloseSenderToneHandler(this));
                        sender.removeOnToneChange(new valmebex.mitavik.AudioStream.CloseSenderToneChangeHandler(this));
                    }
                    senders.clear();
                }
                base.removeOnProcessFrame(new valmebex.mitavik.AudioStream.CloseProcessFrameHandler(this));
            }

            /// <summary>
            /// Gives the same result as getOutputConfig.
            /// </summary>
            public virtual global::valmebex.mitavik.AudioConfig getConfig()
            {
                return getOutputConfig();
            }

            public virtual double getGain()
            {
                return __gain;
            }

            /// <summary>
            /// Returns the config of the base input format, or null when there is none.
            /// </summary>
            public virtual global::valmebex.mitavik.AudioConfig getInputConfig()
            {
                global::valmebex.mitavik.AudioFormat format = (global::valmebex.mitavik.AudioFormat)base.getInputFormat();
                if ((object)format != null)
                {
                    return format.getConfig();
                }
                return null;
            }

            public virtual double getVolume()
            {
                return __volume;
            }

            /// <summary>
            /// Gives the same result as insertDtmfTones with a one-element array.
            /// </summary>
            public virtual bool insertDtmfTone(global::valmebex.mitavik.dtmf.Tone dtmfTone)
            {
                return insertDtmfTones(new global::valmebex.mitavik.dtmf.Tone[1]
                {
                    dtmfTone
                });
            }

            /// <summary>
            /// Defers entirely to the base and adds no audio-specific handling.
            /// </summary>
            protected internal override void processBandwidthAdapatationPolicyChange(
                global::valmebex.mitavik.BandwidthAdaptationPolicy policy)
            {
                base.processBandwidthAdapatationPolicyChange(policy);
            }

            /// <summary>
            /// If the value is a delegate with an id, the registered delegate with that id is
            /// removed instead, so a freshly built delegate can remove an earlier one. Removing a
            /// value that is not registered changes nothing, but if the list is then empty the
            /// dispatcher is still reset to null.
            /// </summary>
            public virtual void removeOnReceiveDtmfTone(global::valmebex.mitavik.IAction1 value)
            {
                if (value is global::valmebex.mitavik.IActionDelegate1)
                {
                    global::valmebex.mitavik.IAction1 existing = global::valmebex.mitavik.Global.findIActionDelegate1WithId(
                        __onReceiveDtmfTone, ((global::valmebex.mitavik.IActionDelegate1)value).getId());
                    if (existing != null)
                    {
                        value = existing;
                    }
                }
                __onReceiveDtmfTone.remove((object)value);
                if (__onReceiveDtmfTone.size() == 0)
                {
                    _onReceiveDtmfTone = null;
                }
            }

            /// <summary>
            /// Same id matching and dispatcher reset for receiver tone-change subscribers.
            /// </summary>
            public virtual void removeOnReceiveDtmfToneChange(global::valmebex.mitavik.IAction1 value)
            {
                if (value is global::valmebex.mitavik.IActionDelegate1)
                {
                    global::valmebex.mitavik.IAction1 existing = global::valmebex.mitavik.Global.findIActionDelegate1WithId(
                        __onReceiveDtmfToneChange, 
                        ((global::valmebex.mitavik.IActionDelegate1)value).getId());
                    if (existing != null)
                    {
                        value = existing;
                    }
                }
                __onReceiveDtmfToneChange.remove((object)value);
                if (__onReceiveDtmfToneChange.size() == 0)
                {
                    _onReceiveDtmfToneChange = null;
                }
            }

            /// <summary>
            /// Same id matching and dispatcher reset for sender tone subscribers.
            /// </summary>
            public virtual void removeOnSendDtmfTone(global::valmebex.mitavik.IAction1 value)
            {
                if (value is global::valmebex.mitavik.IActionDelegate1)
                {
                    global::valmebex.mitavik.IAction1 existing = global::valmebex.mitavik.Global.findIActionDelegate1WithId(
                        __onSendDtmfTone, ((global::valmebex.mitavik.IActionDelegate1)value).getId());
                    if (existing != null)
                    {
                        value = existing;
                    }
                }
                __onSendDtmfTone.remove((object)value);
                if (__onSendDtmfTone.size() == 0)
                {
                    _onSendDtmfTone = null;
                }
            }

            /// <summary>
            /// Same id matching and dispatcher reset for sender tone-change subscribers.
            /// </summary>
            public virtual void removeOnSendDtmfToneChange(global::valmebex.mitavik.IAction1 value)
            {
                if (value is global::valmebex.mitavik.IActionDelegate1)
                {
                    global::valmebex.mitavik.IAction1 existing = global::valmebex.mitavik.Global.findIActionDelegate1WithId(
                        __onSendDtmfToneChange, 
                        ((global::valmebex.mitavik.IActionDelegate1)value).getId());
                    if (existing != null)
                    {
                        value = existing;
                    }
                }
                __onSendDtmfToneChange.remove((object)value);
                if (__onSendDtmfToneChange.size() == 0)
                {
                    _onSendDtmfToneChange = null;
                }
            }

            /// <summary>
            /// Negative values become 0 and there is no upper bound: setGain(-2) stores 0, and
            /// setGain(3) stores 3.
            /// </summary>
            public virtual void setGain(double value)
            {
                __gain = global::valmebex.mitavik.MathAssistant.max(value, 0.0);
            }

            /// <summary>
            /// Clamped to the range 0 to 1: 1.5 stores 1.0, -0.2 stores 0.0, and 0.4 is kept as is.
            /// </summary>
            public virtual void setVolume(double value)
            {
                __volume =
                    global::valmebex.mitavik.MathAssistant.min(
                        global::valmebex.mitavik.MathAssistant.max(value, 0.0), 1.0);
            }

            /// <summary>
            /// Base override that returns the result of formatArrayFromList, so the base receives
            /// an array typed as AudioFormat.
            /// </summary>
            protected internal override global::valmebex.mitavik.MediaFormat[] __nf8eb04d6576b891f6f065e0a(
                global::java.util.ArrayList al)
            {
                return formatArrayFromList(al);
            }

            /// <summary>
            /// Casts the base-typed input to IAudioInput before calling the audio factory; an
            /// object of any other type throws on the cast.
            /// </summary>
            protected internal override global::valmebex.mitavik.GardaRaOutputCollection createOutputCollection(
                global::valmebex.mitavik.GardaRaInput imi)
            {
                return createOutputCollection((global::valmebex.mitavik.IAudioInput)imi);
            }

            /// <summary>
            /// Base override that returns createMediaFormatCollection.
            /// </summary>
            protected internal override global::valmebex.mitavik.MediaFormatCollection
                __n318b804f25158419b18893a2()
            {
                return createMediaFormatCollection();
            }

            /// <summary>
            /// Casts to IAudioOutput and then calls the audio factory.
            /// </summary>
            protected internal override global::valmebex.mitavik.GardaRaInputCollection createInputCollection(
                global::valmebex.mitavik.GardaRaOutput imo)
            {
                return createInputCollection((global::valmebex.mitavik.IAudioOutput)imo);
            }

            /// <summary>
            /// Base override that forwards to createFormat, so it can return null when the
            /// parameters cannot be parsed.
            /// </summary>
            protected internal override global::valmebex.mitavik.MediaFormat __ndb79e59e62ce83a54b699d0b(
                string str1, int i1, string str2, int i2)
            {
                return createFormat(str1, i1, str2, i2);
            }

            /// <summary>
            /// Base override that forwards the map attribute to createFormat.
            /// </summary>
            protected internal override global::valmebex.mitavik.MediaFormat __ndb79e59e62ce83a54b699d0b(
                global::valmebex.mitavik.sdp.rtp.MapAttribute ma)
            {
                return createFormat(ma);
            }

            /// <summary>
            /// Explicit IInput and IOutput members that forward to base members.
            /// </summary>
            global::valmebex.mitavik.IOutput global::valmebex.mitavik.IInput.getInput()
            {
                return __nb274dcb1763029dfbf7e1a38();
            }

            global::valmebex.mitavik.IOutput[] global::valmebex.mitavik.IInput.getInputs()
            {
                return __nead46afcf2207424a718964d();
            }

            global::valmebex.mitavik.IInput global::valmebex.mitavik.IOutput.getOutput()
            {
                return __nee07185859e25bb90ec94c7f();
            }

            global::valmebex.mitavik.IInput[] global::valmebex.mitavik.IOutput.getOutputs()
            {
                return __n9eb9a8aa9991e2dd4872d08a();
            }

            /// <summary>
            /// Instance stored in _onReceiveDtmfTone; invoking it calls every action in
            /// __onReceiveDtmfTone in the order they were added.
            /// </summary>
            internal class ReceiveDtmfToneDispatcher : global::java.lang.Object, global::valmebex.mitavik.IAction1
            {
                /// <summary>
                /// The owning stream, whose subscriber list is read each time invoke runs.
                /// </summary>
                private readonly global::valmebex.mitavik.AudioStream stream;

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone p0)
                {
                    // Iterates over a copy of the list, so an action that adds or removes
                    // subscribers during the call does not change this walk, and such changes
                    // apply from the next tone. If an action throws, the remaining actions are not
                    // called.
                    global::java.util.Iterator iterator = new global::java.util.ArrayList(
                    (global::java.util.Collection)stream.__onReceiveDtmfTone).iterator();
                    while (iterator.hasNext())
                    {
                        global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1)iterator.next();
                        action.invoke(p0);
                    }
                }

                internal ReceiveDtmfToneDispatcher(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                /// <summary>
                /// Untyped entry point that casts its argument to Tone, so any other argument type
                /// throws.
                /// </summary>
                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Frame handler passed to the base removeOnProcessFrame in initializeDtmf. It behaves
            /// like InitProcessFrameAddHandler and reports the same id.
            /// </summary>
            internal class InitProcessFrameRemoveHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitProcessFrameRemoveHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.AudioFrame frame)
                {
                    stream.audioStream_OnProcessFrame(frame);
                }

                public virtual string getId()
                {
                    // Fixed id shared with InitProcessFrameAddHandler and
                    // CloseProcessFrameHandler.
                    return "fm.mitavik.AudioStream.audioStream_OnProcessFrame";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.AudioFrame)obj);
                }
            }

            /// <summary>
            /// The handler added to the base frame event; each processed frame goes to
            /// audioStream_OnProcessFrame.
            /// </summary>
            internal class InitProcessFrameAddHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitProcessFrameAddHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.AudioFrame frame)
                {
                    stream.audioStream_OnProcessFrame(frame);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.audioStream_OnProcessFrame";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.AudioFrame)obj);
                }
            }

            /// <summary>
            /// Receiver tone handler used in the remove step of initializeDtmfReceiver; it has the
            /// same id as InitReceiverToneAddHandler and CloseReceiverToneHandler.
            /// </summary>
            internal class InitReceiverToneRemoveHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitReceiverToneRemoveHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Receiver tone handler registered on each new receiver; it forwards tones to
            /// dtmfReceiver_OnTone.
            /// </summary>
            internal class InitReceiverToneAddHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitReceiverToneAddHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Receiver tone-change handler for the remove step; it has the same id as the add and
            /// close handlers for that event.
            /// </summary>
            internal class InitReceiverToneChangeRemoveHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitReceiverToneChangeRemoveHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Receiver tone-change handler registered on each new receiver; it forwards to
            /// dtmfReceiver_OnToneChange.
            /// </summary>
            internal class InitReceiverToneChangeAddHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitReceiverToneChangeAddHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Sender tone handler for the remove step in initializeDtmfSender; it has the same id
            /// as InitSenderToneAddHandler and CloseSenderToneHandler.
            /// </summary>
            internal class InitSenderToneRemoveHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitSenderToneRemoveHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Sender tone-change handler for the remove step; it has the same id as its add and
            /// close counterparts.
            /// </summary>
            internal class InitSenderToneChangeRemoveHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitSenderToneChangeRemoveHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Sender tone handler registered on each new sender; it forwards tones to
            /// dtmfSender_OnTone.
            /// </summary>
            internal class InitSenderToneAddHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitSenderToneAddHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Sender tone-change handler registered on each new sender; it forwards to
            /// dtmfSender_OnToneChange.
            /// </summary>
            internal class InitSenderToneChangeAddHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal InitSenderToneChangeAddHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Instance stored in _onReceiveDtmfToneChange; it calls every action in
            /// __onReceiveDtmfToneChange.
            /// </summary>
            internal class ReceiveDtmfToneChangeDispatcher : global::java.lang.Object, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal ReceiveDtmfToneChangeDispatcher(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone p0)
                {
                    // Walks a copy of the list, so subscriber changes made during the call take
                    // effect from the next event.
                    global::java.util.Iterator iterator = new global::java.util.ArrayList(
                    (global::java.util.Collection)stream.__onReceiveDtmfToneChange).iterator();
                    while (iterator.hasNext())
                    {
                        global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1)iterator.next();
                        action.invoke(p0);
                    }
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Instance stored in _onSendDtmfTone; it calls every action in __onSendDtmfTone.
            /// </summary>
            internal class SendDtmfToneDispatcher : global::java.lang.Object, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal SendDtmfToneDispatcher(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone p0)
                {
                    // Walks a copy of the list for the same reason as the other dispatchers.
                    global::java.util.Iterator iterator = new global::java.util.ArrayList(
                    (global::java.util.Collection)stream.__onSendDtmfTone).iterator();
                    while (iterator.hasNext())
                    {
                        global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1)iterator.next();
                        action.invoke(p0);
                    }
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Instance stored in _onSendDtmfToneChange; it calls every action in
            /// __onSendDtmfToneChange.
            /// </summary>
            internal class SendDtmfToneChangeDispatcher : global::java.lang.Object, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal SendDtmfToneChangeDispatcher(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone p0)
                {
                    // Walks a copy, so an action that removes itself does not affect the current
                    // pass.
                    global::java.util.Iterator iterator = new global::java.util.ArrayList(
                    (global::java.util.Collection)stream.__onSendDtmfToneChange).iterator();
                    while (iterator.hasNext())
                    {
                        global::valmebex.mitavik.IAction1 action = (global::valmebex.mitavik.IAction1)iterator.next();
                        action.invoke(p0);
                    }
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Used by close to remove each receiver's tone handler; it carries the id of the
            /// handler added at initialization.
            /// </summary>
            internal class CloseReceiverToneHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal CloseReceiverToneHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Used by close to remove each receiver's tone-change handler, matched by the same id.
            /// </summary>
            internal class CloseReceiverToneChangeHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal CloseReceiverToneChangeHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfReceiver_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfReceiver_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Used by close to remove each sender's tone handler.
            /// </summary>
            internal class CloseSenderToneHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal CloseSenderToneHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnTone(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnTone";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Used by close to remove each sender's tone-change handler.
            /// </summary>
            internal class CloseSenderToneChangeHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal CloseSenderToneChangeHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.dtmf.Tone tone)
                {
                    stream.dtmfSender_OnToneChange(tone);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.dtmfSender_OnToneChange";
                }

                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.dtmf.Tone)obj);
                }
            }

            /// <summary>
            /// Used by close to remove the frame handler added in initializeDtmf; it reports the
            /// same id.
            /// </summary>
            internal class CloseProcessFrameHandler : global::java.lang.Object, global::valmebex.mitavik.IActionDelegate1, global::valmebex.mitavik.IAction1
            {
                private readonly global::valmebex.mitavik.AudioStream stream;

                internal CloseProcessFrameHandler(valmebex.mitavik.AudioStream stream)
                    : base()
                {
                    this.stream = stream;
                }

                public virtual void invoke(global::valmebex.mitavik.AudioFrame frame)
                {
                    stream.audioStream_OnProcessFrame(frame);
                }

                public virtual string getId()
                {
                    return "fm.mitavik.AudioStream.audioStream_OnProcessFrame";
                }

                /// <summary>
                /// Casts its argument to AudioFrame, so any other argument type throws.
                /// </summary>
                public virtual void invoke(object obj)
                {
                    invoke((global::valmebex.mitavik.AudioFrame)obj);
                }
            }
        }
}
