/*
 * Applies one SDP media description, local or remote, to a media stream's state. It settles the
 * stream direction, RTCP multiplexing, payload formats, SSRCs, stream and track ids, remote
 * bandwidth and the RTCP feedback and FEC options, and then chooses input and output formats.
 * Feedback support learned from a remote description is kept in fields. A later local answer uses
 * those fields to strip feedback and FEC entries the peer did not offer, so the remote description
 * must be processed before the local answer for that stripping to reflect the peer. Connected
 * inputs and outputs are handed the same media description through virtual hooks, which do nothing
 * by default. Received frames and control frames are passed on only when the current direction
 * allows it, and a bandwidth-policy handler can be removed by its delegate id.
 */
using System;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.rtp;
using valmebex.mitavik.sdp.rtcp;
using valmebex.mitavik;
using java.util;

namespace valmebex.mitavik
{
    public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream
    {
        /// <summary>
        /// If the base class returns an error, that error is returned unchanged and nothing else is
        /// updated. Otherwise the result is null, unless an invalid local map attribute or an
        /// invalid remote SSRC ends processing early with an Error; steps after that point, such as
        /// choosing formats, are then not applied. When isRenegotiation is true, map attribute
        /// checks, the remote format rebuild, SSRC registration and negotiated formats are skipped.
        /// For local descriptions the description object itself is edited by adding msid lines and
        /// removing attributes.
        /// </summary>
        internal override Error processSdpMediaDescription(valmebex.mitavik.sdp.Message sdpMessage, valmebex.mitavik.sdp.MediaDescription sdpMediaDescription, int index, bool isLocalDescription, bool isOffer, bool isRenegotiation)
        {
            var result = base.processSdpMediaDescription(sdpMessage, sdpMediaDescription, index, isLocalDescription, isOffer, isRenegotiation);
            if (result == null)
            {
                // update direction.
                var sdpDirection = sdpMediaDescription.getStreamDirection();
                // Direction is resolved in three steps: the media-level attribute, then the
                // session-level attribute, then sendrecv. For example, a media section with no
                // direction attribute under a session-level recvonly resolves to ReceiveOnly.
                if (Global.equals(sdpDirection, StreamDirection.Unset))
                {
                    #region RFC 4566
                    // "If a session-level direction attribute has been specified, it is the
                    // default value for those media descriptions that do not have a media-level
                    // attribute."
                    sdpDirection = sdpMessage.getSessionLevelDirection();
                    #endregion
                }
                if (Global.equals(sdpDirection, StreamDirection.Unset))
                {
                    #region RFC 4566
                    // "If not specified, the default is "sendrecv"."
                    sdpDirection = StreamDirection.SendReceive;
                    #endregion
                }

                // process header extensions and rtcp multiplexing.
                updateRtpHeaderExtensionRegistry(sdpMessage, sdpMediaDescription, isLocalDescription, isOffer, isRenegotiation, sdpDirection);
                // Multiplexing counts as offered if either the media section or the session level
                // advertises it.
                bool supportsRtcpMultiplexing = sdpMediaDescription.getSupportsRtcpMultiplexing();
                if (!supportsRtcpMultiplexing)
                {
                    supportsRtcpMultiplexing = sdpMessage.getSessionLevelRtcpMultiplexingSupport();
                }
                // Because the new value is ANDed with the current one, a single description
                // without multiplexing turns it off, and a later description that advertises it
                // cannot turn it back on here.
                setMultiplexingSupported(getMultiplexingSupported() & supportsRtcpMultiplexing);

                // process direction attribute and media description.
                if (isLocalDescription)
                {
                    // The local direction is only updated when it differs from the current
                    // direction. A change made while answering is still applied; it is only logged
                    // as a warning.
                    if (!Global.equals(sdpDirection, getDirection())) {
                        if (!isOffer) {
                            __log.debug("Local Stream direction was modified in outgoing SDP Answer message. This action may cause unintended consequences. Consider using Stream.ChangeDirection() interface instead.");
                        }
                        setLocalDirection(sdpDirection);
                    }

                    // setup bandwidth and payload type if we're initializing,
                    // or constraining for higher rate.
                    var inputs = getInputs();
		            // Each connected input receives the description through its FromOutput hook,
		            // and each output through its FromInput hook; a null array counts as no
		            // elements.
		            for (int i = 0, _len = (inputs == null ? 0 : inputs.Length); i < _len; i++)
                    {
                        var input = inputs[i];
                        input.processSdpMediaDescriptionFromOutput(sdpMediaDescription, isOffer, isLocalDescription);
                    }
                    var outputs = getOutputs();
		            for (int i = 0, _len = (outputs == null ? 0 : outputs.Length); i < _len; i++)
                    {
                        var output = outputs[i];
                        output.processSdpMediaDescriptionFromInput(sdpMediaDescription, isOffer, isLocalDescription);
                    }

                    // process map attributes.
                    if (!isRenegotiation)
                    {
                        // On a first negotiation every rtpmap in a local description must
                        // validate. The first invalid one ends processing with
                        // InvalidLocalMapAttributes, before the SSRC and msid steps run.
                        MapAttribute[] mas = sdpMediaDescription.getRtpMapAttributes();
                        MapAttribute[] masTemp19 = mas;
                        int masTemp19Length = (masTemp19 == null ? 0 : masTemp19.Length);
                        for (int masTemp19Index = 0; masTemp19Index < masTemp19Length; masTemp19Index++)
                        {
                            MapAttribute ma = masTemp19[masTemp19Index];
                            var format = createFormat(ma);
                            if (!validateMapAttribute(format, isLocalDescription))
                            {
                                string message = StringExtensions.format("Invalid local map attribute {0}.", ma.toString());
                                result = new Error(ErrorCode.InvalidLocalMapAttributes, new java.lang.Exception(message));
                                return result;
                            }
                        }
                    }

                    // process ssrc attributes.
                    SsrcAttribute[] ssrcAttributes = sdpMediaDescription.getSsrcAttributes();
                    SsrcAttribute[] ssrcAttributesTemp20 = ssrcAttributes;
                    int ssrcAttributesTemp20Length = (ssrcAttributesTemp20 == null ? 0 : ssrcAttributesTemp20.Length);
                    // Local SSRC attributes are run through validateSsrcAttribute before the msid
                    // lines are generated.
                    for (int ssrcAttributesTemp20Index = 0; ssrcAttributesTemp20Index < ssrcAttributesTemp20Length; ssrcAttributesTemp20Index++)
                    {
                        SsrcAttribute ssrcAttribute = ssrcAttributesTemp20[ssrcAttributesTemp20Index];
                        validateSsrcAttribute(ssrcAttribute, isLocalDescription);
                    }

                    // set MSID, if there is any.
                    if (StringExtensions.isNullOrEmpty(getLocalDescriptionMediaId()))
                    {
						// The media id is set only when it is still empty. It is taken from the
						// local media's id if there is local media, and otherwise from a fixed
						// default string.
						if (getLocalMedia() == null)
						    setLocalDescriptionMediaId("bG9jYWwtbWVkaWE");
						else
							setLocalDescriptionMediaId(getLocalMedia().getId());
                    }
                    if (StringExtensions.isNullOrEmpty(getLocalDescriptionTrackId()))
					{
						// The track id follows the same rule: the local track's id if there is
						// one, otherwise one fixed default string for audio streams and another
						// for any other stream type.
						if (getLocalTrack() == null)
						{
							if (Global.equals(getType(), StreamType.Audio))
								setLocalDescriptionTrackId("YXVkaW8tdHJhY2s");
							else
								setLocalDescriptionTrackId("dmlkZW8tdHJhY2s");
						}
						else
	                        setLocalDescriptionTrackId(getLocalTrack().getId());
					}

                    SsrcAttribute[] ssrcAttributesTemp21 = ssrcAttributes;
                    int ssrcAttributesTemp21Length = (ssrcAttributesTemp21 == null ? 0 : ssrcAttributesTemp21.Length);
                    // For each cname SSRC line, three lines are added for the same SSRC: msid
                    // carrying "mediaId trackId", mslabel carrying the media id, and label
                    // carrying the track id. For example, media id M and track id T produce an
                    // msid value of "M T".
                    for (int ssrcAttributesTemp21Index = 0; ssrcAttributesTemp21Index < ssrcAttributesTemp21Length; ssrcAttributesTemp21Index++)
                    {
                        SsrcAttribute ssrcAttribute = ssrcAttributesTemp21[ssrcAttributesTemp21Index];
                        if (Global.equals(ssrcAttribute.getName(), SsrcAttributeName.getCName()))
                        {
                            sdpMediaDescription.addMediaAttribute(new SsrcAttribute(ssrcAttribute.getSynchronizationSource(), SsrcAttributeName.getMediaStreamId(), StringExtensions.format("{0} {1}", getLocalDescriptionMediaId(), getLocalDescriptionTrackId())));
                            sdpMediaDescription.addMediaAttribute(new SsrcAttribute(ssrcAttribute.getSynchronizationSource(), SsrcAttributeName.getMediaStreamLabel(), getLocalDescriptionMediaId()));
                            sdpMediaDescription.addMediaAttribute(new SsrcAttribute(ssrcAttribute.getSynchronizationSource(), SsrcAttributeName.getLabel(), getLocalDescriptionTrackId()));
                        }
                    }
                }
                else
                {
                    // setup remote direction
                    setRemoteDirection(sdpDirection);

                    // process rtcp feedback support.
                    __remoteSupportsRtcpFeedback = valmebex.mitavik.sdp.rtp.Media.supportsRtcpBasedFeedback(sdpMediaDescription.getMedia().getTransportProtocol());

                    // get remote payload types for remote peer (if not rejoining).
                    if (!isRenegotiation)
                    {
                        // On a first negotiation the remote format registry is emptied and
                        // rebuilt, so formats from an earlier remote description do not linger.
                        // Invalid remote rtpmaps are skipped rather than failing the whole
                        // description.
                        __remoteFormatRegistry.removeAll();

                        // process map attributes.
                        MapAttribute[] mas = sdpMediaDescription.getRtpMapAttributes();
                        MapAttribute[] masTemp22 = mas;
                        int masTemp22Length = (masTemp22 == null ? 0 : masTemp22.Length);
                        for (int masTemp22Index = 0; masTemp22Index < masTemp22Length; masTemp22Index++)
                        {
                            MapAttribute ma = masTemp22[masTemp22Index];
                            var format = createFormat(ma);
                            if (validateMapAttribute(format, isLocalDescription))
                            {
                                __remoteFormatRegistry.add(format);
                            }
                        }

                        // get any well known payload types.
                        int[] mfPts = valmebex.mitavik.sdp.rtp.Media.getPayloadTypes(sdpMediaDescription.getMedia().getFormatDescription());
                        // Each payload type in the m-line format list is looked up in
                        // __wellKnownPayloadTypes by its decimal string. A hit is added only if
                        // the registry has no equivalent format yet and the format validates. For
                        // example, with the list "0 96" and an rtpmap only for 96, payload type 0
                        // is found through the key "0" even though no rtpmap describes it.
                        if (mfPts != null)
                        {
                            MediaFormat wellKnownFormat = null;
                            int[] mfPtsTemp23 = mfPts;
                            int mfPtsTemp23Length = (mfPtsTemp23 == null ? 0 : mfPtsTemp23.Length);
                            for (int mfPtsTemp23Index = 0; mfPtsTemp23Index < mfPtsTemp23Length; mfPtsTemp23Index++)
                            {
                                int pt = mfPtsTemp23[mfPtsTemp23Index];
                                {
                                    // The Holder receives tryGetValue's out value. wellKnownFormat
                                    // holds whatever the lookup left in it, and it is used only
                                    // when the lookup reports a hit.
                                    var __mediaStreamTemp24 = wellKnownFormat;
                                    var __refTemp24 = new valmebex.mitavik.Holder(__mediaStreamTemp24);
                                    var __valueTemp24 = HashMapExtensions.tryGetValue(__wellKnownPayloadTypes, IntegerExtensions.toString(java.lang.Integer.valueOf(pt)), __refTemp24);
                                    wellKnownFormat = (MediaFormat)__refTemp24.getValue();
                                    if (__valueTemp24 && __remoteFormatRegistry.getEquivalent(wellKnownFormat) == null)
                                    {
                                        if (validateMapAttribute(wellKnownFormat, isLocalDescription))
                                        {
                                            __remoteFormatRegistry.add(wellKnownFormat);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // start to process attributes that indicate sendability.
                    SsrcAttribute[] ssrcAttributes = sdpMediaDescription.getSsrcAttributes();
                    // All remote SSRC lines are validated before any of them is used. The first
                    // invalid one returns InvalidRemoteSsrc, and no ids, bandwidth or formats are
                    // updated.
                    if (ArrayExtensions.getLength(ssrcAttributes) > 0)
                    {
                        // process and validate ssrc.
                        SsrcAttribute[] ssrcAttributesTemp25 = ssrcAttributes;
                        int ssrcAttributesTemp25Length = (ssrcAttributesTemp25 == null ? 0 : ssrcAttributesTemp25.Length);
                        for (int ssrcAttributesTemp25Index = 0; ssrcAttributesTemp25Index < ssrcAttributesTemp25Length; ssrcAttributesTemp25Index++)
                        {
                            SsrcAttribute ssrcAttribute = ssrcAttributesTemp25[ssrcAttributesTemp25Index];
                            if (!validateSsrcAttribute(ssrcAttribute, isLocalDescription))
                            {
                                string message = StringExtensions.format("Remote description contains an invalid SSRC: {0}.", ssrcAttribute.toString());
                                result = new Error(ErrorCode.InvalidRemoteSsrc, new java.lang.Exception(message));
                                return result;
                            }
                        }

                        // process msid (if any).
                        SsrcAttribute[] ssrcAttributesTemp26 = ssrcAttributes;
                        // mslabel and label values are applied first. The msid pass that follows
                        // overrides both ids whenever an msid line is present.
                        int ssrcAttributesTemp26Length = (ssrcAttributesTemp26 == null ? 0 : ssrcAttributesTemp26.Length);
                        for (int ssrcAttributesTemp26Index = 0; ssrcAttributesTemp26Index < ssrcAttributesTemp26Length; ssrcAttributesTemp26Index++)
                        {
                            SsrcAttribute ssrcAttribute = ssrcAttributesTemp26[ssrcAttributesTemp26Index];
                            if (Global.equals(ssrcAttribute.getName(), SsrcAttributeName.getMediaStreamLabel()))
                            {
                                setRemoteDescriptionMediaId(ssrcAttribute.getValue());
                            }
                            else if (Global.equals(ssrcAttribute.getName(), SsrcAttributeName.getLabel()))
                            {
                                setRemoteDescriptionTrackId(ssrcAttribute.getValue());
                            }
                        }
                        SsrcAttribute[] ssrcAttributesTemp27 = ssrcAttributes;
                        int ssrcAttributesTemp27Length = (ssrcAttributesTemp27 == null ? 0 : ssrcAttributesTemp27.Length);
                        for (int ssrcAttributesTemp27Index = 0; ssrcAttributesTemp27Index < ssrcAttributesTemp27Length; ssrcAttributesTemp27Index++)
                        {
                            SsrcAttribute ssrcAttribute = ssrcAttributesTemp27[ssrcAttributesTemp27Index];
                            if (ssrcAttribute.getValue() != null && Global.equals(ssrcAttribute.getName(), SsrcAttributeName.getMediaStreamId()))
                            {
							   // The msid value is split on spaces. "S T" sets media id S and
							   // track id T; a single token sets only the media id.
							   string[] names = StringExtensions.split(ssrcAttribute.getValue(), new char[] { ' ' });
                               if (ArrayExtensions.getLength(names) > 0)
                               {
                                   setRemoteDescriptionMediaId(names[0]);
                               }
                               if (ArrayExtensions.getLength(names) > 1)
                               {
                                   setRemoteDescriptionTrackId(names[1]);
                               }
                            }
                        }
                    }
                    else
                    {
                        // When the remote description has no SSRC lines, the SRTP listener is told
                        // to bypass its SSRC check, because no remote SSRC is registered from this
                        // description.
                        getRtpTransport().getSrtpTransport().getListener().setBypassSsrcCheck(true);
                    }

                    // get requested bandwidth for remote peer.
                    setRemoteBandwidth(-1);
                    // Remote bandwidth is reset to -1 when no usable entry exists. It takes the
                    // first TIAS entry with a positive value, with the type compared
                    // case-insensitively, divided by 1024 with integer truncation: 512000 gives
                    // 500. Other bandwidth types are ignored.
                    Bandwidth[] bws = sdpMediaDescription.getBandwidths();
                    Bandwidth[] bwsTemp28 = bws;
                    int bwsTemp28Length = (bwsTemp28 == null ? 0 : bwsTemp28.Length);
                    for (int bwsTemp28Index = 0; bwsTemp28Index < bwsTemp28Length; bwsTemp28Index++)
                    {
                        Bandwidth bw = bwsTemp28[bwsTemp28Index];
                        if (Global.equals(StringExtensions.toUpper(bw.getBandwidthType()), "TIAS") && bw.getValue() > 0)
                        {
                            setRemoteBandwidth((int)(bw.getValue() / 1024));
                            break;
                        }
                    }

                    // setup bandwidth and payload type if we're initializing,
                    // or constraining for higher rate.
                    var inputs = getInputs();
		            // Inputs and outputs receive the remote description through the same hooks as
		            // in the local branch.
		            for (int i = 0, _len = (inputs == null ? 0 : inputs.Length); i < _len; i++)
                    {
                        var input = inputs[i];
                        input.processSdpMediaDescriptionFromOutput(sdpMediaDescription, isOffer, isLocalDescription);
                    }
                    var outputs = getOutputs(); 
		            for (int i = 0, _len = (outputs == null ? 0 : outputs.Length); i < _len; i++)
                    {
                        var output = outputs[i];
                        output.processSdpMediaDescriptionFromInput(sdpMediaDescription, isOffer, isLocalDescription);
                    }
                }

                // align the rtcp feedback and fec attributes with what is enabled and what the remote supports.
                MapAttribute[] maTemp29 = sdpMediaDescription.getRtpMapAttributes();
                // In a local answer, each feedback entry (NACK PLI, NACK, CCM FIR, REMB) is kept
                // only when the remote advertised it and it is enabled locally. FEC rtpmaps are
                // removed unless both conditions hold, and REMB is judged per payload type. A
                // local offer strips only what is disabled locally. A remote description instead
                // records support, and these flags are only ever set to true here.
                MapAttribute[] maTemp37 = maTemp29;
                int maTemp37Length = (maTemp37 == null ? 0 : maTemp37.Length);
                for (int maTemp37Index = 0; maTemp37Index < maTemp37Length; maTemp37Index++)
                {
                    MapAttribute ma = maTemp37[maTemp37Index];

                    // If local. set what the local decides to be given what the remote supports.
                    var thisMa = ma;
                    if (isLocalDescription)
                    {
						if (!isOffer)
						{
							if (!(__remoteSupportsNackPli && getNackPliEnabled()))
							{
								var nackPliFeedbackAttribute = thisMa.getRelatedNackPliFeedbackAttribute();
								if (nackPliFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(nackPliFeedbackAttribute);
								}
							}
							if (!(__remoteSupportsNack && getNackEnabled()))
							{
								var nackFeedbackAttribute = thisMa.getRelatedNackFeedbackAttribute();
								if (nackFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(nackFeedbackAttribute);
								}
							}
							if (!(__remoteSupportsCcmFir && getCcmFirEnabled()))
							{
								var ccmFirFeedbackAttribute = thisMa.getRelatedCcmFirFeedbackAttribute();
								if (ccmFirFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(ccmFirFeedbackAttribute);
								}
							}
							if (!(__remoteSupportsFec && getRedFecEnabled()))
							{
								if (formatIsFec(thisMa.getFormatName()))
								{
									sdpMediaDescription.removeMediaAttribute(thisMa);
								}
							}
							// REMB support is checked by this map attribute's payload type, so
							// REMB can stay on one format and be removed from another.
							if (!(__remoteSupportedRembPayloadTypes.containsKey(java.lang.Integer.valueOf(thisMa.getPayloadType())) && getRembEnabled()))
							{
								var rembFeedbackAttribute = thisMa.getRelatedRembFeedbackAttribute();
								if (rembFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(rembFeedbackAttribute);
								}
							}
						}
						else
						{
							if (!getNackPliEnabled())
							{
								var nackPliFeedbackAttribute = thisMa.getRelatedNackPliFeedbackAttribute();
								if (nackPliFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(nackPliFeedbackAttribute);
								}
							}
							if (!getNackEnabled())
							{
								var nackFeedbackAttribute = thisMa.getRelatedNackFeedbackAttribute();
								if (nackFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(nackFeedbackAttribute);
								}
							}
							if (!getCcmFirEnabled())
							{
								var ccmFirFeedbackAttribute = thisMa.getRelatedCcmFirFeedbackAttribute();
								if (ccmFirFeedbackAttribute != null)
								{
									thisMa.removeRelatedRtcpFeedbackAttribute(ccmFirFeedbackAttribute);
								}
							}
							if (!getRedFecEnabled())
							{
								if (formatIsFec(thisMa.getFormatName()))
								{
									sdpMediaDescription.removeMediaAttribute(thisMa);
								}
							}
						}
                    }
                    else
                    {
                        if (thisMa.getRelatedNackFeedbackAttribute() != null)
                            __remoteSupportsNack = true;
                        if (thisMa.getRelatedNackPliFeedbackAttribute() != null)
                            __remoteSupportsNackPli = true;
                        if (thisMa.getRelatedCcmFirFeedbackAttribute() != null)
                            __remoteSupportsCcmFir = true;
                        if (formatIsFec(thisMa.getFormatName()))
                            __remoteSupportsFec = true;
						// Each payload type that carries a REMB feedback entry is recorded once,
						// and an existing key is not added again.
						if (!__remoteSupportedRembPayloadTypes.containsKey(java.lang.Integer.valueOf(thisMa.getPayloadType())))
						{
							if (thisMa.getRelatedRembFeedbackAttribute() != null)
								HashMapExtensions.add(__remoteSupportedRembPayloadTypes, java.lang.Integer.valueOf(thisMa.getPayloadType()), java.lang.Integer.valueOf(0));
						}
                    }
                }
                // check policies

                if (Global.equals(getType(), StreamType.Audio))
                {
                    // nack and fec are not applicable to audio streams.
                    setNackEnabled(false);
                    // The enabled flags set below run after the stripping loop above, so that loop
                    // sees the values from the previous call.
                    setRedFecEnabled(false);
                }
                else if (Global.equals(getType(), StreamType.Video))
                {
                    // A local offer enables features from policy alone, so the offer is not
                    // limited by the peer. Every other case also requires remote support. For
                    // example, NackPolicy Always with a remote side that sent no nack leaves NACK
                    // disabled after the answer.
                    if (isLocalDescription && isOffer)
                    {
                        setNackEnabled(Global.equals(getNackPolicy(), NackPolicy.Always));
                        setNackPliEnabled(Global.equals(getNackPliPolicy(), NackPliPolicy.Always));
                        setCcmFirEnabled(Global.equals(getCcmFirPolicy(), CcmFirPolicy.Always));
                        setRedFecEnabled(Global.equals(getRedFecPolicy(), RedFecPolicy.Negotiated));
                    }
                    else
                    {
                        setNackEnabled(__remoteSupportsNack && Global.equals(getNackPolicy(), NackPolicy.Always));
                        setNackPliEnabled(__remoteSupportsNackPli && Global.equals(getNackPliPolicy(), NackPliPolicy.Always));
                        setCcmFirEnabled(__remoteSupportsCcmFir && Global.equals(getCcmFirPolicy(), CcmFirPolicy.Always));
                        setRedFecEnabled(__remoteSupportsFec && Global.equals(getRedFecPolicy(), RedFecPolicy.Negotiated));
                    }
                }

                // process SSRCs.
                if (!isRenegotiation)
                {
                    // On a first negotiation each SSRC is registered in the RTP parameters as
                    // local or remote, depending on which side the description came from. With a
                    // ReceiveOnly direction the SSRC line is then removed from the description,
                    // after it has been registered.
                    SsrcAttribute[] ssrcAttributesTemp30 = sdpMediaDescription.getSsrcAttributes();
                    SsrcAttribute[] ssrcAttributesTemp31 = ssrcAttributesTemp30;
                    int ssrcAttributesTemp31Length = (ssrcAttributesTemp31 == null ? 0 : ssrcAttributesTemp31.Length);
                    for (int ssrcAttributesTemp31Index = 0; ssrcAttributesTemp31Index < ssrcAttributesTemp31Length; ssrcAttributesTemp31Index++)
                    {
                        SsrcAttribute ssrc = ssrcAttributesTemp31[ssrcAttributesTemp31Index];
                        if (isLocalDescription)
                        {
                            getRtpParameters().addLocalSynchronizationSource(ssrc.getSynchronizationSource());
                        }
                        else
                        {
                            getRtpParameters().addRemoteSynchronizationSource(ssrc.getSynchronizationSource());
                        }

                        // clean up SDP content if necessary.
                        if (Global.equals(sdpDirection, StreamDirection.ReceiveOnly))
                        {
                            sdpMediaDescription.removeMediaAttribute(ssrc);
                        }
                    }
                }

                // lets determine appropriate direction settings.
                StreamDirection effectiveSdpDirection = (isOffer && isLocalDescription) ? getLocalDirection() : getDirection();

                // process negotiated formats and input formats.
                if (!isRenegotiation)
                {
                    // Negotiated formats come from this description and are appended to
                    // __inputFormats under its lock, so repeated first negotiations add more
                    // entries. The effective direction above is the local direction for a local
                    // offer and getDirection() otherwise.
                    setNegotiatedFormats(sdpMediaDescription);
                    lock (__inputFormats)
                    {
                        ArrayListExtensions.addRange(__inputFormats, getRtpParameters().getNegotiatedFormats().getValues());
                    }
                }

                // determine input and output format status.
                if (Global.equals(effectiveSdpDirection, StreamDirection.ReceiveOnly)) // only receiving...
                {
                    // Receiving only: the input format is cleared and the output format is set to
                    // the preferred format.
                    setInputFormat(null);
                    setOutputFormat(getPreferredFormat());
                }
                else if (Global.equals(effectiveSdpDirection, StreamDirection.SendOnly)) // only sending...
                {
                    // SendOnly and SendReceive return immediately with the same result the method
                    // ends with; the other directions fall through to that final return.
                    setInputFormat(getPreferredFormat());
                    setOutputFormat(null);
                    return result;
                }
                else if (Global.equals(effectiveSdpDirection, StreamDirection.SendReceive)) // sending and receiving...
                {
                    setInputFormat(getPreferredFormat());
                    setOutputFormat(getPreferredFormat());
                    return result;
                }
                else if (Global.equals(effectiveSdpDirection, StreamDirection.Inactive)) // do nothing...
                {
                    // Inactive clears both formats. Any value not matched above takes the sending
                    // side only, with an input format and no output format.
                    setInputFormat(null);
                    setOutputFormat(null);
                }
                else
                {
                    setInputFormat(getPreferredFormat());
                    setOutputFormat(null);
                }
            }
            return result;
        }

        /// <summary>
        /// Called by a connected element while it processes a description. This default does
        /// nothing and returns null, which the caller treats as no error.
        /// </summary>
        public virtual Error processSdpMediaDescriptionFromInput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
        {
            return null;
        }

        /// <summary>
        /// Same as the FromInput hook, but for descriptions arriving from the other side of the
        /// connection; the default returns null, meaning no error.
        /// </summary>
        public virtual Error processSdpMediaDescriptionFromOutput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
        {
            return null;
        }

        /// <summary>
        /// Hook for statistics coming from an input; it does nothing by default.
        /// </summary>
        public virtual void processStatsFromInput(MediaTrackStats stats)
        {
        }

        /// <summary>
        /// Hook for statistics coming from an output; it does nothing by default.
        /// </summary>
        public virtual void processStatsFromOutput(MediaTrackStats stats)
        {
        }

        /// <summary>
        /// Control frames are passed on only while the direction includes sending (SendReceive or
        /// SendOnly); otherwise they are dropped.
        /// </summary>
        internal virtual void receiveControlFrames(MediaControlFrame[] controlFrames)
        {
            if (Global.equals(getDirection(), StreamDirection.SendReceive) || Global.equals(getDirection(), StreamDirection.SendOnly))
                raiseControlFrames(controlFrames);
        }
        
        /// <summary>
        /// Frames are handled only while the direction includes receiving. The handler is copied
        /// into a local variable, so the null check and the call use the same reference. Exceptions
        /// that the runtime maps to java.lang.Exception are logged and swallowed, so raiseFrame
        /// still runs; any other exception is rethrown and skips raiseFrame.
        /// </summary>
        internal virtual void receiveFrame(MediaFrame frame)
        {
            if (Global.equals(getDirection(), StreamDirection.ReceiveOnly) || Global.equals(getDirection(), StreamDirection.SendReceive))
            {
                try
                {
                    var onReceiveFrame = this._onReceiveFrame;
                    if (onReceiveFrame != null)
                        onReceiveFrame.invoke(frame);
                }
                catch (System.Exception __ex)
                {
                    var exception = ikvm.runtime.Util.mapException(__ex) as java.lang.Exception;
                    if (exception == null)
                        throw;
                    Log.error(StringExtensions.format("Exception occurred while raising received frame to the application code for media stream {0}.", getId()), exception);
                }
                raiseFrame(frame);
            }
        }

        /// <summary>
        /// Removes every input that getInputs currently returns.
        /// </summary>
        public virtual void removeInputs()
        {
            removeInputs(getInputs());
        }

        internal virtual void removeOnBandwidthAdaptationPolicyChange(IAction1 value)
        {
            // A delegate wrapper passed in may be a different object from the one that was
            // registered. Finding the registered wrapper by its id lets remove match it. When the
            // list becomes empty, _onBandwidthAdaptationPolicyChange is set to null.
            if (value is IActionDelegate1)
            {
                var uniqueVal = Global.findIActionDelegate1WithId(__onBandwidthAdaptationPolicyChange, ((IActionDelegate1)value).getId());
                if (uniqueVal != null)
                    value = uniqueVal;
            }
            __onBandwidthAdaptationPolicyChange.remove(value);
            if (__onBandwidthAdaptationPolicyChange.size() == 0) _onBandwidthAdaptationPolicyChange = null;
        }
    }
}
