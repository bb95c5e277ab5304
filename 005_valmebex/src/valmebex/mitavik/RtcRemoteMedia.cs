namespace valmebex.mitavik
{
    using valmebex.mitavik.h264;
    using valmebex.mitavik.vp8;
    using valmebex.mitavik.vp9;
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.util;

    /// <summary>
    /// Represents a RTC remote media object.
    /// </summary>
    public abstract class RtcRemoteMedia : RemoteMedia, IViewSinkableMedia, IViewableMedia
    {
		#region Events

		/// <summary>
		/// Each event is a pair: a handler list and a dispatcher field. The dispatcher is non-null
		/// only while the list has handlers, and the frame handlers test it before firing.
		/// </summary>
		private ArrayList __onActiveAudioConverterChange = new ArrayList();
		/// <summary>
		/// Raised when the active audio converter has changed.
		/// </summary>
		private IAction1 _onActiveAudioConverterChange;
		
		private ArrayList __onActiveAudioDecoderChange = new ArrayList();
		/// <summary>
		/// Raised when the active audio decoder has changed.
		/// </summary>
		private IAction1 _onActiveAudioDecoderChange;
		
		private ArrayList __onActiveAudioDepacketizerChange = new ArrayList();
		/// <summary>
		/// Raised when the active audio depacketizer has changed.
		/// </summary>
		private IAction1 _onActiveAudioDepacketizerChange;
		
		private ArrayList __onActiveAudioSinkChange = new ArrayList();
		/// <summary>
		/// Raised when the active audio sink has changed.
		/// </summary>
		private IAction1 _onActiveAudioSinkChange;
		
		private ArrayList __onActiveAudioSynchronizerChange = new ArrayList();
		/// <summary>
		/// Raised when the active audio synchronizer has changed.
		/// </summary>
		private IAction1 _onActiveAudioSynchronizerChange;
		
		private ArrayList __onActiveVideoConverterChange = new ArrayList();
		/// <summary>
		/// Raised when the active video converter has changed.
		/// </summary>
		private IAction1 _onActiveVideoConverterChange;
		
		private ArrayList __onActiveVideoDecoderChange = new ArrayList();
		/// <summary>
		/// Raised when the active video decoder has changed.
		/// </summary>
		private IAction1 _onActiveVideoDecoderChange;
		
		private ArrayList __onActiveVideoDepacketizerChange = new ArrayList();
		/// <summary>
		/// Raised when the active video depacketizer has changed.
		/// </summary>
		private IAction1 _onActiveVideoDepacketizerChange;
		
		private ArrayList __onActiveVideoSynchronizerChange = new ArrayList();
		/// <summary>
		/// Raised when the active video synchronizer has changed.
		/// </summary>
		private IAction1 _onActiveVideoSynchronizerChange;
		
		#endregion 

        #region Fields

        /// <summary>
        /// Stores the Opus sound config.
        /// </summary>
        private AudioConfig __opusConfig = new AudioConfig(48000, 2);

        /// <summary>
        /// Stores the PCMU sound config.
        /// </summary>
        private AudioConfig __pcmuConfig = new AudioConfig(8000, 1);

        /// <summary>
        /// Stores the PCMA sound config.
        /// </summary>
        private AudioConfig __pcmaConfig = new AudioConfig(8000, 1);

        /// <summary>
        /// Stores the audio recorders
        /// </summary>
        private ArrayList __audioRecorders = new ArrayList();

        /// <summary>
        /// Stores the video recorders
        /// </summary>
        private ArrayList __videoRecorders = new ArrayList();

		/// <summary>
		/// Locks initialize.
		/// </summary>
		private object __initializeLock = new object();

		/// <summary>
		/// Indicates whether remote media has been initialized.
		/// </summary>
		private bool __initialized = false;

		/// <summary>
		/// Specifies whether the audio tracks should be enabled or disabled.
		/// </summary>
		private bool _audioDisabled;
		
		/// <summary>
		/// Specifies whether the video tracks should be enabled or disabled.
		/// </summary>
		private bool _videoDisabled;

		/// <summary>
		/// The context able to provide access to shared AEC state and resources.
		/// </summary>
		private AecContext _aecContext;
		
		/// <summary>
		/// The current frame view.
		/// </summary>
		private ViewSink _viewSink;
	
		/// <summary>
		/// Specifies whether or not Opus should be disabled.
		/// </summary>
		private bool _opusDisabled;

		/// <summary>
		/// The Opus media decoder.
		/// </summary>
		private AudioDecoder _opusDecoder;

		/// <summary>
		/// The Opus depacketizer.
		/// </summary>
		private AudioPipe _opusDepacketizer;

		/// <summary>
		/// The Opus sink.
		/// </summary>
		private AudioSink _opusSink;

		/// <summary>
		/// The Opus sound converter.
		/// </summary>
		private AudioPipe _opusConverter;

		/// <summary>
		/// The Opus synchronizer.
		/// </summary>
		private AudioSynchronizer _opusSynchronizer;
	
		/// <summary>
		/// Specifies whether or not PCMU should be disabled.
		/// </summary>
		private bool _pcmuDisabled;

		/// <summary>
		/// The PCMU media decoder.
		/// </summary>
		private AudioDecoder _pcmuDecoder;

		/// <summary>
		/// The PCMU depacketizer.
		/// </summary>
		private AudioPipe _pcmuDepacketizer;

		/// <summary>
		/// The PCMU sink.
		/// </summary>
		private AudioSink _pcmuSink;

		/// <summary>
		/// The PCMU sound converter.
		/// </summary>
		private AudioPipe _pcmuConverter;

		/// <summary>
		/// The PCMU synchronizer.
		/// </summary>
		private AudioSynchronizer _pcmuSynchronizer;
	
		/// <summary>
		/// Specifies whether or not PCMA should be disabled.
		/// </summary>
		private bool _pcmaDisabled;

		/// <summary>
		/// The PCMA media decoder.
		/// </summary>
		private AudioDecoder _pcmaDecoder;

		/// <summary>
		/// The PCMA depacketizer.
		/// </summary>
		private AudioPipe _pcmaDepacketizer;

		/// <summary>
		/// The PCMA sink.
		/// </summary>
		private AudioSink _pcmaSink;

		/// <summary>
		/// The PCMA sound converter.
		/// </summary>
		private AudioPipe _pcmaConverter;

		/// <summary>
		/// The PCMA synchronizer.
		/// </summary>
		private AudioSynchronizer _pcmaSynchronizer;
	
		/// <summary>
		/// Specifies whether or not VP8 should be disabled.
		/// </summary>
		private bool _vp8Disabled;

		/// <summary>
		/// The VP8 media decoder.
		/// </summary>
		private VideoDecoder _vp8Decoder;

		/// <summary>
		/// The VP8 depacketizer.
		/// </summary>
		private VideoPipe _vp8Depacketizer;

		/// <summary>
		/// The VP8 video converter.
		/// </summary>
		private VideoPipe _vp8Converter;

		/// <summary>
		/// The VP8 synchronizer.
		/// </summary>
		private VideoSynchronizer _vp8Synchronizer;
	
		/// <summary>
		/// Specifies whether or not H264 should be disabled.
		/// </summary>
		private bool _h264Disabled;

		/// <summary>
		/// The H264 media decoder.
		/// </summary>
		private VideoDecoder _h264Decoder;

		/// <summary>
		/// The H264 depacketizer.
		/// </summary>
		private VideoPipe _h264Depacketizer;

		/// <summary>
		/// The H264 video converter.
		/// </summary>
		private VideoPipe _h264Converter;

		/// <summary>
		/// The H264 synchronizer.
		/// </summary>
		private VideoSynchronizer _h264Synchronizer;
	
		/// <summary>
		/// Specifies whether or not VP9 should be disabled.
		/// </summary>
		private bool _vp9Disabled;

		/// <summary>
		/// The VP9 media decoder.
		/// </summary>
		private VideoDecoder _vp9Decoder;

		/// <summary>
		/// The VP9 depacketizer.
		/// </summary>
		private VideoPipe _vp9Depacketizer;

		/// <summary>
		/// The VP9 video converter.
		/// </summary>
		private VideoPipe _vp9Converter;

		/// <summary>
		/// The VP9 synchronizer.
		/// </summary>
		private VideoSynchronizer _vp9Synchronizer;
		
		/// <summary>
		/// The active audio converter.
		/// </summary>
		private AudioPipe _activeAudioConverter;
		
		/// <summary>
		/// The active audio decoder.
		/// </summary>
		private AudioDecoder _activeAudioDecoder;
		
		/// <summary>
		/// The active audio depacketizer.
		/// </summary>
		private AudioPipe _activeAudioDepacketizer;
		
		/// <summary>
		/// The active audio sink.
		/// </summary>
		private AudioSink _activeAudioSink;
		
		/// <summary>
		/// The active audio synchronizer.
		/// </summary>
		private AudioSynchronizer _activeAudioSynchronizer;
		
		/// <summary>
		/// The active video converter.
		/// </summary>
		private VideoPipe _activeVideoConverter;
		
		/// <summary>
		/// The active video decoder.
		/// </summary>
		private VideoDecoder _activeVideoDecoder;
		
		/// <summary>
		/// The active video depacketizer.
		/// </summary>
		private VideoPipe _activeVideoDepacketizer;
		
		/// <summary>
		/// The active video synchronizer.
		/// </summary>
		private VideoSynchronizer _activeVideoSynchronizer;

		/// <summary>
		/// Synchronizes locks specific to the audio recording state.
		/// </summary>
		private object _audioRecordingLock = new object();

		/// <summary>
		/// Synchronizes locks specific to the video recording state.
		/// </summary>
		private object _videoRecordingLock = new object();

		#endregion

		/// <summary>
		/// Sets the active video synchronizer.
		/// </summary>
		private void setActiveVideoSynchronizer(VideoSynchronizer value)
		{
			this._activeVideoSynchronizer = value;
		}

		/// <summary>
		/// Sets the active video converter.
		/// </summary>
		private void setActiveVideoConverter(VideoPipe value)
		{
			this._activeVideoConverter = value;
		}

		/// <summary>
		/// Sets the active video decoder.
		/// </summary>
		private void setActiveVideoDecoder(VideoDecoder value)
		{
			this._activeVideoDecoder = value;
		}

		/// <summary>
		/// Sets the active video depacketizer.
		/// </summary>
		private void setActiveVideoDepacketizer(VideoPipe value)
		{
			this._activeVideoDepacketizer = value;
		}

		/// <summary>
		/// Sets the active audio sink.
		/// </summary>
		private void setActiveAudioSink(AudioSink value)
		{
			this._activeAudioSink = value;
		}

		/// <summary>
		/// Sets the active audio synchronizer.
		/// </summary>
		private void setActiveAudioSynchronizer(AudioSynchronizer value)
		{
			this._activeAudioSynchronizer = value;
		}

		/// <summary>
		/// Sets the active audio converter.
		/// </summary>
		private void setActiveAudioConverter(AudioPipe value)
		{
			this._activeAudioConverter = value;
		}

		/// <summary>
		/// Sets the active audio decoder.
		/// </summary>
		private void setActiveAudioDecoder(AudioDecoder value)
		{
			this._activeAudioDecoder = value;
		}

		/// <summary>
		/// Sets the active audio depacketizer.
		/// </summary>
		private void setActiveAudioDepacketizer(AudioPipe value)
		{
			this._activeAudioDepacketizer = value;
		}

		/// <summary>
		/// Creates and registers audio recorders.
		/// </summary>
		/// <param name="inputFormat"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private AudioSink getAudioRecorder(AudioFormat inputFormat)
        {
            // A null recorder is allowed and means no recording branch for this chain.
            AudioSink audioRecorder = createAudioRecorder(inputFormat);

            if (audioRecorder != null)
            {
                // Recorders start disabled and are switched on only by toggleAudioRecording.
                // Registering the recorder here lets the toggle and destroy reach it.
                audioRecorder.setDisabled(true);
                __audioRecorders.add(audioRecorder);
            }

            return audioRecorder;
        }

		/// <summary>
		/// Gets whether or not acoustic echo cancellation should be disabled.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool getAecDisabled()
        {
            // AEC counts as disabled when there is no context or when audio is off. This single
            // test picks between the per-codec sink path and the shared-mixer path, both in
            // initialize and in createAudioTrack.
            return getAecContext() == null || getAudioDisabled();
        }

		/// <summary>
		/// Gets the AecContext instance. A context is logically able to provide access
		/// to shared AEC state and resources, such as the analysis stream.
		/// </summary>
		public virtual AecContext getAecContext()
		{
			return this._aecContext;
		}

		/// <summary>
		/// Creates and registers video recorders.
		/// </summary>
		/// <param name="inputFormat"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private VideoSink getVideoRecorder(VideoFormat inputFormat)
        {
            VideoSink videoRecorder = createVideoRecorder(inputFormat);

            if (videoRecorder != null)
            {
                // Video recorders start disabled, just like audio ones. toggleVideoRecording
                // enables them, and destroy reaches them through this list.
                videoRecorder.setDisabled(true);
                __videoRecorders.add(videoRecorder);
            }

            return videoRecorder;
        }

		/// <summary>
		/// Whether or not sending and receiving audio should be disabled.
		/// </summary>
		public virtual bool getAudioDisabled()
		{
			return this._audioDisabled;
		}

		/// <summary>
		/// Gets the view sink.
		/// </summary>
		public virtual ViewSink getViewSink()
		{
			return this._viewSink;
		}

		/// <summary>
		/// Gets whether or not Opus should be disabled.
		/// </summary>
		public virtual bool getOpusDisabled()
		{
			return this._opusDisabled;
		}

		/// <summary>
		/// Gets the Opus decoder.
		/// </summary>
		public virtual AudioDecoder getOpusDecoder()
		{
			return this._opusDecoder;
		}

		/// <summary>
		/// Creates and configures the Opus depacketizer. The
		/// default Opus depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioPipe createOpusDepacketizer(AudioConfig config)
		{
			return new valmebex.mitavik.opus.Depacketizer(config);
		}

		/// <summary>
		/// Creates the sink that plays the remote audio.
		/// </summary>
		/// <param name="config">The audio config of the decoded audio.</param>
		protected internal abstract AudioSink createAudioSink(AudioConfig config);

		/// <summary>
		/// Creates the view sink that shows the remote video, or null for none.
		/// </summary>
		protected internal abstract ViewSink createViewSink();

		/// <summary>
		/// Creates an image converter to the given output format.
		/// </summary>
		protected internal abstract VideoPipe createImageConverter(VideoFormat outputFormat);

		protected internal abstract AudioDecoder createOpusDecoder(AudioConfig config);

		protected internal abstract VideoDecoder createVp8Decoder();

		protected internal abstract VideoDecoder createVp9Decoder();

		protected internal abstract VideoDecoder createH264Decoder();

		/// <summary>
		/// Creates a recorder for audio of the given format, or null for none.
		/// </summary>
		protected internal abstract AudioSink createAudioRecorder(AudioFormat inputFormat);

		/// <summary>
		/// Creates a recorder for video of the given format, or null for none.
		/// </summary>
		protected internal abstract VideoSink createVideoRecorder(VideoFormat inputFormat);

		/// <summary>
		/// Creates and configures the sound converter.
		/// The default sound converter will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioPipe createSoundConverter(AudioConfig config)
		{
			return new SoundConverter(config);
		}

		/// <summary>
		/// Gets the Opus sound converter.
		/// </summary>
		public virtual AudioPipe getOpusConverter()
		{
			return this._opusConverter;
		}

		/// <summary>
		/// Creates the audio synchronizer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioSynchronizer createAudioSynchronizer(AudioFormat format)
		{
			return new AudioSynchronizer(format);
		}

		/// <summary>
		/// Gets the Opus depacketizer.
		/// </summary>
		public virtual AudioPipe getOpusDepacketizer()
		{
			return this._opusDepacketizer;
		}

		/// <summary>
		/// Gets the Opus synchronizer.
		/// </summary>
		public virtual AudioSynchronizer getOpusSynchronizer()
		{
			return this._opusSynchronizer;
		}

		/// <summary>
		/// Gets the Opus sink.
		/// </summary>
		public virtual AudioSink getOpusSink()
		{
			return this._opusSink;
		}

		/// <summary>
		/// Builds one codec's receive chain: depacketizer, then decoder, then optional converter,
		/// then optional synchronizer, then sink or AEC output track. A recorder hangs off the
		/// depacketizer. Throws when the decoder or depacketizer is null. Each stage's frame
		/// handler marks it active on its first frame and again whenever another codec's stage has
		/// been active in between. The change event fires only on such a switch, not on every
		/// frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private AudioTrack createAudioTrack(AudioPipe depacketizer, AudioDecoder decoder, AudioPipe converter, AudioSynchronizer synchronizer, AudioSink sink)
		{
			if (decoder == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Can't create remote audio track. Decoder is null."));
			}
			if (depacketizer == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Can't create remote audio track. Depacketizer is null."));
			}
			AudioTrack audioTrack = new AudioTrack(depacketizer);
			depacketizer.addOnProcessFrame(new ActionAdapter(delegate(object frame)
			{
				// This runs on every frame from the processing thread. The comparison keeps the
				// event to one call per switch of the active depacketizer, such as a change of
				// negotiated codec.
				if (!Global.equals(getActiveAudioDepacketizer(), depacketizer))
				{
					setActiveAudioDepacketizer(depacketizer);
					if (this._onActiveAudioDepacketizerChange != null)
					{
						this._onActiveAudioDepacketizerChange.invoke(depacketizer);
					}
				}
			}));
			ArrayList renderTrackList = new ArrayList();
			// The recorder takes the depacketizer's output format, so it records depacketized
			// frames before decoding. It is a sibling of the decoder branch, not part of it.
			AudioSink recorder = getAudioRecorder((AudioFormat)depacketizer.getOutputFormat());
			if (recorder != null)
			{
				renderTrackList.add(new AudioTrack(recorder));
			}
			AudioTrack renderTrack = new AudioTrack(decoder);
			decoder.addOnProcessFrame(new ActionAdapter(delegate(object frame)
			{
				if (!Global.equals(getActiveAudioDecoder(), decoder))
				{
					setActiveAudioDecoder(decoder);
					if (this._onActiveAudioDecoderChange != null)
					{
						this._onActiveAudioDecoderChange.invoke(decoder);
					}
				}
			}));
			// The converter is chained only when echo cancellation is on. initialize creates a
			// converter only in that case, in the context's config, so decoded audio matches what
			// the shared mixer expects.
			if (!getAecDisabled())
			{
				renderTrack = (AudioTrack)renderTrack.next(converter);
				converter.addOnProcessFrame(new ActionAdapter(delegate(object frame)
				{
					if (!Global.equals(getActiveAudioConverter(), converter))
					{
						setActiveAudioConverter(converter);
						if (this._onActiveAudioConverterChange != null)
						{
							this._onActiveAudioConverterChange.invoke(converter);
						}
					}
				}));
			}
			if (synchronizer != null)
			{
				renderTrack = (AudioTrack)renderTrack.next(synchronizer);
				synchronizer.addOnProcessFrame(new ActionAdapter(delegate(object frame)
				{
					if (!Global.equals(getActiveAudioSynchronizer(), synchronizer))
					{
						setActiveAudioSynchronizer(synchronizer);
						if (this._onActiveAudioSynchronizerChange != null)
						{
							this._onActiveAudioSynchronizerChange.invoke(synchronizer);
						}
					}
				}));
			}
			// This is the same test as above, repeated, so both checks must stay in step. A chain
			// that gets a converter also goes to the AEC output track, and a chain without one
			// goes to its own sink.
			if (getAecDisabled())
			{
				renderTrack = (AudioTrack)renderTrack.next(sink);
				sink.addOnProcessFrame(new ActionAdapter(delegate(object frame)
				{
					if (!Global.equals(getActiveAudioSink(), sink))
					{
						setActiveAudioSink(sink);
						if (this._onActiveAudioSinkChange != null)
						{
							this._onActiveAudioSinkChange.invoke(sink);
						}
					}
				}));
			}
			else
			{
				// With echo cancellation on, the chain ends in the shared context's output track
				// instead of a per-codec sink. The active sink is set straight to the context's
				// output mixer sink, without waiting for a frame and without raising the sink
				// change event.
				renderTrack = (AudioTrack)renderTrack.next(new AudioTrack[] { getAecContext().getOutputTrack() });
				setActiveAudioSink(getAecContext().getOutputMixerSink());
			}
			renderTrackList.add(renderTrack);
			// The fan-out sends every depacketized frame to the recorder (when there is one) and
			// to the decode chain. When recording is off the recorder stays in the graph,
			// disabled.
			return (AudioTrack)audioTrack.next((AudioTrack[])renderTrackList.toArray(new AudioTrack[0]));
		}

		/// <summary>
		/// Gets whether or not PCMU should be disabled.
		/// </summary>
		public virtual bool getPcmuDisabled()
		{
			return this._pcmuDisabled;
		}

		/// <summary>
		/// Gets the PCMU decoder.
		/// </summary>
		public virtual AudioDecoder getPcmuDecoder()
		{
			return this._pcmuDecoder;
		}

		/// <summary>
		/// Creates and configures the PCMU decoder.
		/// The default PCMU decoder will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioDecoder createPcmuDecoder(AudioConfig config)
		{
			return new valmebex.mitavik.pcmu.Decoder(config);
		}

		/// <summary>
		/// Creates and configures the PCMU depacketizer. The
		/// default PCMU depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioPipe createPcmuDepacketizer(AudioConfig config)
		{
			return new valmebex.mitavik.pcmu.Depacketizer(config);
		}

		/// <summary>
		/// Gets the PCMU sound converter.
		/// </summary>
		public virtual AudioPipe getPcmuConverter()
		{
			return this._pcmuConverter;
		}

		/// <summary>
		/// Gets the PCMU depacketizer.
		/// </summary>
		public virtual AudioPipe getPcmuDepacketizer()
		{
			return this._pcmuDepacketizer;
		}

		/// <summary>
		/// Gets the PCMU synchronizer.
		/// </summary>
		public virtual AudioSynchronizer getPcmuSynchronizer()
		{
			return this._pcmuSynchronizer;
		}

		/// <summary>
		/// Gets the PCMU sink.
		/// </summary>
		public virtual AudioSink getPcmuSink()
		{
			return this._pcmuSink;
		}

		/// <summary>
		/// Gets whether or not PCMA should be disabled.
		/// </summary>
		public virtual bool getPcmaDisabled()
		{
			return this._pcmaDisabled;
		}

		/// <summary>
		/// Gets the PCMA decoder.
		/// </summary>
		public virtual AudioDecoder getPcmaDecoder()
		{
			return this._pcmaDecoder;
		}

		/// <summary>
		/// Creates and configures the PCMA decoder.
		/// The default PCMA decoder will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioDecoder createPcmaDecoder(AudioConfig config)
		{
			return new valmebex.mitavik.pcma.Decoder(config);
		}

		/// <summary>
		/// Creates and configures the PCMA depacketizer. The
		/// default PCMA depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		/// <param name="config">The expected sound config.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual AudioPipe createPcmaDepacketizer(AudioConfig config)
		{
			return new valmebex.mitavik.pcma.Depacketizer(config);
		}

		/// <summary>
		/// Gets the PCMA sound converter.
		/// </summary>
		public virtual AudioPipe getPcmaConverter()
		{
			return this._pcmaConverter;
		}

		/// <summary>
		/// Gets the PCMA depacketizer.
		/// </summary>
		public virtual AudioPipe getPcmaDepacketizer()
		{
			return this._pcmaDepacketizer;
		}

		/// <summary>
		/// Gets the PCMA synchronizer.
		/// </summary>
		public virtual AudioSynchronizer getPcmaSynchronizer()
		{
			return this._pcmaSynchronizer;
		}

		/// <summary>
		/// Gets the PCMA sink.
		/// </summary>
		public virtual AudioSink getPcmaSink()
		{
			return this._pcmaSink;
		}

		/// <summary>
		/// Whether or not video should be disabled.
		/// </summary>
		public virtual bool getVideoDisabled()
		{
			return this._videoDisabled;
		}

		/// <summary>
		/// Gets whether or not VP8 should be disabled.
		/// </summary>
		public virtual bool getVp8Disabled()
		{
			return this._vp8Disabled;
		}

		/// <summary>
		/// Gets the VP8 media decoder.
		/// </summary>
		public virtual VideoDecoder getVp8Decoder()
		{
			return this._vp8Decoder;
		}

		/// <summary>
		/// Creates the VP8 depacketizer.
		/// The default VP8 depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual VideoPipe createVp8Depacketizer()
		{
			return new valmebex.mitavik.vp8.Depacketizer();
		}

		/// <summary>
		/// Gets the VP8 video converter.
		/// </summary>
		public virtual VideoPipe getVp8Converter()
		{
			return this._vp8Converter;
		}

		/// <summary>
		/// Creates the video synchronizer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual VideoSynchronizer createVideoSynchronizer(VideoFormat format)
		{
			return new VideoSynchronizer(format);
		}

		/// <summary>
		/// Gets the VP8 depacketizer.
		/// </summary>
		public virtual VideoPipe getVp8Depacketizer()
		{
			return this._vp8Depacketizer;
		}

		/// <summary>
		/// Gets the VP8 synchronizer.
		/// </summary>
		public virtual VideoSynchronizer getVp8Synchronizer()
		{
			return this._vp8Synchronizer;
		}

		/// <summary>
		/// This is the video counterpart of createAudioTrack, with no sink argument. The view sink
		/// is appended once by initialize after all codec branches are merged, so every branch
		/// feeds the same view. The converter and synchronizer are each chained only when non-null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private VideoTrack createVideoTrack(VideoPipe depacketizer, VideoDecoder decoder, VideoPipe converter, VideoSynchronizer synchronizer)
		{
			if (decoder == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Can't create remote video track. Decoder is null."));
			}
			if (depacketizer == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Can't create remote video track. Depacketizer is null."));
			}
			VideoTrack videoTrack = new VideoTrack(depacketizer);
			depacketizer.addOnProcessFrame(new ActionAdapter(delegate(object frame)
			{
				if (!Global.equals(getActiveVideoDepacketizer(), depacketizer))
				{
					setActiveVideoDepacketizer(depacketizer);
					if (this._onActiveVideoDepacketizerChange != null)
					{
						this._onActiveVideoDepacketizerChange.invoke(depacketizer);
					}
				}
			}));
			ArrayList renderTrackList = new ArrayList();
			VideoSink recorder = getVideoRecorder((VideoFormat)depacketizer.getOutputFormat());
			if (recorder != null)
			{
				renderTrackList.add(new VideoTrack(recorder));
			}
			VideoTrack renderTrack = new VideoTrack(decoder);
			decoder.addOnProcessFrame(new ActionAdapter(delegate(object frame)
			{
				if (!Global.equals(getActiveVideoDecoder(), decoder))
				{
					setActiveVideoDecoder(decoder);
					if (this._onActiveVideoDecoderChange != null)
					{
						this._onActiveVideoDecoderChange.invoke(decoder);
					}
				}
			}));
			if (converter != null)
			{
				renderTrack = (VideoTrack)renderTrack.next(converter);
				converter.addOnProcessFrame(new ActionAdapter(delegate(object frame)
				{
					if (!Global.equals(getActiveVideoConverter(), converter))
					{
						setActiveVideoConverter(converter);
						if (this._onActiveVideoConverterChange != null)
						{
							this._onActiveVideoConverterChange.invoke(converter);
						}
					}
				}));
			}
			if (synchronizer != null)
			{
				renderTrack = (VideoTrack)renderTrack.next(synchronizer);
				synchronizer.addOnProcessFrame(new ActionAdapter(delegate(object frame)
				{
					if (!Global.equals(getActiveVideoSynchronizer(), synchronizer))
					{
						setActiveVideoSynchronizer(synchronizer);
						if (this._onActiveVideoSynchronizerChange != null)
						{
							this._onActiveVideoSynchronizerChange.invoke(synchronizer);
						}
					}
				}));
			}
			renderTrackList.add(renderTrack);
			return (VideoTrack)videoTrack.next((VideoTrack[])renderTrackList.toArray(new VideoTrack[0]));
		}

		/// <summary>
		/// Gets whether or not H264 should be disabled.
		/// </summary>
		public virtual bool getH264Disabled()
		{
			return this._h264Disabled;
		}

		/// <summary>
		/// Gets the H264 media decoder.
		/// </summary>
		public virtual VideoDecoder getH264Decoder()
		{
			return this._h264Decoder;
		}

		/// <summary>
		/// Creates the H264 depacketizer.
		/// The default H264 depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual VideoPipe createH264Depacketizer()
		{
			return new valmebex.mitavik.h264.Depacketizer();
		}

		/// <summary>
		/// Gets the H264 video converter.
		/// </summary>
		public virtual VideoPipe getH264Converter()
		{
			return this._h264Converter;
		}

		/// <summary>
		/// Gets the H264 depacketizer.
		/// </summary>
		public virtual VideoPipe getH264Depacketizer()
		{
			return this._h264Depacketizer;
		}

		/// <summary>
		/// Gets the H264 synchronizer.
		/// </summary>
		public virtual VideoSynchronizer getH264Synchronizer()
		{
			return this._h264Synchronizer;
		}

		/// <summary>
		/// Gets whether or not VP9 should be disabled.
		/// </summary>
		public virtual bool getVp9Disabled()
		{
			return this._vp9Disabled;
		}

		/// <summary>
		/// Gets the VP9 media decoder.
		/// </summary>
		public virtual VideoDecoder getVp9Decoder()
		{
			return this._vp9Decoder;
		}

		/// <summary>
		/// Creates the VP9 depacketizer.
		/// The default VP9 depacketizer will be created if this method is not
		/// overridden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual VideoPipe createVp9Depacketizer()
		{
			return new valmebex.mitavik.vp9.Depacketizer();
		}

		/// <summary>
		/// Gets the VP9 video converter.
		/// </summary>
		public virtual VideoPipe getVp9Converter()
		{
			return this._vp9Converter;
		}

		/// <summary>
		/// Gets the VP9 depacketizer.
		/// </summary>
		public virtual VideoPipe getVp9Depacketizer()
		{
			return this._vp9Depacketizer;
		}

		/// <summary>
		/// Gets the VP9 synchronizer.
		/// </summary>
		public virtual VideoSynchronizer getVp9Synchronizer()
		{
			return this._vp9Synchronizer;
		}

		/// <summary>
		/// Initializes the remote media. The track configs can be used to filter out certain media types
		/// locally. This is useful when your application supports multiple codecs and you need to know
		/// when certain remote devices are joining whether they support your desired codec. If you then
		/// proceed to negotiate the desired codec with the remote device, and MitaVik locally rejects the
		/// codec, the local and remote descriptions will not match, causing a media error.
		/// </summary>
		/// <param name="audioTrackConfig">The audio track config. Specify null to accept all audio formats.</param>
		/// <param name="videoTrackConfig">The video track config. Specify null to accept all video formats.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool initialize(RtcAudioTrackConfig audioTrackConfig, RtcVideoTrackConfig videoTrackConfig)
		{
			lock (__initializeLock)
			{
				// Initialization is one-shot. A second call returns false and builds nothing. The
				// flag is set before any building, so a build that throws still counts as done and
				// every later call returns false.
				if (__initialized)
				{
					return false;
				}
				else
				{
					// Only the flag check is locked. The build below runs outside the lock, but
					// the flag already keeps other callers out.
					__initialized = true;
				}
			}
			// A null config leaves the codec disabled flags as they are, false unless set before.
			// So null accepts every codec.
			if (audioTrackConfig != null)
			{
				setOpusDisabled(audioTrackConfig.getOpusDisabled());
				setPcmuDisabled(audioTrackConfig.getPcmuDisabled());
				setPcmaDisabled(audioTrackConfig.getPcmaDisabled());
			}
			if (videoTrackConfig != null)
			{
				setVp8Disabled(videoTrackConfig.getVp8Disabled());
				setH264Disabled(videoTrackConfig.getH264Disabled());
				setVp9Disabled(videoTrackConfig.getVp9Disabled());
			}
			try
			{
				if (!getAudioDisabled())
				{
					// The root track has no element of its own. It fans out to one branch per
					// codec that was built.
					AudioTrack audioTrack = new AudioTrack();
					ArrayList audioTrackList = new ArrayList();
					// Opus
					if (!getOpusDisabled())
					{
						try 
						{
							// A decoder that fails to build is logged and skipped. The codec then
							// gets no chain, and the other codecs still get built.
							setOpusDecoder(createOpusDecoder(__opusConfig));
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote Opus decoder.", ex);
						}
						if (getOpusDecoder() != null)
						{
							// The depacketizer takes the decoder's input config, so both sides of
							// that link agree on rate and channels.
							setOpusDepacketizer(createOpusDepacketizer(getOpusDecoder().getInputConfig()));
							// Sink
							if (getAecDisabled())
							{
								setOpusSink(createAudioSink(getOpusDecoder().getOutputConfig()));
							}
							else
							{
								// In AEC mode the converter resamples to the shared context's
								// config. The sink is the context's shared output mixer sink, not
								// a sink owned by this media.
								setOpusConverter(createSoundConverter(getAecContext().getConfig()));
								setOpusSink(getAecContext().getOutputMixerSink());
							}
							// Synchronizer
							if (getOpusConverter() == null)
							{
								setOpusSynchronizer(createAudioSynchronizer((AudioFormat)getOpusDecoder().getOutputFormat()));
							}
							else
							{
								setOpusSynchronizer(createAudioSynchronizer((AudioFormat)getOpusConverter().getOutputFormat()));
							}
							audioTrackList.add(createAudioTrack(getOpusDepacketizer(), getOpusDecoder(), getOpusConverter(), getOpusSynchronizer(), getOpusSink()));
						}
					}
					// PCMU
					if (!getPcmuDisabled())
					{
						try 
						{
							setPcmuDecoder(createPcmuDecoder(__pcmuConfig));
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote PCMU decoder.", ex);
						}
						if (getPcmuDecoder() != null)
						{
							setPcmuDepacketizer(createPcmuDepacketizer(getPcmuDecoder().getInputConfig()));
							// Sink
							if (getAecDisabled())
							{
								setPcmuSink(createAudioSink(getPcmuDecoder().getOutputConfig()));
							}
							else
							{
								setPcmuConverter(createSoundConverter(getAecContext().getConfig()));
								setPcmuSink(getAecContext().getOutputMixerSink());
							}
							// Synchronizer
							if (getPcmuConverter() == null)
							{
								setPcmuSynchronizer(createAudioSynchronizer((AudioFormat)getPcmuDecoder().getOutputFormat()));
							}
							else
							{
								setPcmuSynchronizer(createAudioSynchronizer((AudioFormat)getPcmuConverter().getOutputFormat()));
							}
							audioTrackList.add(createAudioTrack(getPcmuDepacketizer(), getPcmuDecoder(), getPcmuConverter(), getPcmuSynchronizer(), getPcmuSink()));
						}
					}
					// PCMA
					if (!getPcmaDisabled())
					{
						try 
						{
							setPcmaDecoder(createPcmaDecoder(__pcmaConfig));
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote PCMA decoder.", ex);
						}
						if (getPcmaDecoder() != null)
						{
							setPcmaDepacketizer(createPcmaDepacketizer(getPcmaDecoder().getInputConfig()));
							// Sink
							if (getAecDisabled())
							{
								setPcmaSink(createAudioSink(getPcmaDecoder().getOutputConfig()));
							}
							else
							{
								setPcmaConverter(createSoundConverter(getAecContext().getConfig()));
								setPcmaSink(getAecContext().getOutputMixerSink());
							}
							// Synchronizer
							if (getPcmaConverter() == null)
							{
								setPcmaSynchronizer(createAudioSynchronizer((AudioFormat)getPcmaDecoder().getOutputFormat()));
							}
							else
							{
								setPcmaSynchronizer(createAudioSynchronizer((AudioFormat)getPcmaConverter().getOutputFormat()));
							}
							audioTrackList.add(createAudioTrack(getPcmaDepacketizer(), getPcmaDecoder(), getPcmaConverter(), getPcmaSynchronizer(), getPcmaSink()));
						}
					}
					// Populate audio track list
					if (ArrayListExtensions.getCount(audioTrackList) > 0)
					{
						audioTrack = (AudioTrack)audioTrack.next((AudioTrack[])audioTrackList.toArray(new AudioTrack[0]));
					}
					else
					{
						Log.error("Could not initialize remote media. No audio encoders initialized. Check the logs for more detail.");
					}
					// The audio track is added even when no codec was built.
					addAudioTrack(audioTrack);
				}
				if (!getVideoDisabled())
				{
					// Video follows the same pattern as audio: a root track fanned out to one
					// branch per codec that was built.
					VideoTrack videoTrack = new VideoTrack();
					ArrayList videoTrackList = new ArrayList();
					// Sink
					try 
					{
						// The view sink is built before the codecs because each video converter
						// targets the sink's input format. If this fails, the error is logged, no
						// converters are made, and video decodes with no view.
						setViewSink(createViewSink());
					}
					catch (java.lang.Exception ex)
					{
						valmebex.mitavik.Log.error("Could not create remote view sink.", ex);
					}
					// VP8
					if (!getVp8Disabled())
					{
						try 
						{
							setVp8Decoder(createVp8Decoder());
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote VP8 decoder.", ex);
						}
						if (getVp8Decoder() != null)
						{
							// Video depacketizers take no config. The decoder is still built
							// first, so a failed decoder means no depacketizer is made either.
							setVp8Depacketizer(createVp8Depacketizer());
							// Converter
							if (getViewSink() != null)
							{
								// A converter exists only when there is a view sink. It converts
								// decoded images to the sink's input format.
								setVp8Converter(createImageConverter((VideoFormat)getViewSink().getInputFormat()));
							}
							// Synchronizer
							if (getVp8Converter() == null)
							{
								setVp8Synchronizer(createVideoSynchronizer((VideoFormat)getVp8Decoder().getOutputFormat()));
							}
							else
							{
								setVp8Synchronizer(createVideoSynchronizer((VideoFormat)getVp8Converter().getOutputFormat()));
							}
							videoTrackList.add(createVideoTrack(getVp8Depacketizer(), getVp8Decoder(), getVp8Converter(), getVp8Synchronizer()));
						}
					}
					// H264
					if (!getH264Disabled())
					{
						try 
						{
							setH264Decoder(createH264Decoder());
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote H.264 decoder.", ex);
						}
						if (getH264Decoder() != null)
						{
							setH264Depacketizer(createH264Depacketizer());
							// Converter
							if (getViewSink() != null)
							{
								setH264Converter(createImageConverter((VideoFormat)getViewSink().getInputFormat()));
							}
							// Synchronizer
							if (getH264Converter() == null)
							{
								setH264Synchronizer(createVideoSynchronizer((VideoFormat)getH264Decoder().getOutputFormat()));
							}
							else
							{
								setH264Synchronizer(createVideoSynchronizer((VideoFormat)getH264Converter().getOutputFormat()));
							}
							videoTrackList.add(createVideoTrack(getH264Depacketizer(), getH264Decoder(), getH264Converter(), getH264Synchronizer()));
						}
					}
					// VP9
					if (!getVp9Disabled())
					{
						try 
						{
							setVp9Decoder(createVp9Decoder());
						}
						catch (java.lang.Exception ex)
						{
							valmebex.mitavik.Log.error("Could not create remote VP9 decoder.", ex);
						}
						if (getVp9Decoder() != null)
						{
							setVp9Depacketizer(createVp9Depacketizer());
							// Converter
							if (getViewSink() != null)
							{
								setVp9Converter(createImageConverter((VideoFormat)getViewSink().getInputFormat()));
							}
							// Synchronizer
							if (getVp9Converter() == null)
							{
								setVp9Synchronizer(createVideoSynchronizer((VideoFormat)getVp9Decoder().getOutputFormat()));
							}
							else
							{
								setVp9Synchronizer(createVideoSynchronizer((VideoFormat)getVp9Converter().getOutputFormat()));
							}
							videoTrackList.add(createVideoTrack(getVp9Depacketizer(), getVp9Decoder(), getVp9Converter(), getVp9Synchronizer()));
						}
					}
					// Populate video track list
					if (ArrayListExtensions.getCount(videoTrackList) > 0)
					{
						videoTrack = (VideoTrack)videoTrack.next((VideoTrack[])videoTrackList.toArray(new VideoTrack[0]));
					}
					else
					{
						Log.error("Could not initialize remote media. No video encoders initialized. Check the logs for more detail.");
					}
					// Populate track with sink
					if (getViewSink() != null)
					{
						// The single view sink goes after the merged codec branches, so all codecs
						// render into one view.
						videoTrack = (VideoTrack)videoTrack.next(getViewSink());
					}
					// The video track is added even when it has neither codec branches nor a view
					// sink.
					addVideoTrack(videoTrack);
				}
			}
			catch (java.lang.Exception ex)
			{
				valmebex.mitavik.Log.error("Error occured while initializing remote media.", ex);
				// Any failure during building is logged, then rethrown wrapped. initialize has
				// already been marked done by this point.
				throw new java.lang.RuntimeException(ex);
			}
			return true;
		}

		/// <summary>
		/// Initializes the remote media.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool initialize()
		{
			// Same as passing no track configs: every codec not already disabled is attempted.
			return initialize(null, null);
		}

		/// <summary>
		/// Sets whether or not sending and receiving audio should be disabled.
		/// </summary>
		private void setAudioDisabled(bool value)
		{
			this._audioDisabled = value;
		}

		/// <summary>
		/// Sets whether or not video should be disabled.
		/// </summary>
		private void setVideoDisabled(bool value)
		{
			this._videoDisabled = value;
		}

		private void setAecContext(AecContext value)
		{
			this._aecContext = value;
		}

		/// <summary>
		/// Sets the view sink.
		/// </summary>
		private void setViewSink(ViewSink value)
		{
			this._viewSink = value;
		}

		/// <summary>
		/// Sets whether or not Opus should be disabled.
		/// </summary>
		private void setOpusDisabled(bool value)
		{
			this._opusDisabled = value;
		}

		/// <summary>
		/// Sets the Opus decoder.
		/// </summary>
		private void setOpusDecoder(AudioDecoder value)
		{
			this._opusDecoder = value;
		}

		/// <summary>
		/// Sets the Opus depacketizer.
		/// </summary>
		private void setOpusDepacketizer(AudioPipe value)
		{
			this._opusDepacketizer = value;
		}

		/// <summary>
		/// Sets the Opus sink.
		/// </summary>
		private void setOpusSink(AudioSink value)
		{
			this._opusSink = value;
		}

		/// <summary>
		/// Sets the Opus sound converter.
		/// </summary>
		private void setOpusConverter(AudioPipe value)
		{
			this._opusConverter = value;
		}

		/// <summary>
		/// Sets the Opus synchronizer.
		/// </summary>
		private void setOpusSynchronizer(AudioSynchronizer value)
		{
			this._opusSynchronizer = value;
		}

		/// <summary>
		/// Sets whether or not PCMU should be disabled.
		/// </summary>
		private void setPcmuDisabled(bool value)
		{
			this._pcmuDisabled = value;
		}

		/// <summary>
		/// Sets the PCMU decoder.
		/// </summary>
		private void setPcmuDecoder(AudioDecoder value)
		{
			this._pcmuDecoder = value;
		}

		/// <summary>
		/// Sets the PCMU depacketizer.
		/// </summary>
		private void setPcmuDepacketizer(AudioPipe value)
		{
			this._pcmuDepacketizer = value;
		}

		/// <summary>
		/// Sets the PCMU sink.
		/// </summary>
		private void setPcmuSink(AudioSink value)
		{
			this._pcmuSink = value;
		}

		/// <summary>
		/// Sets the PCMU sound converter.
		/// </summary>
		private void setPcmuConverter(AudioPipe value)
		{
			this._pcmuConverter = value;
		}

		/// <summary>
		/// Sets the PCMU synchronizer.
		/// </summary>
		private void setPcmuSynchronizer(AudioSynchronizer value)
		{
			this._pcmuSynchronizer = value;
		}

		/// <summary>
		/// Sets whether or not PCMA should be disabled.
		/// </summary>
		private void setPcmaDisabled(bool value)
		{
			this._pcmaDisabled = value;
		}

		/// <summary>
		/// Sets the PCMA decoder.
		/// </summary>
		private void setPcmaDecoder(AudioDecoder value)
		{
			this._pcmaDecoder = value;
		}

		/// <summary>
		/// Sets the PCMA depacketizer.
		/// </summary>
		private void setPcmaDepacketizer(AudioPipe value)
		{
			this._pcmaDepacketizer = value;
		}

		/// <summary>
		/// Sets the PCMA sink.
		/// </summary>
		private void setPcmaSink(AudioSink value)
		{
			this._pcmaSink = value;
		}

		/// <summary>
		/// Sets the PCMA sound converter.
		/// </summary>
		private void setPcmaConverter(AudioPipe value)
		{
			this._pcmaConverter = value;
		}

		/// <summary>
		/// Sets the PCMA synchronizer.
		/// </summary>
		private void setPcmaSynchronizer(AudioSynchronizer value)
		{
			this._pcmaSynchronizer = value;
		}

		/// <summary>
		/// Sets whether or not VP8 should be disabled.
		/// </summary>
		private void setVp8Disabled(bool value)
		{
			this._vp8Disabled = value;
		}

		/// <summary>
		/// Sets the VP8 media decoder.
		/// </summary>
		private void setVp8Decoder(VideoDecoder value)
		{
			this._vp8Decoder = value;
		}

		/// <summary>
		/// Sets the VP8 depacketizer.
		/// </summary>
		private void setVp8Depacketizer(VideoPipe value)
		{
			this._vp8Depacketizer = value;
		}

		/// <summary>
		/// Sets the VP8 video converter.
		/// </summary>
		private void setVp8Converter(VideoPipe value)
		{
			this._vp8Converter = value;
		}

		/// <summary>
		/// Sets the VP8 synchronizer.
		/// </summary>
		private void setVp8Synchronizer(VideoSynchronizer value)
		{
			this._vp8Synchronizer = value;
		}

		/// <summary>
		/// Sets whether or not H264 should be disabled.
		/// </summary>
		private void setH264Disabled(bool value)
		{
			this._h264Disabled = value;
		}

		/// <summary>
		/// Sets the H264 media decoder.
		/// </summary>
		private void setH264Decoder(VideoDecoder value)
		{
			this._h264Decoder = value;
		}

		/// <summary>
		/// Sets the H264 depacketizer.
		/// </summary>
		private void setH264Depacketizer(VideoPipe value)
		{
			this._h264Depacketizer = value;
		}

		/// <summary>
		/// Sets the H264 video converter.
		/// </summary>
		private void setH264Converter(VideoPipe value)
		{
			this._h264Converter = value;
		}

		/// <summary>
		/// Sets the H264 synchronizer.
		/// </summary>
		private void setH264Synchronizer(VideoSynchronizer value)
		{
			this._h264Synchronizer = value;
		}

		/// <summary>
		/// Sets whether or not VP9 should be disabled.
		/// </summary>
		private void setVp9Disabled(bool value)
		{
			this._vp9Disabled = value;
		}

		/// <summary>
		/// Sets the VP9 media decoder.
		/// </summary>
		private void setVp9Decoder(VideoDecoder value)
		{
			this._vp9Decoder = value;
		}

		/// <summary>
		/// Sets the VP9 depacketizer.
		/// </summary>
		private void setVp9Depacketizer(VideoPipe value)
		{
			this._vp9Depacketizer = value;
		}

		/// <summary>
		/// Sets the VP9 video converter.
		/// </summary>
		private void setVp9Converter(VideoPipe value)
		{
			this._vp9Converter = value;
		}

		/// <summary>
		/// Sets the VP9 synchronizer.
		/// </summary>
		private void setVp9Synchronizer(VideoSynchronizer value)
		{
			this._vp9Synchronizer = value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RtcRemoteMedia"/> class.
		/// </summary>
		/// <param name="aecContext">The <see cref="AecContext" /> to use for managing
		/// audio echo cancellation or noise reduction. This should be a shared instance across the entire application runtime.</param>
		/// <param name="disableAudio">Whether or not to specifically disable audio. Pass in <c>true</c> and <c>false</c> otherwise.</param>
		/// <param name="disableVideo">Whether or not to specifically disable video. Pass in <c>true</c> and <c>false</c> otherwise.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RtcRemoteMedia(bool disableAudio, bool disableVideo, AecContext aecContext)
		{
			// The dispatchers start null, so no event fires until a handler is added.
			_onActiveAudioConverterChange = null;
			_onActiveAudioDecoderChange = null;
			_onActiveAudioDepacketizerChange = null;
			_onActiveAudioSinkChange = null;
			_onActiveAudioSynchronizerChange = null;
			_onActiveVideoConverterChange = null;
			_onActiveVideoDecoderChange = null;
			_onActiveVideoDepacketizerChange = null;
			_onActiveVideoSynchronizerChange = null;
		// A context whose processor is not in the Initialized state is dropped, which turns AEC
		// off for this media (see getAecDisabled). A context with a null processor passes this
		// check and is kept.
		if ((aecContext != null) && (aecContext.getProcessor() != null) && (!valmebex.mitavik.Global.equals(aecContext.getProcessor().getState(), MediaPipeState.Initialized)))
		{
			Log.warn("Remote media received a reference to a destroyed AEC context. AEC will be disabled.");
			aecContext = null;
		}
		setAudioDisabled(disableAudio);
		setVideoDisabled(disableVideo);
		// The disabled flags and the AEC context are fixed here. They have private setters, so the
		// AEC choice made in initialize cannot change later.
		setAecContext(aecContext);
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveAudioConverterChange event
		/// occurs. The event is raised when the active audio converter has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveAudioConverterChange(IAction1 value)
		{
			// A null handler is ignored. The same handler added twice is stored twice and runs
			// twice per event.
			if (value != null)
			{
			// The dispatcher is created on the first add. It copies the list before each dispatch,
			// so a handler may add or remove handlers while it runs without breaking the loop.
			if (this._onActiveAudioConverterChange == null)
			{
				this._onActiveAudioConverterChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveAudioConverterChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveAudioConverterChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveAudioDecoderChange event
		/// occurs. The event is raised when the active audio decoder has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveAudioDecoderChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveAudioDecoderChange == null)
			{
				this._onActiveAudioDecoderChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveAudioDecoderChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveAudioDecoderChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveAudioDepacketizerChange event
		/// occurs. The event is raised when the active audio depacketizer has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveAudioDepacketizerChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveAudioDepacketizerChange == null)
			{
				this._onActiveAudioDepacketizerChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveAudioDepacketizerChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveAudioDepacketizerChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveAudioSinkChange event
		/// occurs. The event is raised when the active audio sink has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveAudioSinkChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveAudioSinkChange == null)
			{
				this._onActiveAudioSinkChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveAudioSinkChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveAudioSinkChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveAudioSynchronizerChange event
		/// occurs. The event is raised when the active audio synchronizer has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveAudioSynchronizerChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveAudioSynchronizerChange == null)
			{
				this._onActiveAudioSynchronizerChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveAudioSynchronizerChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveAudioSynchronizerChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveVideoConverterChange event
		/// occurs. The event is raised when the active video converter has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveVideoConverterChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveVideoConverterChange == null)
			{
				this._onActiveVideoConverterChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveVideoConverterChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveVideoConverterChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveVideoDecoderChange event
		/// occurs. The event is raised when the active video decoder has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveVideoDecoderChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveVideoDecoderChange == null)
			{
				this._onActiveVideoDecoderChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveVideoDecoderChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveVideoDecoderChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveVideoDepacketizerChange event
		/// occurs. The event is raised when the active video depacketizer has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveVideoDepacketizerChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveVideoDepacketizerChange == null)
			{
				this._onActiveVideoDepacketizerChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveVideoDepacketizerChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveVideoDepacketizerChange.add(value);
			}
		}

		/// <summary>
		/// Adds a handler to be invoked when the OnActiveVideoSynchronizerChange event
		/// occurs. The event is raised when the active video synchronizer has changed.
		/// </summary>
		/// <param name="value">The handler to be invoked.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addOnActiveVideoSynchronizerChange(IAction1 value)
		{
			if (value != null)
			{
			if (this._onActiveVideoSynchronizerChange == null)
			{
				this._onActiveVideoSynchronizerChange = new ActionAdapter(delegate(object p0)
				{
					foreach (IAction1 v in new ArrayList(__onActiveVideoSynchronizerChange))
					{
						v.invoke(p0);
					}
				});
			}
				__onActiveVideoSynchronizerChange.add(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void destroy()
		{
			// The audio outputs are detached from the shared AEC output mixer before teardown.
			// That mixer belongs to the shared context and outlives this media.
			if (!getAecDisabled() && getAudioTrack() != null)
			{
				foreach (IAudioOutput renderTrackGeneric in ((AudioTrack)getAudioTrack()).getOutputs())
				{
					renderTrackGeneric.removeOutput(getAecContext().getOutputMixer());
				}
			}
			// Recorders marked persistent survive this media's destroy. All others are destroyed
			// here.
			foreach (AudioSink audioRecorder in __audioRecorders)
			{
				if (!audioRecorder.getPersistent())
				{
					audioRecorder.destroy();
				}
			}
			foreach (VideoSink videoRecorder in __videoRecorders)
			{
				if (!videoRecorder.getPersistent())
				{
					videoRecorder.destroy();
				}
			}
			// The base teardown runs last, after the mixer links and recorders are handled.
			base.destroy();
		}

		/// <summary>
		/// Gets the active audio converter.
		/// </summary>
		/// <returns>The active audio converter.</returns>
		public virtual AudioPipe getActiveAudioConverter()
		{
			return this._activeAudioConverter;
		}

		/// <summary>
		/// Gets the active audio decoder.
		/// </summary>
		/// <returns>The active audio decoder.</returns>
		public virtual AudioDecoder getActiveAudioDecoder()
		{
			return this._activeAudioDecoder;
		}

		/// <summary>
		/// Gets the active audio depacketizer.
		/// </summary>
		/// <returns>The active audio depacketizer.</returns>
		public virtual AudioPipe getActiveAudioDepacketizer()
		{
			return this._activeAudioDepacketizer;
		}

		/// <summary>
		/// Gets the active audio sink.
		/// </summary>
		/// <returns>The active audio sink.</returns>
		public virtual AudioSink getActiveAudioSink()
		{
			return this._activeAudioSink;
		}

		/// <summary>
		/// Gets the active audio synchronizer.
		/// </summary>
		/// <returns>The active audio synchronizer.</returns>
		public virtual AudioSynchronizer getActiveAudioSynchronizer()
		{
			return this._activeAudioSynchronizer;
		}

		/// <summary>
		/// Gets the active video converter.
		/// </summary>
		/// <returns>The active video converter.</returns>
		public virtual VideoPipe getActiveVideoConverter()
		{
			return this._activeVideoConverter;
		}

		/// <summary>
		/// Gets the active video decoder.
		/// </summary>
		/// <returns>The active video decoder.</returns>
		public virtual VideoDecoder getActiveVideoDecoder()
		{
			return this._activeVideoDecoder;
		}

		/// <summary>
		/// Gets the active video depacketizer.
		/// </summary>
		/// <returns>The active video depacketizer.</returns>
		public virtual VideoPipe getActiveVideoDepacketizer()
		{
			return this._activeVideoDepacketizer;
		}

		/// <summary>
		/// Gets the active video synchronizer.
		/// </summary>
		/// <returns>The active video synchronizer.</returns>
		public virtual VideoSynchronizer getActiveVideoSynchronizer()
		{
			return this._activeVideoSynchronizer;
		}

		/// <summary>
		/// Gets the most current inputs from the track.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IAudioInput[] getAudioInputs()
		{
			// Returns null, not an empty array, when there is no audio track, for example when
			// audio was disabled or initialize was not called.
			return (getAudioTrack() != null) ? ((IAudioInput[])((AudioTrack)getAudioTrack()).getInputs()) : null;
		}

		/// <summary>
		/// Gets the most current inputs from the track.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IVideoInput[] getVideoInputs()
		{
			// Returns null when there is no video track.
			return (getVideoTrack() != null) ? ((IVideoInput[])((VideoTrack)getVideoTrack()).getInputs()) : null;
		}

		/// <summary>
		/// Gets the video track's view.
		/// </summary>
		/// <returns>The video track's view.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getView()
		{
			// Returns null when no view sink was built.
			return (getViewSink() != null) ? getViewSink().getView() : null;
		}

        /// <summary>
        /// Explicit implementation of the interface member. It returns the same view sink as the
        /// public getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IViewSink IViewSinkableMedia.getViewSink()
        {
            return getViewSink();
        }

		/// <summary>
		/// Removes a handler added with AddOnActiveAudioConverterChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveAudioConverterChange(IAction1 value)
		{
			{
				// A handler passed in as a delegate wrapper is matched by its id to the instance
				// stored at add time. That way a new wrapper around the same delegate still
				// removes the stored one.
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveAudioConverterChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				// This removes one stored occurrence. A handler added twice needs two removes.
				__onActiveAudioConverterChange.remove(value);
				// Once the list is empty the dispatcher is cleared, so the frame handlers skip the
				// call entirely.
				if (__onActiveAudioConverterChange.size() == 0)
				{
					_onActiveAudioConverterChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveAudioDecoderChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveAudioDecoderChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveAudioDecoderChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveAudioDecoderChange.remove(value);
				if (__onActiveAudioDecoderChange.size() == 0)
				{
					_onActiveAudioDecoderChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveAudioDepacketizerChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveAudioDepacketizerChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveAudioDepacketizerChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveAudioDepacketizerChange.remove(value);
				if (__onActiveAudioDepacketizerChange.size() == 0)
				{
					_onActiveAudioDepacketizerChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveAudioSinkChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveAudioSinkChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveAudioSinkChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveAudioSinkChange.remove(value);
				if (__onActiveAudioSinkChange.size() == 0)
				{
					_onActiveAudioSinkChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveAudioSynchronizerChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveAudioSynchronizerChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveAudioSynchronizerChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveAudioSynchronizerChange.remove(value);
				if (__onActiveAudioSynchronizerChange.size() == 0)
				{
					_onActiveAudioSynchronizerChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveVideoConverterChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveVideoConverterChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveVideoConverterChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveVideoConverterChange.remove(value);
				if (__onActiveVideoConverterChange.size() == 0)
				{
					_onActiveVideoConverterChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveVideoDecoderChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveVideoDecoderChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveVideoDecoderChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveVideoDecoderChange.remove(value);
				if (__onActiveVideoDecoderChange.size() == 0)
				{
					_onActiveVideoDecoderChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveVideoDepacketizerChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveVideoDepacketizerChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveVideoDepacketizerChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveVideoDepacketizerChange.remove(value);
				if (__onActiveVideoDepacketizerChange.size() == 0)
				{
					_onActiveVideoDepacketizerChange = null;
				}
			}
		}

		/// <summary>
		/// Removes a handler added with AddOnActiveVideoSynchronizerChange.
		/// </summary>
		/// <param name="value">The delegate to remove.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeOnActiveVideoSynchronizerChange(IAction1 value)
		{
			{
				if (value is IActionDelegate1)
				{
					IAction1 valueFromStore = Global.findIActionDelegate1WithId(__onActiveVideoSynchronizerChange, ((IActionDelegate1)value).getId());
					if (valueFromStore != null)
					{
						value = valueFromStore;
					}
				}
				__onActiveVideoSynchronizerChange.remove(value);
				if (__onActiveVideoSynchronizerChange.size() == 0)
				{
					_onActiveVideoSynchronizerChange = null;
				}
			}
		}

		/// <summary>
		/// Toggles the audio output to a recorder, if such a recorder is defined in the media object.
		/// </summary>
		/// <returns>Current recording status for the associated audio stream. Returns <c>true</c> if audio is being recorded and <c>false</c> for unrecording audio state.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool toggleAudioRecording()
		{
			lock (_audioRecordingLock)
			{
				// The view sink's recording flag is on while either audio or video is recording.
				// So turning audio off leaves it on if video is still recording.
				setIsRecordingAudio(!getIsRecordingAudio());
				if (getViewSink() != null)
				{
					getViewSink().setIsRecording(getIsRecordingVideo() || getIsRecordingAudio());
				}
				// Every recorder made by initialize follows the toggle, one per audio codec chain.
				foreach (AudioSink audioRecorder in __audioRecorders)
				{
					audioRecorder.setDisabled(!getIsRecordingAudio());
				}
				return getIsRecordingAudio();
			}
		}

		/// <summary>
		/// Toggles the video output to a recorder, if such a recorder is defined in the media object.
		/// </summary>
		/// <returns>Current recording status for the associated video stream. Returns <c>true</c> if video is being recorded and <c>false</c> for unrecording video state.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool toggleVideoRecording()
		{
			// Video recording uses its own lock, separate from the audio lock, so the two toggles
			// do not block each other.
			lock (_videoRecordingLock)
			{
				setIsRecordingVideo(!getIsRecordingVideo());
				if (getViewSink() != null)
				{
					getViewSink().setIsRecording(getIsRecordingVideo() || getIsRecordingAudio());
				}
				foreach (VideoSink videoRecorder in __videoRecorders)
				{
					// The recorders are disabled rather than removed, so they stay in the graph
					// and can be enabled again.
					videoRecorder.setDisabled(!getIsRecordingVideo());
				}
				return getIsRecordingVideo();
			}
		}

		/// <summary>
		/// Wraps a delegate as a single-argument action.
		/// </summary>
		private sealed class ActionAdapter : IAction1
		{
			/// <summary>
			/// Adapts a C# delegate to the single-argument action interface that the pipeline and
			/// the event dispatchers use.
			/// </summary>
			private readonly Action<object> _callback;

			public ActionAdapter(Action<object> callback)
			{
				this._callback = callback;
			}

			public void invoke(object obj)
			{
				this._callback(obj);
			}
		}
    }
}
