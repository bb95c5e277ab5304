/*
 * Handles the negotiation-time state of a media stream. It builds and updates an RTP header
 * extension registry from the absolute-send-time policy, the directions and the SDP extmap
 * attributes. It checks SDP rtpmap and ssrc attributes against the payload-type and format
 * registries, and it records negotiated formats into the RTP parameters. It also rewrites outbound
 * PLI and FIR control frames to suit what the remote side supports. getRtpHeaderExtensionRegistry
 * creates the header extension registry lazily, and updateRtpHeaderExtensionRegistry later
 * populates it. getPreferredFormat reads the formats stored by setNegotiatedFormats, and
 * setInputFormat uses it for receiving directions.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using valmebex;
using valmebex.mitavik;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.rtp;
using java.io;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        /// <summary>
        /// Builds a new registry holding at most the absolute-send-time extension. Both flags stay
        /// off unless the policy is Negotiated. Inbound then needs the extension's local direction
        /// to allow receiving (ReceiveOnly, SendReceive or Unset) and the stream not to be
        /// SendOnly. Outbound needs it to allow sending and the stream not to be ReceiveOnly.
        /// Example: extension direction Unset and stream SendOnly give inbound 0 and outbound 1.
        /// </summary>
        [LineNumberTable(new byte[] {159, 34, 66, 103, 99, 99, 118, 127, 29, 127, 47, 155, 107, 111, 147})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RtpHeaderExtensionRegistry createRtpHeaderRegistry()
        {
            RtpHeaderExtensionRegistry result = new RtpHeaderExtensionRegistry();

            // Ints used as booleans, where 0 means off, so any policy other than Negotiated leaves
            // both flags off.
            var isSenderTimeInboundEnabled = 0;
            var isSenderTimeOutboundEnabled = 0;
            if (Global.equals(this.getAbsoluteSenderTimePolicy(), MediaHeaderExtensionPolicy.Negotiated))
            {
                var isRegisteredEnabled = Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendOnly) ||
                                          Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive) ||
                                          Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset)
                                              ? 1
                                              : 0;
                isSenderTimeInboundEnabled = (Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.ReceiveOnly) ||
                                              Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive) ||
                                              Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset)) &&
                                             !Global.equals(this.getLocalDirection(), StreamDirection.SendOnly)
                                                 ? 1
                                                 : 0;
                isSenderTimeOutboundEnabled =
                    isRegisteredEnabled != 0 && !Global.equals(this.getLocalDirection(), StreamDirection.ReceiveOnly) ? 1 : 0;
            }

            var sendRecvDirection =
                this.convertToHeaderExtensionDirection(isSenderTimeInboundEnabled != 0, isSenderTimeOutboundEnabled != 0);
            // When the combined direction is Inactive, nothing is registered and the returned
            // registry is empty.
            if (!Global.equals(sendRecvDirection, StreamDirection.Inactive))
                result.register(RtpHeaderExtensionType.AbsSendTime, sendRecvDirection,
                    "http://www.webrtc.org/experiments/rtp-hdrext/abs-send-time");

            return result;
        }

        /// <summary>
        /// Returns whatever __inputs currently holds, cast to the output-side interface; a held
        /// value of another type makes the cast throw.
        /// </summary>
        [LineNumberTable(909)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()TTIOutput;")]
        public virtual GardaRaOutput getInput()
        {
            return (GardaRaOutput) this.__inputs.getValue();
        }

        /// <summary>
        /// Same pattern as getInput, reading __outputs and casting to the input-side interface.
        /// </summary>
        [LineNumberTable(1120)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("()TTIInput;")]
        public virtual GardaRaInput getOutput()
        {
            return (GardaRaInput) this.__outputs.getValue();
        }

        [LineNumberTable(new byte[] {157, 8, 162, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setBandwidthAdaptationPolicy(BandwidthAdaptationPolicy value)
        {
            // The change handler runs before the field is assigned, so during
            // processBandwidthAdapatationPolicyChange the field still holds the previous policy.
            this.processBandwidthAdapatationPolicyChange(value);
            this.__bandwidthAdaptationPolicy = value;
        }

        [LineNumberTable(new byte[] {156, 237, 65, 67, 104})]
        internal virtual void setMultiplexingSupported(bool value)
        {
            this._multiplexingSupported = value;
        }

        [LineNumberTable(new byte[] {156, 248, 66, 104})]
        private void setJitterConfig(JitterConfig value)
        {
            this._jitterConfig = value;
        }

        [Signature("(Lfm/mitavik/RtpParameters<TTFormat;TTFormatCollection;>;)V")]
        [LineNumberTable(new byte[] {156, 193, 162, 104})]
        private void setRtpParameters(RtpParameters value)
        {
            this._rtpParameters = value;
        }

        /// <summary>
        /// Created on first access only; later calls return the same instance, so changes made
        /// through update, populate or clear stay on it.
        /// </summary>
        [LineNumberTable(new byte[] {158, 62, 162, 105, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual RtpHeaderExtensionRegistry getRtpHeaderExtensionRegistry()
        {
            if (this.__rtpHeaderExtensionRegistry == null)
                this.__rtpHeaderExtensionRegistry = this.createRtpHeaderRegistry();
            return this.__rtpHeaderExtensionRegistry;
        }

        /// <summary>
        /// Linear scan of __payloadTypeRegistry that returns the first format whose registered
        /// payload type equals the argument, or null when none matches. Example: registered types
        /// 96 and 111 with an argument of 97 give null.
        /// </summary>
        [Signature("(I)TTFormat;")]
        [LineNumberTable(new byte[] {158, 77, 66, 127, 2, 106, 131, 99})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MediaFormat getRegisteredFormat(int payloadType)
        {
            var enumerator = this.__payloadTypeRegistry.iterator();
            while (enumerator.hasNext())
            {
                var mediaFormat = (MediaFormat) enumerator.next();
                if (mediaFormat.getRegisteredPayloadType() == payloadType)
                    return mediaFormat;
            }

            return (MediaFormat) null;
        }

        [LineNumberTable(new byte[]
        {
            157, 121, 98, 104, 132, 223, 0, 3, 98, 183
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseBandwidthAdaptationPolicyChange()
        {
            // The callback is copied to a local so that the null check and the invoke use the same
            // reference.
            var changeCallback = this._onBandwidthAdaptationPolicyChange;
            if (changeCallback == null)
                return;
            try
            {
                changeCallback.invoke((object) this);
            }
            catch (System.Exception ex)
            {
                // Exceptions that map to a java.lang.Exception are logged with the stream id and
                // swallowed; when the mapping yields null, the original exception is rethrown
                // unchanged.
                java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (exception == null)
                    throw;
                Log.error(StringExtensions.format("Exception occurred while raising bandwidth adaptation policy change to the application code for media stream {0}.", (object) this.getId()), exception);
            }
        }

        /// <summary>
        /// Accepts a rtpmap format when a registered format with the same payload type is
        /// equivalent to it. Otherwise it searches the local format registry for an equivalent
        /// format. A null format returns false.
        /// </summary>
        [Signature("(TTFormat;Z)Z")]
        [LineNumberTable(new byte[]
        {
            156, 156, 65, 67, 103, 104, 105, 118, 111, 131, 110, 100, 131, 100, 143, 174, 131
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateMapAttribute(MediaFormat mapAttributeFormat, bool isLocalDescription)
        {
            if (mapAttributeFormat != null)
            {
                var payloadType = mapAttributeFormat.getRegisteredPayloadType();
                var registeredFormat = this.getRegisteredFormat(payloadType);
                if (registeredFormat == null || !registeredFormat.isEquivalent(mapAttributeFormat) ||
                    registeredFormat.getRegisteredPayloadType() != payloadType)
                {
                    // An empty local format registry imposes no restriction, so any mapping is
                    // accepted without touching either registry.
                    if (this.__localFormatRegistry.getCount() <= 0)
                        return true;
                    // With no equivalent local format the mapping is rejected.
                    registeredFormat = this.__localFormatRegistry.getEquivalent(mapAttributeFormat);
                    if (registeredFormat == null)
                        return false;
                    // For a local description, the local format takes the attribute's payload
                    // type. Example: a format registered as 96 mapped to 100 becomes 100. For a
                    // remote description, the matching local format is added to the remote
                    // registry instead.
                    if (isLocalDescription)
                        registeredFormat.setRegisteredPayloadType(mapAttributeFormat.getRegisteredPayloadType());
                    else
                        this.__remoteFormatRegistry.add(registeredFormat);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Local descriptions fill a missing cname from the RTP parameters and reject a cname that
        /// differs from them. Every local ssrc attribute, whatever its name, adds its SSRC as a
        /// local source. Remote descriptions add a source only for cname attributes. The result is
        /// false only on a cname mismatch.
        /// </summary>
        [LineNumberTable(new byte[] {156, 151, 161, 67, 103, 115, 105, 148, 121, 112, 195, 148, 115, 178})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateSsrcAttribute(SsrcAttribute attribute, bool isLocalDescription)
        {
            if (isLocalDescription)
            {
                if (Global.equals(attribute.getName(), SsrcAttributeName.getCName()))
                {
                    if (attribute.getValue() == null)
                        attribute.setValue(this.getRtpParameters().getCanonicalName());
                    else if (!Global.equals(attribute.getValue(), this.getRtpParameters().getCanonicalName()))
                    {
                        MediaStream.__log.error("Canonical name of a stream must match RTP parameters.");
                        return false;
                    }
                }

                this.getRtpParameters().addLocalSynchronizationSource(attribute.getSynchronizationSource());
            }
            else if (Global.equals(attribute.getName(), SsrcAttributeName.getCName()))
                this.getRtpParameters().addRemoteSynchronizationSource(attribute.getSynchronizationSource());

            return true;
        }

        [LineNumberTable(new byte[] {156, 199, 98, 104})]
        private void setRemoteDescriptionMediaId(string value)
        {
            this._remoteDescriptionMediaId = value;
        }

        [LineNumberTable(new byte[] {156, 198, 98, 104})]
        private void setRemoteDescriptionTrackId(string value)
        {
            this._remoteDescriptionTrackId = value;
        }

        [LineNumberTable(958)]
        public virtual string getLocalDescriptionMediaId()
        {
            return this._localDescriptionMediaId;
        }

        [LineNumberTable(978)]
        public virtual LocalMedia getLocalMedia()
        {
            return (LocalMedia) this._localMedia;
        }

        [LineNumberTable(new byte[] {156, 246, 162, 104})]
        public virtual void setLocalDescriptionMediaId(string value)
        {
            this._localDescriptionMediaId = value;
        }

        [LineNumberTable(969)]
        public virtual string getLocalDescriptionTrackId()
        {
            return this._localDescriptionTrackId;
        }

        [Signature("()TTTrack;")]
        [LineNumberTable(987)]
        public virtual MediaTrack getLocalTrack()
        {
            return this._localTrack;
        }

        [LineNumberTable(new byte[] {156, 243, 130, 104})]
        public virtual void setLocalDescriptionTrackId(string value)
        {
            this._localDescriptionTrackId = value;
        }

        [LineNumberTable(1093)]
        public virtual bool getNackPliEnabled()
        {
            return this.__nackPliEnabled;
        }

        [LineNumberTable(1084)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getNackEnabled()
        {
            // No separate field is kept; the value is the inverse of the NACK config's
            // disable-buffering flag, which setNackEnabled writes.
            return !this.getNackConfig().getDisableBuffering();
        }

        [LineNumberTable(836)]
        public virtual bool getCcmFirEnabled()
        {
            return this.__ccmFirEnabled;
        }

        [LineNumberTable(1271)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getRedFecEnabled()
        {
            // Derived from the RED FEC config's disabled flag, which setRedFecEnabled writes.
            return !this.getRedFecConfig().getDisabled();
        }

        [LineNumberTable(1298)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getRembEnabled()
        {
            // Both conditions are needed. Example: policy enabled but no REMB payload types
            // supported by the remote gives false.
            return Global.equals((object) this.__rembPolicy, (object) RembPolicy.enabled) &&
                   this.__remoteSupportedRembPayloadTypes.size() > 0;
        }

        [LineNumberTable(new byte[] {156, 233, 97, 67, 117})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setNackEnabled(bool value)
        {
            this.getNackConfig().setDisableBuffering(!value);
        }

        [LineNumberTable(new byte[] {156, 206, 129, 67, 118, 150, 117})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setRedFecEnabled(bool value)
        {
            // Enabling on an audio stream throws before the config is touched; disabling is
            // allowed for any stream type.
            if (Global.equals(this.getType(), StreamType.Audio) && value)
            {
                java.lang.Exception exception = new java.lang.Exception("RED FEC is not supported for Audio streams.");
                throw new RuntimeException(exception);
            }

            this.getRedFecConfig().setDisabled(!value);
        }

        [LineNumberTable(new byte[] {156, 232, 97, 67, 104})]
        private void setNackPliEnabled(bool value)
        {
            this.__nackPliEnabled = value;
        }

        [LineNumberTable(new byte[] {157, 6, 65, 67, 104})]
        private void setCcmFirEnabled(bool value)
        {
            this.__ccmFirEnabled = value;
        }

        /// <summary>
        /// Parses the payload types listed in the media line's format description and returns early
        /// when the description is empty or parses to null. A payload type is recorded only when it
        /// has a registered format and that format has an equivalent in the local/remote union.
        /// Example: with "96 97" and no union match for 97, only 96 is recorded.
        /// </summary>
        [LineNumberTable(new byte[] {156, 222, 162, 109, 108, 104, 103, 104, 121, 107, 101, 107, 101, 122, 155, 244, 56, 236, 78})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setNegotiatedFormats(MediaDescription mediaDescription)
        {
            var formatDescription = mediaDescription.getMedia().getFormatDescription();
            if (StringExtensions.isNullOrEmpty(formatDescription))
                return;
            var payloadTypes = valmebex.mitavik.sdp.rtp.Media.getPayloadTypes(formatDescription);
            if (payloadTypes == null)
                return;
            var formatsUnion = this.obtainLocalRemoteFormatsUnion();
            foreach (var payloadType in payloadTypes)
            {
                var registeredFormat = this.getRegisteredFormat(payloadType);
                if (registeredFormat == null)
                    continue;
                var equivalentFormat = formatsUnion.getEquivalent(registeredFormat);
                if (equivalentFormat == null)
                    continue;
                // The payload-type mapping is added only when the key is absent, so an existing
                // entry is kept. The negotiated-formats list is appended on every match, in
                // media-line order.
                if (!this.getRtpParameters().getPayloadTypeRegistry().containsKey((object) Integer.valueOf(payloadType)))
                    HashMapExtensions.add(this.getRtpParameters().getPayloadTypeRegistry(), Integer.valueOf(payloadType), equivalentFormat);
                this.getRtpParameters().getNegotiatedFormats().add(equivalentFormat);
            }
        }

        [Signature("()TTFormat;")]
        [LineNumberTable(new byte[] {158, 92, 98, 119, 113, 106, 4, 231, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual MediaFormat getPreferredFormat()
        {
            // Returns the first negotiated format not flagged as injected, so media-line order
            // decides preference; the result is null when the list is empty or every entry is
            // injected.
            foreach (var mediaFormat in (MediaFormat[]) this.getRtpParameters().getNegotiatedFormats().getValues())
            {
                if (!mediaFormat.getIsInjected())
                    return mediaFormat;
            }

            return (MediaFormat) null;
        }

        [Signature("(TTFormat;)V")]
        [LineNumberTable(new byte[] {156, 215, 130, 104})]
        protected internal virtual void setOutputFormat(MediaFormat value)
        {
            this._outputFormat = value;
        }

        [LineNumberTable(1425)]
        public virtual SynchronizeContext getSynchronizeContext()
        {
            return this._synchronizeContext;
        }

        [LineNumberTable(new byte[] {156, 175, 66, 104})]
        public virtual void setSynchronizeContext(SynchronizeContext value)
        {
            this._synchronizeContext = value;
        }

        /// <summary>
        /// Builds a new array of frames for sending. A PLI the remote cannot take becomes a FIR
        /// when the remote supports CCM FIR, and is otherwise dropped with a debug message giving
        /// the reason. A FIR the remote cannot take becomes a PLI in the same way. All other frames
        /// pass through unchanged, in order.
        /// </summary>
        [LineNumberTable(new byte[] {158, 224, 66, 103, 116, 114, 105, 157, 115, 149, 213, 114, 105, 143, 115, 146, 210, 234, 41, 234, 91})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MediaControlFrame[] filterOutboundControlFrames(MediaControlFrame[] controlFrames)
        {
            var arrayList = new ArrayList();
            foreach (var frame in controlFrames)
            {
                if (!this.__remoteSupportsNackPli && frame is PliControlFrame)
                {
                    if (this.__remoteSupportsCcmFir)
                        arrayList.add((object) new FirControlFrame(new FirEntry(this.getFirSequenceNumber())));
                    else if (Global.equals(this.getNackPliPolicy(), NackPliPolicy.Disabled))
                        MediaStream.__log.debug("Discarding outbound PLI control frame (NACK PLI policy is disabled).");
                    else
                        MediaStream.__log.debug("Discarding outbound PLI control frame (no support on remote).");
                }
                else if (!this.__remoteSupportsCcmFir && frame is FirControlFrame)
                {
                    if (this.__remoteSupportsNackPli)
                        arrayList.add((object) new PliControlFrame());
                    else if (Global.equals(this.getCcmFirPolicy(), CcmFirPolicy.Disabled))
                        MediaStream.__log.debug("Discarding outbound FIR control frame (CCM FIR policy is disabled).");
                    else
                        MediaStream.__log.debug("Discarding outbound FIR control frame (no support on remote).");
                }
                else
                    arrayList.add((object) frame);
            }

            // The zero-length typed array makes toArray return a MediaControlFrame array; the
            // result is empty when every frame was dropped.
            return (MediaControlFrame[]) arrayList.toArray((object[]) new MediaControlFrame[0]);
        }

        [LineNumberTable(1240)]
        public virtual ProcessFramePolicy getProcessFramePolicy()
        {
            return this.__processPolicy;
        }

        [LineNumberTable(new byte[] {156, 254, 65, 67, 104})]
        private void setInjectionAllowed(bool value)
        {
            this._injectionAllowed = value;
        }

        [LineNumberTable(new byte[] {156, 252, 66, 115, 138, 115, 143, 115, 143, 202})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setInputFormat()
        {
            // Only ReceiveOnly and SendReceive get the preferred negotiated format; SendOnly and
            // every other direction, such as Inactive or Unset, set the input format to null.
            if (Global.equals(this.getDirection(), StreamDirection.SendOnly))
                this.setInputFormat((MediaFormat) null);
            else if (Global.equals(this.getDirection(), StreamDirection.ReceiveOnly))
                this.setInputFormat(this.getPreferredFormat());
            else if (Global.equals(this.getDirection(), StreamDirection.SendReceive))
                this.setInputFormat(this.getPreferredFormat());
            else
                this.setInputFormat((MediaFormat) null);
        }

        /// <summary>
        /// Updates the header extension registry from one SDP description. It returns false when
        /// neither the session level nor the media description carries extmap attributes, and true
        /// otherwise.
        /// </summary>
        [LineNumberTable(new byte[] {156, 171, 161, 73, 115, 127, 29, 127, 30, 127, 15, 127, 16, 109, 111, 184, 105, 110, 137, 110, 105, 140, 100, 142, 140, 131, 104, 100, 125, 116, 123, 138, 104, 144, 126, 100, 100, 144, 142, 127, 6, 110, 235, 47, 236, 86, 104, 140, 126})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool updateRtpHeaderExtensionRegistry(Message sdpMessage, MediaDescription sdpMediaDescription,
            bool isLocalDescription, bool isOffer, bool isRenegotiation, StreamDirection streamDirection)
        {
            // Runs only for a local offer during renegotiation, recomputing the absolute-send-time
            // direction from the policy, the extension's local direction and the pending local
            // direction.
            if (isRenegotiation && isOffer && isLocalDescription)
            {
                int localDirectionReceives;
                int localDirectionSends;
                int send;
                int receive;
                localDirectionReceives = Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.ReceiveOnly) ||
                       Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive) ||
                       Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset)
                    ? 1
                    : 0;
                localDirectionSends = Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendOnly) ||
                       Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.SendReceive) ||
                       Global.equals(this.getAbsoluteSenderTimeLocalDirection(), StreamDirection.Unset)
                    ? 1
                    : 0;
                // The send flag is computed from the receive-capable check and the pending
                // direction not being SendOnly, and receive is computed the mirrored way; they are
                // passed as (send, receive).
                send = Global.equals(this.getAbsoluteSenderTimePolicy(), MediaHeaderExtensionPolicy.Negotiated) &&
                       localDirectionReceives != 0 && !Global.equals(this.getPendingLocalDirection(), StreamDirection.SendOnly)
                    ? 1
                    : 0;
                receive = Global.equals(this.getAbsoluteSenderTimePolicy(), MediaHeaderExtensionPolicy.Negotiated) &&
                       localDirectionSends != 0 && !Global.equals(this.getPendingLocalDirection(), StreamDirection.ReceiveOnly)
                    ? 1
                    : 0;
                var absSendTimeDirection = this.convertToHeaderExtensionDirection(send != 0, receive != 0);
                // The registry entry is updated unless the converted direction is Unset.
                if (!Global.equals(absSendTimeDirection, StreamDirection.Unset))
                    this.getRtpHeaderExtensionRegistry()
                        .update(RtpHeaderExtensionType.AbsSendTime, absSendTimeDirection,
                            "http://www.webrtc.org/experiments/rtp-hdrext/abs-send-time");
            }

            // Session-level attributes take precedence; media-level ones are read only when the
            // session level has none.
            var extMapAttributes = sdpMessage.getSessionLevelRtpExtMapAttributes();
            if (extMapAttributes == null || extMapAttributes.Length == 0)
                extMapAttributes = sdpMediaDescription.getRtpExtMapAttributes();
            // With no attributes, the registry is cleared and absolute-send-time is marked
            // Inactive for the side being applied.
            if (extMapAttributes == null || extMapAttributes.Length == 0)
            {
                if (this.getRtpHeaderExtensionRegistry() != null)
                    this.getRtpHeaderExtensionRegistry().clear();
                if (isLocalDescription)
                    this.setAbsoluteSenderTimeLocalDirection(StreamDirection.Inactive);
                else
                    this.setAbsoluteSenderTimeRemoteDirection(StreamDirection.Inactive);
                return false;
            }

            var arrayList = new ArrayList();
            var absSendTimeFound = 0;
            foreach (var attribute in extMapAttributes)
            {
                var fromAttribute = RtpHeaderExtensionRegistryElement.getElementFromAttribute((ExtMapAttribute) attribute);
                // Remote elements with no direction inherit the streamDirection argument before
                // any filtering.
                if (!isLocalDescription && fromAttribute != null && Global.equals(fromAttribute.getDirection(), StreamDirection.Unset))
                    fromAttribute.setDirection(streamDirection);
                // A local description keeps every element that parses.
                if (isLocalDescription && fromAttribute != null)
                {
                    arrayList.add(fromAttribute);
                }
                else
                {
                    // For remote abs-send-time elements, the remote direction is recorded first.
                    // The element is then kept with the combined direction from
                    // getAbsoluteSenderTimeDirection unless that is Inactive or Unset. Other
                    // remote extensions are not kept.
                    if (fromAttribute != null && Global.equals(fromAttribute.getType(), RtpHeaderExtensionType.AbsSendTime))
                    {
                        absSendTimeFound = 1;
                        if (isLocalDescription)
                            this.setAbsoluteSenderTimeLocalDirection(fromAttribute.getDirection());
                        else
                            this.setAbsoluteSenderTimeRemoteDirection(fromAttribute.getDirection());
                        {
                            if (!Global.equals(this.getAbsoluteSenderTimeDirection(), StreamDirection.Inactive) &&
                                !Global.equals(this.getAbsoluteSenderTimeDirection(), StreamDirection.Unset))
                            {
                                fromAttribute.setDirection(this.getAbsoluteSenderTimeDirection());
                                arrayList.add(fromAttribute);
                            }
                        }
                    }
                }
            }

            // A remote description without abs-send-time marks the remote direction Inactive.
            if (!isLocalDescription && absSendTimeFound == 0)
                this.setAbsoluteSenderTimeRemoteDirection(StreamDirection.Inactive);
            // The collected elements are handed to the registry. For a remote description with no
            // usable abs-send-time, this list can be empty.
            this.getRtpHeaderExtensionRegistry()
                .populate((RtpHeaderExtensionRegistryElement[]) arrayList
                    .toArray((object[]) new RtpHeaderExtensionRegistryElement[0]));
            return true;
        }
    }
}
