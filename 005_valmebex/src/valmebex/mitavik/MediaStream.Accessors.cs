using valmebex.mitavik.sdp;
using System;
using System.Collections.Generic;
using System.Text;

namespace valmebex.mitavik {

	public abstract partial class MediaStream : MediaStreamBase, GardaRaOutput, IOutput, IElement, GardaRaElement, GardaRaInput, IInput, ISynchronizableStream {

        /**
         * 
         * Adds an output to this stream.
         * <p/>
         * 
         */
        public virtual void addOutput(GardaRaInput output) {
            // A null output is rejected with the stream label in the message, wrapped in a
            // RuntimeException.
            if (output == null) {
				var exception = new global::java.lang.Exception(
                    StringExtensions.format("Cannot add null output to {0}.", getLabel())
                );
                throw new global::java.lang.RuntimeException(exception);
            }
            __outputs.@add(output);
        }

		private  void doChangeInputFormat(
			MediaFormat inputFormat, 
			Promise promise
		) {
			// The format changes on the managed thread, and the promise resolves only after it is
			// set.
			// The lambda form below does not compile against IAction0; the action class that stands in
			// MediaStream.Actions.cs does this work (FRAGMENT is never defined).
#if FRAGMENT
			ManagedThread.dispatch(() => {
				setInputFormat(inputFormat);
				promise.resolve(null);
			});
#else
			ManagedThread.dispatch(new ChangeInputFormatAction(this, inputFormat, promise));
#endif
		}

        /// <summary>
        /// Assigning the same transport again is a no-op.
        /// </summary>
        internal virtual void setRtpTransport(RtpTransport value) {
            if (!Equals(__rtpTransport, value)) {

                // Handlers are detached from the old transport first so it stops calling into this
                // stream after the swap.
                if (__rtpTransport != null) {
					__rtpTransport.removeOnSendControlFrames(_onProcessControlFrames);
					__rtpTransport.removeOnStateChange(new RtpTransportStateChangeAction(this));
                }

                __rtpTransport = value;

                if (__rtpTransport != null) {
					setRtpTransportDirection();

					// Each handler is removed before it is added so repeated assignments never
					// register it twice.
					removeOnDirectionChange(new RtpTransportDirectionAction(this));
					addOnDirectionChange(new RtpTransportDirectionAction(this));
					__rtpTransport.removeOnSendControlFrames(_onProcessControlFrames);
					__rtpTransport.addOnSendControlFrames(_onProcessControlFrames);
					__rtpTransport.removeOnStateChange(new RtpTransportStateChangeAction(this));
					__rtpTransport.addOnStateChange(new RtpTransportStateChangeAction(this));
                }
            }
        }

        internal virtual MediaHeaderExtensionPolicy getAbsoluteSenderTimePolicy() {
            return _absoluteSenderTimePolicy;
        }

        /**
         * 
         * Gets the local Absolute Send Time direction.
         * <p/>
         * 
         * @return
         *   The local Absolute Send Time direction.
         */
        public virtual StreamDirection getAbsoluteSenderTimeLocalDirection() {
            return __absoluteSenderTimeLocalDirection;
        }

        private StreamDirection convertToHeaderExtensionDirection(
            bool send,
            bool receive
        ) {
            // Neither sending nor receiving maps to None, not Inactive.
            return send && receive
                ? StreamDirection.SendReceive 
                : send
                    ? StreamDirection.SendOnly
                    : receive
                        ? StreamDirection.ReceiveOnly
                        : StreamDirection.None;
        }

        internal virtual RtpParameters getRtpParameters() {
            return _rtpParameters;
        }

        public virtual bool getMultiplexingSupported() {
            return _multiplexingSupported;
        }

		/// <summary>
		/// Having inputs means this stream can send, and having outputs means it can receive. With
		/// neither, the result is None.
		/// </summary>
		internal override StreamDirection getDirectionCapabilities() {
            var hasInput = getInputs().Length > 0;
            var hasOutput = getOutputs().Length > 0;

            return hasInput && hasOutput
                ? StreamDirection.SendReceive
                : hasInput
                    ? StreamDirection.SendOnly
                    : hasOutput
                        ? StreamDirection.ReceiveOnly
                        : StreamDirection.None;
        }

        /// <summary>
        /// Rebuilds the local format registry. Payload types are assigned here only while no remote
        /// formats are registered; once remote formats exist, every format is added with a
        /// registered payload type of -1.
        /// </summary>
        private void registerPayloadTypes() {

            if (__remoteFormatRegistry.getCount() == 0) {
                __payloadTypeRegistry.clear();
            }
            
            __localFormatRegistry.removeAll();
            var rtpClockRate = 0;
			var directionCapabilities = getDirectionCapabilities();

			MediaFormatCollection formats;

			// SendReceive and None both fall through to the union of input and output formats.
			if(directionCapabilities == StreamDirection.SendOnly) {
			    formats = obtainInputFormats();
			} else if (directionCapabilities == StreamDirection.ReceiveOnly) {
			    formats = obtainOutputFormats();
			} else {
			    formats = obtainInputOutputFormatsUnion();
			}
			
            for (int i = 0; i < formats.getCount(); i++) {

                var staticPayloadType = -1;
                MediaFormat format = (MediaFormat)formats.getValues()[i];

                if (__remoteFormatRegistry.getCount() == 0) {

                    if (format.getStaticPayloadType() >= 0) {

                        var strStaticPayloadType = IntegerExtensions.toString(global::java.lang.Integer.valueOf(format.getStaticPayloadType()));
                        // A static payload type already held by another stream is logged and left
                        // at -1 rather than reassigned to a dynamic number.
                        if (__payloadTypesRegisteredByOtherStreams.contains(strStaticPayloadType)) {
                            __log.error(StringExtensions.format("Payload type {0} for {1} is already registered by another stream.", strStaticPayloadType, format.getFullName()));
                        } else {
                            staticPayloadType = format.getStaticPayloadType();
                        }

                    } else {

                        // Dynamic types come from a running offset that is post-incremented and
                        // never rewound in this method, skipping numbers other streams hold. For
                        // example, with the offset at 96 and 96 and 97 taken elsewhere, the format
                        // gets 98 and the offset moves to 99.
                        staticPayloadType = __rtpPayloadTypeDynamicOffset++;
                        if (__payloadTypesRegisteredByOtherStreams.contains(IntegerExtensions.toString(global::java.lang.Integer.valueOf(staticPayloadType)))) {
                            while (__payloadTypesRegisteredByOtherStreams.contains(IntegerExtensions.toString(global::java.lang.Integer.valueOf(staticPayloadType)))) {
                                staticPayloadType = __rtpPayloadTypeDynamicOffset++;
                            }
                        }

                        // Past the maximum, the format is still added, but with -1. The offset has
                        // already advanced, so later formats in this loop also exceed the limit.
                        if(staticPayloadType > __rtpPayloadTypeMaxOffset) {
                            __log.error(StringExtensions.format("Cannot add format {0}. Maximum dynamic payload types exceeded.", format.toString()));
                            staticPayloadType = -1;
                        }
                    }
                }

                format.setRegisteredPayloadType(staticPayloadType);
                addLocalFormat(format);

                // The clock rate of the first format that actually got a payload type is used for
                // the RED and ULPFEC formats below.
                if (format.getRegisteredPayloadType() >= 0 && rtpClockRate == 0) {
                    rtpClockRate = format.getClockRate();
                }
            }

            // The rate check skips RED/FEC when no format received a payload type.
            if (getRedFecPolicy() == RedFecPolicy.Aggressive && rtpClockRate > 0) {
                
                if (getType() == StreamType.Video) {
                    // RED and ULPFEC take the next free numbers from the dynamic offset, after all
                    // regular formats.
                    var redPayloadType = __rtpPayloadTypeDynamicOffset++;
                    while (__payloadTypesRegisteredByOtherStreams.contains(IntegerExtensions.toString(global::java.lang.Integer.valueOf(redPayloadType)))) {
                        redPayloadType = __rtpPayloadTypeDynamicOffset++;
                    }
                    if (redPayloadType > __rtpPayloadTypeMaxOffset) {
                        __log.error(StringExtensions.format("Cannot add format {0}. Maximum dynamic payload types exceeded.", MediaFormat.getRedName()));
                    } else {
                    addLocalFormat(createFormat(
                        MediaFormat.getRedName(),
                        rtpClockRate,
                        null,
                        redPayloadType
                    ));
                    }

                    var fecPayloadType = __rtpPayloadTypeDynamicOffset++;
                    while (__payloadTypesRegisteredByOtherStreams.contains(IntegerExtensions.toString(global::java.lang.Integer.valueOf(fecPayloadType)))) {
                        fecPayloadType = __rtpPayloadTypeDynamicOffset++;
                    }
                    if (fecPayloadType > __rtpPayloadTypeMaxOffset) {
                        __log.error(StringExtensions.format("Cannot add format {0}. Maximum dynamic payload types exceeded.", MediaFormat.getUlpFecName()));
                    } else {
                    addLocalFormat(createFormat(
                        MediaFormat.getUlpFecName(),
                        rtpClockRate,
                        null,
                        fecPayloadType
                    ));
                    }
                } else {
                    __log.debug("FEC is only supported for video streams.");
                }
            }
        }

        /// <summary>
        /// Produces space-separated payload types with a trailing space, e.g. "96 97 ". Formats
        /// with no payload type (-1) are skipped.
        /// </summary>
        private String obtainFormatDescriptions() {
            StringBuilder builder = new StringBuilder();
            var enumerator = __payloadTypeRegistry.iterator();
            while (enumerator.hasNext()) {
				var format = (MediaFormat)enumerator.next();
                if (format.getRegisteredPayloadType() >= 0) {
                    builder.Append(IntegerExtensions.toString(global::java.lang.Integer.valueOf(format.getRegisteredPayloadType())));
					builder.Append(" ");
                }
            }
			return builder.ToString();
        }

        public virtual RedFecPolicy getRedFecPolicy() {
            return __redFecPolicy;
        }

		public virtual NackPolicy getNackPolicy() {
            return __nackPolicy;
        }

		public virtual NackPliPolicy getNackPliPolicy() {
            return __nackPliPolicy;
        }

		public virtual CcmFirPolicy getCcmFirPolicy() {
			return __ccmFirPolicy;
		}

        private bool formatIsFec(String formatName) {
            // RED and ULPFEC both count as FEC formats.
            return formatName == MediaFormat.getRedName()
                || formatName == MediaFormat.getUlpFecName();
        }

		public virtual RembPolicy getRembPolicy() {
			return __rembPolicy;
		}

		/// <summary>
		/// Builds the extmap lines. An entry whose direction equals the local one is written
		/// without a direction. A ReceiveOnly or SendOnly stream narrows a SendReceive entry to its
		/// own direction and drops an entry pointing the opposite way. For example, a local
		/// ReceiveOnly stream writes a SendReceive entry as recvonly and omits a SendOnly one.
		/// Other mismatches keep the entry's own direction.
		/// </summary>
		private global::valmebex.mitavik.sdp.Attribute[] obtainRtpExtMapAttributes(
            bool isOffer,
            bool isRenegotiation
        ) {

			var registeredExtMaps = getRtpHeaderExtensionRegistry().obtainRegisteredEntries();
            var extMapAttributes = new List<global::valmebex.mitavik.sdp.Attribute>();

            foreach (var registeredExtMap in registeredExtMaps) {
                
                valmebex.mitavik.sdp.rtp.ExtMapAttribute extMapAttribute = null;

                // Offers use the local direction and answers use the negotiated direction.
                var localStreamDirection = isOffer
                    ? getLocalDirection()
                    : getDirection();

                var entryStreamDirection = registeredExtMap.getDirection();

                // A renegotiation offer has to advertise the direction being proposed, not the
                // current one.
                if (isOffer && isRenegotiation) {
                    localStreamDirection = getPendingLocalDirection();
                }

                if (localStreamDirection == entryStreamDirection) {
                    extMapAttribute = new global::valmebex.mitavik.sdp.rtp.ExtMapAttribute(
                        registeredExtMap.getId(), 
                        registeredExtMap.getUri()
                    );
                } else {
                    if (localStreamDirection == StreamDirection.ReceiveOnly) {
                        if (entryStreamDirection == StreamDirection.SendReceive) {
                            entryStreamDirection = localStreamDirection;
                        } else if (entryStreamDirection == StreamDirection.SendOnly) {
                            entryStreamDirection = StreamDirection.Inactive; //will not be added
                        }
                    } else if (localStreamDirection == StreamDirection.SendOnly) {
                        if (entryStreamDirection == StreamDirection.SendReceive) {
                            entryStreamDirection = localStreamDirection;
                        } else if (entryStreamDirection == StreamDirection.ReceiveOnly) {
                            entryStreamDirection = StreamDirection.Inactive; //will not be added
                        }
                    }

                    if (entryStreamDirection != StreamDirection.Inactive) {
                        extMapAttribute = new global::valmebex.mitavik.sdp.rtp.ExtMapAttribute(
                            registeredExtMap.getId(), 
                            registeredExtMap.getUri(), 
                            entryStreamDirection
                        );
                    }
                }

                if (extMapAttribute != null) {
                    extMapAttributes.Add(extMapAttribute);
                }
            }

            return extMapAttributes.ToArray();
        }

		private  void doDisableInputFormat(
			MediaFormat inputFormat, 
			Promise promise
		) {
			// Runs on the managed thread. The lock covers only the map moves; onDisableFormat runs
			// outside it.
			// The lambda form below does not compile against IAction0; the action class that stands in
			// MediaStream.Actions.cs does this work (FRAGMENT is never defined).
#if FRAGMENT
			ManagedThread.dispatch(() => {
				MediaFormat formatToDisable = null;
				lock (_inputFormatLock) {
				    if (_formatInputEnabledMap != null && _formatInputDisabledMap != null) {
                        // The maps are keyed by the format's string form. A format that is already
                        // disabled is still passed to onDisableFormat.
                        if (_formatInputEnabledMap.containsKey(inputFormat.toString()))
                        {
                            formatToDisable = _formatInputEnabledMap.@get(inputFormat.toString());
                            _formatInputEnabledMap.remove(inputFormat.toString());
                            _formatInputDisabledMap.put(inputFormat.toString(), formatToDisable);
                        }
                        else if (_formatInputDisabledMap.containsKey(inputFormat.toString()))
                        {
                            formatToDisable = _formatInputDisabledMap.@get(inputFormat.toString());
                        }
                    }
				}
                // If the maps are unset, the format is unknown, or the input processor is not an
                // GardaRaFormatManager, the promise resolves with null. In the last case the map
                // move above still happened.
                if (formatToDisable != null) {
                    var inputFormatManager = (GardaRaFormatManager)Global.tryCast(getInputProcessor(), typeof(GardaRaFormatManager));
                    if (inputFormatManager != null) {
                        onDisableFormat(formatToDisable).forwardTo(promise);
                        return;
                    }
                }
                promise.resolve(null);
            });
#else
			ManagedThread.dispatch(new DisableInputFormatAction(this, inputFormat, promise));
#endif
		}

		public virtual MediaFormat getInputFormat() {
			return _inputFormat;
		}

		private void setInputFormat(MediaFormat value) {
			_inputFormat = value;
		}

		private void doEnableInputFormat(
			MediaFormat inputFormat,
			Promise promise
		) {
			// The lambda form below does not compile against IAction0; the action class that stands in
			// MediaStream.Actions.cs does this work (FRAGMENT is never defined).
#if FRAGMENT
			ManagedThread.dispatch(() => {
				MediaFormat formatToEnable = null;
				lock (_inputFormatLock) {
				    if (_formatInputEnabledMap != null && _formatInputDisabledMap != null) {
                        // Mirrors the disable path: a format that is already enabled is still
                        // passed to onEnableFormat.
                        if (_formatInputDisabledMap.containsKey(inputFormat.toString()))
                        {
                            formatToEnable = _formatInputDisabledMap.@get(inputFormat.toString());
                            _formatInputDisabledMap.remove(inputFormat.toString());
                            _formatInputEnabledMap.put(inputFormat.toString(), formatToEnable);
                        }
                        else if (_formatInputEnabledMap.containsKey(inputFormat.toString()))
                        {
                            formatToEnable = _formatInputEnabledMap.@get(inputFormat.toString());
                        }
                    }
				}
                if (formatToEnable != null) {
                    GardaRaFormatManager inputFormatManager;
                    inputFormatManager = (GardaRaFormatManager)Global.tryCast(getInputProcessor(), typeof(GardaRaFormatManager));
                    if (inputFormatManager != null) {
                        onEnableFormat(formatToEnable).forwardTo(promise);
                        return;
                    }
                }
                promise.resolve(null);
            });
#else
			ManagedThread.dispatch(new EnableInputFormatAction(this, inputFormat, promise));
#endif
        }

		public virtual int getFirSequenceNumber() {
			return __firSequenceNumber;
		}

		/// <summary>
		/// Collects synchronizers from the inputs. An input that is not one itself is searched
		/// through its own outputs, but only when it is an audio or video output matching this
		/// stream's type.
		/// </summary>
		private global::valmebex.mitavik.ISynchronizer[] findSynchronizers(
			GardaRaInput[] inputs
		) {
			var synchronizers = new List<global::valmebex.mitavik.ISynchronizer>();

			if (inputs != null) {
				foreach (var input in inputs) {
					var synchronizer = (global::valmebex.mitavik.ISynchronizer)Global.tryCast(input, typeof(global::valmebex.mitavik.ISynchronizer));
					if (synchronizer != null) {
						synchronizers.Add(synchronizer);
					} else {
						if (getType() == StreamType.Audio) {
							var audioOutput = (IAudioOutput)Global.tryCast(input, typeof(IAudioOutput));
							if (audioOutput != null)
							{
								synchronizers.AddRange(findSynchronizers((GardaRaInput[])(object)audioOutput.getOutputs()));
							}
						} else if (getType() == StreamType.Video) {
							var videoOutput = (IVideoOutput)Global.tryCast(input, typeof(IVideoOutput));
							if (videoOutput != null)
							{
								synchronizers.AddRange(findSynchronizers((GardaRaInput[])(object)videoOutput.getOutputs()));
							}
						}
					}
				}
			}

			return synchronizers.ToArray();
		}

		/**
         * 
         * Gets the remote Absolute Send Time direction.
         * <p/>
         * 
         * @return
         *   The remote Absolute Send Time direction.
         */
        public virtual StreamDirection getAbsoluteSenderTimeRemoteDirection() {
            return __absoluteSenderTimeRemoteDirection;
        }

		public virtual GardaRaOutput[] getInputs() {
			return (GardaRaOutput[])__inputs.getValues();
		}

		public virtual GardaRaInput[] getOutputs() {
			return (GardaRaInput[])__outputs.getValues();
		}

        internal virtual RtpTransport getRtpTransport() {
            return __rtpTransport;
        }
		
		/**
         * 
         * After an audio or video frame is processed, it may be supplemented with calls to a number of optional 
         * functions. One such function is used to get the mute state from the underlying stream. The underlying 
         * stream indicates the mute state on a per-frame basis based on the data format of the stream over which 
         * the frame was received. Implementors may override this method on their class, but should always call
         * the base implementation.
         * <p/>
         * 
         * @return
         *   Returns true if the underlying stream indicates mute. Otherwise, returns false.
         */
        public virtual bool processGetMuteFromStream() {

            // Mute is true if any input reports it. With no inputs the result is false.
            var outputs = getInputs();
            foreach (var output in outputs) {
				if (output.processGetMuteFromStream()) {
					return true;
				}
            }

			return false;
        }

        public virtual NackConfig getNackConfig() {

            // Built once and cached, so later policy or negotiation changes do not alter it. Audio
            // is always local. Video is local only under LocalOnly, and only if the original
            // negotiation has not started.
            if (__nackConfig == null) {
                var local = false;
                if(getType() == StreamType.Audio) {
                    local = true;
				} else {
                    if(! __startedOriginalNegotiation) {
						local = getNackPolicy() == NackPolicy.LocalOnly;
                    }
                }
                __nackConfig = new NackConfig();
                __nackConfig.setDisableBuffering(local);
                // Local NACK keeps no retransmission history in either direction.
                if (local) {
					__nackConfig.setReceiveBufferLength(0);
					__nackConfig.setSendBufferLength(0);
                }
            }

            return __nackConfig;
        }

        /// <summary>
        /// Returns comma-joined members without enclosing braces so callers can add more fields.
        /// </summary>
        private String getPipelineJsonBase() {
            return getPipelineJsonId() + ", " +
                getPipelineJsonLabel() + ", " +
                getPipelineJsonTag() + ", " +
                getPipelineJsonDisabled() + ", " +
                getPipelineJsonInput() + ", " +
                getPipelineJsonOutput();
        }

        private String getPipelineJsonInputs() {
            var jsonArray = new List<String>();

			var inputs = getInputs();
			foreach (var input in inputs) {
                jsonArray.Add(input.getPipelineJsonFromOutput());
            }

            return "\"inputs\": [" + StringExtensions.join(", ", jsonArray.ToArray()) + "]";
        }

        private String getPipelineJsonOutputs() {
            var jsonArray = new List<String>();

			var outputs = getOutputs();
			foreach (var output in outputs) {
                jsonArray.Add(output.getPipelineJsonFromInput());
            }

            return "\"outputs\": [" + StringExtensions.join(", ", jsonArray.ToArray()) + "]";
        }

        private String getPipelineJsonId() {
            return "\"id\": " + JsonSerializer.serializeString(
                getId()
            );
        }

        private String getPipelineJsonLabel() {
            return "\"label\": " + JsonSerializer.serializeString(
                getLabel()
            );
        }

        private String getPipelineJsonTag() {
            return "\"tag\": " + JsonSerializer.serializeString(
                getTag()
            );
        }

        private String getPipelineJsonDisabled() {
            return "\"disabled\": " + (getDisabled() ? "true" : "false");
        }

        private String getPipelineJsonInput() {
            // A missing format is written as the JSON literal null, not as a string.
            return "\"inputFormat\": " + (
                getInputFormat() != null
                    ? JsonSerializer.serializeString(getInputFormat().toString())
                    : "null"
            );
        }

        private String getPipelineJsonOutput() {
            return "\"outputFormat\": " + (
                getOutputFormat() != null
                    ? JsonSerializer.serializeString(getOutputFormat().toString())
                    : "null"
            );
        }

        public virtual MediaFormat getOutputFormat() {
            return _outputFormat;
        }

        public virtual RedFecConfig getRedFecConfig() {

			// Cached on first use like the NACK config. Audio is always disabled. Video is
			// disabled under Passive, and only before the original negotiation starts.
			if(__redFecConfig == null) {
                var disabled = false;
                if(getType() == StreamType.Audio) {
                    disabled = true;
				} else {
					if(! __startedOriginalNegotiation) {
						disabled = getRedFecPolicy() == RedFecPolicy.Passive;
					}
                }
                __redFecConfig = new RedFecConfig();
                __redFecConfig.setDisabled(disabled);
			}
			
			return __redFecConfig;
        }
    }
}
