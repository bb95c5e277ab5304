/*
 * Builds and owns the local audio and video capture graphs for real-time media. In each graph one
 * capture source fans out to one branch per enabled codec. The constructor only records the
 * disabled flags, the codec configs and an optional AEC context. initialize runs once: it calls
 * the factory methods a subclass supplies for the sources, encoders, converters, view sink and
 * recorders, wires the results into tracks and hands those tracks to the base media. Per-frame
 * trackers on each branch record which converter, encoder and packetizer are active, and raise
 * change events. Recording toggles and recorder-source events decide which recorder sinks are
 * enabled.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using valmebex.mitavik.opus;
    using valmebex.mitavik.pcmu;
    using valmebex.mitavik.pcma;
    using valmebex.mitavik.h264;
    using valmebex.mitavik.vp8;
    using valmebex.mitavik.vp9;

    /// <summary>
    /// Represents RTC local media. The local media is a media source, such as a webcam or microphone.
    /// The local media is used when initializing a local stream or an RTC connection.
    /// </summary>
    public abstract partial class RtcLocalMedia : LocalMedia, IViewSinkableMedia, IViewableMedia
    {
		/// <summary>
		/// Every audio recorder sink returned by GetAudioRecorder, in the order the codec branches
		/// were built (Opus, PCMU, PCMA). toggleAudioRecording, the recorder-source handlers and
		/// destroy all walk this list.
		/// </summary>
		internal java.util.ArrayList __audioRecorders;
		/// <summary>
		/// Guards only the check-and-set of __initialized, so two concurrent initialize calls
		/// cannot both build pipelines. The building itself runs outside the lock.
		/// </summary>
		internal object __initializeLock;
		/// <summary>
		/// Set to true as the first step of initialize and never reset in this class. A second call
		/// therefore returns false even when the first call threw partway through building.
		/// </summary>
		internal bool __initialized;
		/// <summary>
		/// Handler lists for the six active-component change events. Each list backs the
		/// ChangeDispatcher stored in the matching _onActive field. The list lives as long as this
		/// object, while the dispatcher is dropped whenever its list becomes empty.
		/// </summary>
		internal java.util.ArrayList __onActiveAudioConverterChange;
		internal java.util.ArrayList __onActiveAudioEncoderChange;
		internal java.util.ArrayList __onActiveAudioPacketizerChange;
		internal java.util.ArrayList __onActiveVideoConverterChange;
		internal java.util.ArrayList __onActiveVideoEncoderChange;
		internal java.util.ArrayList __onActiveVideoPacketizerChange;
		/// <summary>
		/// Audio configs created in the constructor. The Opus config is also used to create the
		/// capture source. The PCMU and PCMA configs are passed only to their own encoders.
		/// </summary>
		internal AudioConfig __opusConfig;
		internal AudioConfig __pcmaConfig;
		internal AudioConfig __pcmuConfig;
		internal java.util.ArrayList __videoRecorders;
		/// <summary>
		/// The components that most recently processed a frame at each stage, written only by the
		/// tracker classes below. Each stays null until a frame first passes through that stage.
		/// </summary>
		internal AudioPipe _activeAudioConverter;
		internal AudioEncoder _activeAudioEncoder;
		internal AudioPipe _activeAudioPacketizer;
		internal VideoPipe _activeVideoConverter;
		internal VideoEncoder _activeVideoEncoder;
		internal VideoPipe _activeVideoPacketizer;
		/// <summary>
		/// Null when no AEC context was passed, or when the one passed already had a destroyed
		/// processor. getAecDisabled treats null as AEC off.
		/// </summary>
		internal AecContext _aecContext;
		/// <summary>
		/// Fixed by the constructor and read by initialize, getAecDisabled and destroy. When true,
		/// no audio graph is built.
		/// </summary>
		internal bool _audioDisabled;
		/// <summary>
		/// Separate locks, so an audio recording toggle never waits on a video toggle and the
		/// reverse.
		/// </summary>
		internal object _audioRecordingLock;
		internal VideoPipe _h264Converter;
		internal bool _h264Disabled;
		internal VideoEncoder _h264Encoder;
		internal VideoPipe _h264Packetizer;
		/// <summary>
		/// Dispatchers for the six change events, each null while its handler list is empty. The
		/// trackers check for null, so a frame raises nothing when nobody listens.
		/// </summary>
		internal IAction1 _onActiveAudioConverterChange;
		internal IAction1 _onActiveAudioEncoderChange;
		internal IAction1 _onActiveAudioPacketizerChange;
		internal IAction1 _onActiveVideoConverterChange;
		internal IAction1 _onActiveVideoEncoderChange;
		internal IAction1 _onActiveVideoPacketizerChange;
		/// <summary>
		/// Per-codec components, set by initialize only for codecs that are enabled and whose
		/// encoder was created. For any other codec all three stay null.
		/// </summary>
		internal AudioPipe _opusConverter;
		internal bool _opusDisabled;
		internal AudioEncoder _opusEncoder;
		internal AudioPipe _opusPacketizer;
		internal AudioPipe _pcmaConverter;
		internal bool _pcmaDisabled;
		internal AudioEncoder _pcmaEncoder;
		internal AudioPipe _pcmaPacketizer;
		internal AudioPipe _pcmuConverter;
		internal bool _pcmuDisabled;
		internal AudioEncoder _pcmuEncoder;
		internal AudioPipe _pcmuPacketizer;
		internal bool _videoDisabled;
		internal object _videoRecordingLock;
		/// <summary>
		/// Self-view sink from createViewSink. It stays null when that call returns null or throws,
		/// and then no preview branch is built.
		/// </summary>
		internal ViewSink _viewSink;
		internal VideoPipe _vp8Converter;
		internal bool _vp8Disabled;
		internal VideoEncoder _vp8Encoder;
		internal VideoPipe _vp8Packetizer;
		internal VideoPipe _vp9Converter;
		internal bool _vp9Disabled;
		internal VideoEncoder _vp9Encoder;
		internal VideoPipe _vp9Packetizer;

        /// <summary>
        /// This setter and the next five are called only by the tracker classes. They store the
        /// value without raising anything, because the tracker raises the change event itself.
        /// </summary>
        private void SetActiveVideoPacketizer(VideoPipe value)
        {
            this._activeVideoPacketizer = value;
        }

        private void SetActiveVideoEncoder(VideoEncoder value)
        {
            this._activeVideoEncoder = value;
        }

        private void SetActiveVideoConverter(VideoPipe value)
        {
            this._activeVideoConverter = value;
        }

        private void SetActiveAudioPacketizer(AudioPipe value)
        {
            this._activeAudioPacketizer = value;
        }

        private void SetActiveAudioEncoder(AudioEncoder value)
        {
            this._activeAudioEncoder = value;
        }

        private void SetActiveAudioConverter(AudioPipe value)
        {
            this._activeAudioConverter = value;
        }

        /// <summary>
        /// Asks the subclass for a recorder whose input matches the given format; null means this
        /// branch gets no recorder. A non-null recorder starts disabled, so nothing is recorded
        /// until toggleAudioRecording or a source event enables it. It is also added to
        /// __audioRecorders for later toggling and destroy.
        /// </summary>
        private AudioSink GetAudioRecorder(AudioFormat inputFormat)
        {
            var audioSink = this.createAudioRecorder(inputFormat);
            if (audioSink != null)
            {
                audioSink.setDisabled(true);
                this.__audioRecorders.add(audioSink);
            }
            return audioSink;
        }

        /// <summary>
        /// Video counterpart of GetAudioRecorder: a returned recorder starts disabled and is added
        /// to __videoRecorders.
        /// </summary>
        private VideoSink GetVideoRecorder(VideoFormat inputFormat)
        {
            var videoSink = this.createVideoRecorder(inputFormat);
            if (videoSink != null)
            {
                videoSink.setDisabled(true);
                this.__videoRecorders.add(videoSink);
            }
            return videoSink;
        }

        /// <summary>
        /// Gets a value indicating whether the AEC is disabled.
        /// </summary>
        public virtual bool getAecDisabled()
        {
            // AEC counts as off when there is no context or when audio is disabled. initialize and
            // destroy both skip the AEC context in either case, so a context passed with
            // disableAudio true is neither wired in nor destroyed by this class.
            return this.getAecContext() == null || this.getAudioDisabled();
        }

        /// <summary>
        /// Gets the AEC context.
        /// </summary>
        public virtual AecContext getAecContext()
        {
            return this._aecContext;
        }

        /// <summary>
        /// Gets a value indiciating whether the audio track is disabled.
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
        /// These six setters are called only from initialize, with values from the track configs.
        /// Without a config the flags keep their default false, so every codec is attempted.
        /// </summary>
        private void SetOpusDisabled(bool value)
        {
            this._opusDisabled = value;
        }

        private void SetPcmuDisabled(bool value)
        {
            this._pcmuDisabled = value;
        }

        private void SetPcmaDisabled(bool value)
        {
            this._pcmaDisabled = value;
        }

        private void SetVp8Disabled(bool value)
        {
            this._vp8Disabled = value;
        }

        private void SetH264Disabled(bool value)
        {
            this._h264Disabled = value;
        }

        private void SetVp9Disabled(bool value)
        {
            this._vp9Disabled = value;
        }

        /// <summary>
        /// Creates the audio source that captures the local audio.
        /// </summary>
        protected internal abstract AudioSource createAudioSource(AudioConfig config);

        /// <summary>
        /// Creates the video source that captures the local video.
        /// </summary>
        protected internal abstract VideoSource createVideoSource();

        /// <summary>
        /// Creates the view sink for the local preview, or null for none.
        /// </summary>
        protected internal abstract ViewSink createViewSink();

        /// <summary>
        /// Creates an image converter to the given output format.
        /// </summary>
        protected internal abstract VideoPipe createImageConverter(VideoFormat outputFormat);

        /// <summary>
        /// The Opus and video encoders have no default implementation, unlike PCMU and PCMA.
        /// initialize catches and logs anything these factories throw, then skips that codec
        /// instead of failing.
        /// </summary>
        protected internal abstract AudioEncoder createOpusEncoder(AudioConfig config);

        protected internal abstract VideoEncoder createVp8Encoder();

        protected internal abstract VideoEncoder createVp9Encoder();

        protected internal abstract VideoEncoder createH264Encoder();

        /// <summary>
        /// Creates a recorder for audio of the given format, or null for none.
        /// </summary>
        protected internal abstract AudioSink createAudioRecorder(AudioFormat inputFormat);

        /// <summary>
        /// Creates a recorder for video of the given format, or null for none.
        /// </summary>
        protected internal abstract VideoSink createVideoRecorder(VideoFormat inputFormat);

        /// <summary>
        /// Creates the sound converter used to resample the audio.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioPipe createSoundConverter(AudioConfig config)
        {
            // initialize calls this for the AEC stage, with the AEC processor's config, and once
            // per audio codec branch, with that encoder's input config. Each call yields a
            // separate converter instance.
            return new SoundConverter(config);
        }

        /// <summary>
        /// Gets whether Opus is disabled.
        /// </summary>
        public virtual bool getOpusDisabled()
        {
            // Reflects the audio track config given to initialize; false when no config was given.
            return this._opusDisabled;
        }

        private void SetOpusEncoder(AudioEncoder value)
        {
            this._opusEncoder = value;
        }

        /// <summary>
        /// Gets the Opus encoder.
        /// </summary>
        public virtual AudioEncoder getOpusEncoder()
        {
            // Null before initialize, when Opus is disabled, or when createOpusEncoder returned
            // null or threw.
            return this._opusEncoder;
        }

        private void SetOpusConverter(AudioPipe value)
        {
            this._opusConverter = value;
        }

        /// <summary>
        /// Creates the Opus packetizer.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioPipe createOpusPacketizer(AudioConfig config)
        {
            // initialize passes the Opus encoder's output config here, so the packetizer is built
            // for what the encoder emits.
            return new valmebex.mitavik.opus.Packetizer(config);
        }

        private void SetOpusPacketizer(AudioPipe value)
        {
            this._opusPacketizer = value;
        }

        /// <summary>
        /// Gets the Opus converter.
        /// </summary>
        public virtual AudioPipe getOpusConverter()
        {
            return this._opusConverter;
        }

        /// <summary>
        /// Gets the Opus packetizer.
        /// </summary>
        public virtual AudioPipe getOpusPacketizer()
        {
            return this._opusPacketizer;
        }

        /// <summary>
        /// Builds one codec branch: converter, then encoder, then a fork into an optional recorder
        /// and the packetizer. Trackers on the converter, encoder and packetizer mark this branch's
        /// component active whenever a frame passes through it. The returned track is what
        /// initialize hangs under the shared source.
        /// </summary>
        private AudioTrack CreateAudioTrack(AudioPipe converter, AudioEncoder encoder, AudioPipe packetizer)
        {
            // All three checks run before any wiring, so a branch with a missing part never
            // reaches the graph. The exception escapes to initialize's outer catch, which logs it
            // and rethrows.
            if (converter == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local audio track. Sound converter is null."));
            if (encoder == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local audio track. Encoder is null."));
            if (packetizer == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local audio track. Packetizer is null."));

            // The track starts at the converter. next links the encoder after it, and the result
            // is cast back to AudioTrack and used for the following link.
            var audioFlow = new AudioTrack(converter);
            // A new tracker object is registered for each branch, and each one holds this media
            // and its own converter.
            converter.addOnProcessFrame(new ActiveAudioConverterTracker(this, converter));
            audioFlow = (AudioTrack)audioFlow.next(encoder);
            encoder.addOnProcessFrame(new ActiveAudioEncoderTracker(this, encoder));

            var audioTracks = new List<AudioTrack>();
            // The recorder sits after the encoder, so it is created for the encoder's output
            // format and not for the captured format.
            var audioRecorder = this.GetAudioRecorder((AudioFormat)encoder.getOutputFormat());
            if (audioRecorder != null)
            {
                // Added before the packetizer, so the recorder becomes the first of the encoder's
                // outgoing branches.
                audioTracks.Add(new AudioTrack(audioRecorder));
            }

            // The packetizer is always the last branch. With a recorder the encoder fans out to
            // two tracks; without one it feeds only the packetizer.
            var outputAudioTrack = new AudioTrack(packetizer);
            packetizer.addOnProcessFrame(new ActiveAudioPacketizerTracker(this, packetizer));
            audioTracks.Add(outputAudioTrack);

            // Passing an array to next forks the flow, so every track in the list receives the
            // encoder's frames.
            audioFlow = (AudioTrack)audioFlow.next(audioTracks.ToArray());

            return audioFlow;
        }

        /// <summary>
        /// Gets whether PCMU is disabled.
        /// </summary>
        public virtual bool getPcmuDisabled()
        {
            // Reflects the audio track config given to initialize; false when no config was given.
            return this._pcmuDisabled;
        }

        /// <summary>
        /// Creates the PCMU encoder.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioEncoder createPcmuEncoder(AudioConfig config)
        {
            // Default PCMU encoder; initialize passes __pcmuConfig.
            return new valmebex.mitavik.pcmu.Encoder(config);
        }

        private void SetPcmuEncoder(AudioEncoder value)
        {
            this._pcmuEncoder = value;
        }

        /// <summary>
        /// Gets the PCMU encoder.
        /// </summary>
        public virtual AudioEncoder getPcmuEncoder()
        {
            // Null unless initialize created a PCMU encoder without error.
            return this._pcmuEncoder;
        }

        private void SetPcmuConverter(AudioPipe value)
        {
            this._pcmuConverter = value;
        }

        /// <summary>
        /// Creates the PCMU packetizer.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioPipe createPcmuPacketizer(AudioConfig config)
        {
            // initialize passes the PCMU encoder's output config here.
            return new valmebex.mitavik.pcmu.Packetizer(config);
        }

        private void SetPcmuPacketizer(AudioPipe value)
        {
            this._pcmuPacketizer = value;
        }

        /// <summary>
        /// Gets the PCMU converter.
        /// </summary>
        public virtual AudioPipe getPcmuConverter()
        {
            return this._pcmuConverter;
        }

        /// <summary>
        /// Gets the PCMU packetizer.
        /// </summary>
        public virtual AudioPipe getPcmuPacketizer()
        {
            return this._pcmuPacketizer;
        }

        /// <summary>
        /// Gets whether PCMA is disabled.
        /// </summary>
        public virtual bool getPcmaDisabled()
        {
            // Reflects the audio track config given to initialize; false when no config was given.
            return this._pcmaDisabled;
        }

        /// <summary>
        /// Creates the PCMA encoder.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioEncoder createPcmaEncoder(AudioConfig config)
        {
            // Default PCMA encoder; initialize passes __pcmaConfig.
            return new valmebex.mitavik.pcma.Encoder(config);
        }

        private void SetPcmaEncoder(AudioEncoder value)
        {
            this._pcmaEncoder = value;
        }

        /// <summary>
        /// Gets the PCMA encoder.
        /// </summary>
        public virtual AudioEncoder getPcmaEncoder()
        {
            // Null unless initialize created a PCMA encoder without error.
            return this._pcmaEncoder;
        }

        private void SetPcmaConverter(AudioPipe value)
        {
            this._pcmaConverter = value;
        }

        /// <summary>
        /// Creates the PCMA packetizer.
        /// </summary>
        /// <param name="config">The desired audio configuration.</param>
        protected internal virtual AudioPipe createPcmaPacketizer(AudioConfig config)
        {
            // initialize passes the PCMA encoder's output config here.
            return new valmebex.mitavik.pcma.Packetizer(config);
        }

        private void SetPcmaPacketizer(AudioPipe value)
        {
            this._pcmaPacketizer = value;
        }

        /// <summary>
        /// Gets the PCMA converter.
        /// </summary>
        public virtual AudioPipe getPcmaConverter()
        {
            return this._pcmaConverter;
        }

        /// <summary>
        /// Gets the PCMA packetizer.
        /// </summary>
        public virtual AudioPipe getPcmaPacketizer()
        {
            return this._pcmaPacketizer;
        }

        /// <summary>
        /// Gets a value indicating whether the video track is disabled.
        /// </summary>
        public virtual bool getVideoDisabled()
        {
            // Fixed by the constructor. When true, initialize builds no video graph and no view
            // sink.
            return this._videoDisabled;
        }

        private void SetViewSink(ViewSink value)
        {
            this._viewSink = value;
        }

        /// <summary>
        /// Gets whether VP8 is disabled.
        /// </summary>
        public virtual bool getVp8Disabled()
        {
            // Reflects the video track config given to initialize; false when no config was given.
            return this._vp8Disabled;
        }

        private void SetVp8Encoder(VideoEncoder value)
        {
            this._vp8Encoder = value;
        }

        /// <summary>
        /// Gets the VP8 encoder.
        /// </summary>
        public virtual VideoEncoder getVp8Encoder()
        {
            // Null before initialize, when VP8 is disabled, or when createVp8Encoder returned null
            // or threw.
            return this._vp8Encoder;
        }

        private void SetVp8Converter(VideoPipe value)
        {
            this._vp8Converter = value;
        }

        /// <summary>
        /// Creates an VP8 packetizer.
        /// </summary>
        protected internal virtual VideoPipe createVp8Packetizer()
        {
            // Video packetizers take no config, unlike the audio ones. initialize calls this only
            // after the matching encoder exists.
            return new valmebex.mitavik.vp8.Packetizer();
        }

        private void SetVp8Packetizer(VideoPipe value)
        {
            this._vp8Packetizer = value;
        }

        /// <summary>
        /// Gets the VP8 converter.
        /// </summary>
        public virtual VideoPipe getVp8Converter()
        {
            return this._vp8Converter;
        }

        /// <summary>
        /// Gets the VP8 packetizer.
        /// </summary>
        public virtual VideoPipe getVp8Packetizer()
        {
            return this._vp8Packetizer;
        }

        /// <summary>
        /// Video counterpart of CreateAudioTrack, with the same checks and order: image converter,
        /// encoder, an optional recorder for the encoder's output format, then the packetizer as
        /// the last branch. Trackers on all three parts report this branch as active when frames
        /// flow through it.
        /// </summary>
        private VideoTrack CreateVideoTrack(VideoPipe converter, VideoEncoder encoder, VideoPipe packetizer)
        {
            if (converter == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local video track. Image converter is null."));
            if (encoder == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local video track. Encoder is null."));
            if (packetizer == null) throw new java.lang.RuntimeException(new java.lang.Exception("Can't create local video track. Packetizer is null."));

            var videoFlow = new VideoTrack(converter);
            converter.addOnProcessFrame(new ActiveVideoConverterTracker(this, converter));
            videoFlow = (VideoTrack)videoFlow.next(encoder);
            encoder.addOnProcessFrame(new ActiveVideoEncoderTracker(this, encoder));
            
            var videoTracks = new List<VideoTrack>();
            // The recorder receives encoded frames, so its format comes from the encoder's output
            // format.
            var videoRecorder = this.GetVideoRecorder((VideoFormat)encoder.getOutputFormat());
            if (videoRecorder != null)
            {
                videoTracks.Add(new VideoTrack(videoRecorder));
            }

            var outputVideoTrack = new VideoTrack(packetizer);
            packetizer.addOnProcessFrame(new ActiveVideoPacketizerTracker(this, packetizer));
            videoTracks.Add(outputVideoTrack);

            // Forks the encoder's output to the recorder, if one was created, and to the
            // packetizer.
            videoFlow = (VideoTrack)videoFlow.next(videoTracks.ToArray());

            return videoFlow;
        }

        /// <summary>
        /// Gets whether H264 is disabled.
        /// </summary>
        public virtual bool getH264Disabled()
        {
            return this._h264Disabled;
        }

        private void SetH264Encoder(VideoEncoder value)
        {
            this._h264Encoder = value;
        }

        /// <summary>
        /// Gets the H264 encoder.
        /// </summary>
        public virtual VideoEncoder getH264Encoder()
        {
            // Null unless initialize created an H.264 encoder without error.
            return this._h264Encoder;
        }

        private void SetH264Converter(VideoPipe value)
        {
            this._h264Converter = value;
        }

        /// <summary>
        /// Creates an H264 packetizer.
        /// </summary>
        protected internal virtual VideoPipe createH264Packetizer()
        {
            // Default H.264 packetizer, created only after the H.264 encoder exists.
            return new valmebex.mitavik.h264.Packetizer();
        }

        private void SetH264Packetizer(VideoPipe value)
        {
            this._h264Packetizer = value;
        }

        /// <summary>
        /// Gets the H264 converter.
        /// </summary>
        public virtual VideoPipe getH264Converter()
        {
            return this._h264Converter;
        }

        /// <summary>
        /// Gets the H264 packetizer.
        /// </summary>
        public virtual VideoPipe getH264Packetizer()
        {
            return this._h264Packetizer;
        }

        /// <summary>
        /// Gets whether VP9 is disabled.
        /// </summary>
        public virtual bool getVp9Disabled()
        {
            return this._vp9Disabled;
        }

        private void SetVp9Encoder(VideoEncoder value)
        {
            this._vp9Encoder = value;
        }

        /// <summary>
        /// Gets the VP9 encoder.
        /// </summary>
        public virtual VideoEncoder getVp9Encoder()
        {
            // Null unless initialize created a VP9 encoder without error.
            return this._vp9Encoder;
        }

        private void SetVp9Converter(VideoPipe value)
        {
            this._vp9Converter = value;
        }

        /// <summary>
        /// Creates the VP9 packetizer.
        /// </summary>
        protected internal virtual VideoPipe createVp9Packetizer()
        {
            // Default VP9 packetizer, created only after the VP9 encoder exists.
            return new valmebex.mitavik.vp9.Packetizer();
        }

        private void SetVp9Packetizer(VideoPipe value)
        {
            this._vp9Packetizer = value;
        }

        /// <summary>
        /// Gets the VP9 converter.
        /// </summary>
        public virtual VideoPipe getVp9Converter()
        {
            return this._vp9Converter;
        }

        /// <summary>
        /// Gets the VP9 packetizer.
        /// </summary>
        public virtual VideoPipe getVp9Packetizer()
        {
            return this._vp9Packetizer;
        }

        /// <summary>
        /// Hooks the disabled-change event of the pipe that feeds a recorder. An input that is not
        /// an AudioPipe arrives here as null and gets no handler. Each recorder's source gets its
        /// own handler, bound to that source.
        /// </summary>
        private void attachAudioRecorderSourceEvents(AudioPipe recorderSource)
        {
            IAction0 onDisabledChange = null;
            if (recorderSource != null)
            {
                onDisabledChange = new AudioRecorderSourceDisabledChange(this, recorderSource);
                recorderSource.addOnDisabledChange(onDisabledChange);
            }
        }

        /// <summary>
        /// Video counterpart of attachAudioRecorderSourceEvents. Inputs that are not a VideoPipe
        /// are skipped.
        /// </summary>
        private void attachVideoRecorderSourceEvents(VideoPipe recorderSource)
        {
            IAction0 onDisabledChange = null;
            if (recorderSource != null)
            {
                onDisabledChange = new VideoRecorderSourceDisabledChange(this, recorderSource);
                recorderSource.addOnDisabledChange(onDisabledChange);
            }
        }

		/// <summary>
		/// Initializes the local media.
		/// </summary>
        /// <param name="audioTrackConfig">The audio track configuration.</param>
        /// <param name="videoTrackConfig">The video track configuration.</param>
        public virtual bool initialize(RtcAudioTrackConfig audioTrackConfig, RtcVideoTrackConfig videoTrackConfig)
        {
            // Only the first call gets past this check. Any later call returns false at once,
            // whether the first call succeeded or threw.
            lock (this.__initializeLock)
            {
                if (this.__initialized)
                {
                    return false;
                }
                this.__initialized = true;
            }

            // A null config leaves that side's codec flags at their defaults of false, so
            // initialize() with no arguments attempts every codec.
            if (audioTrackConfig != null)
            {
                this.SetOpusDisabled(audioTrackConfig.getOpusDisabled());
                this.SetPcmuDisabled(audioTrackConfig.getPcmuDisabled());
                this.SetPcmaDisabled(audioTrackConfig.getPcmaDisabled());
            }
            if (videoTrackConfig != null)
            {
                this.SetVp8Disabled(videoTrackConfig.getVp8Disabled());
                this.SetH264Disabled(videoTrackConfig.getH264Disabled());
                this.SetVp9Disabled(videoTrackConfig.getVp9Disabled());
            }

            // Any exception thrown inside, including the no-encoder errors below, is logged once
            // and rethrown wrapped in a RuntimeException.
            try
            {

                #region Audio

                if (!this.getAudioDisabled())
                {

                    // The capture source is always created with the Opus config, whichever codecs
                    // are enabled.
                    var audioFlow = new AudioTrack(this.createAudioSource(this.__opusConfig));
                    // With AEC on, frames pass through a sound converter set to the AEC
                    // processor's config and then through the processor itself. Every codec branch
                    // below therefore receives echo-cancelled audio. With AEC off, the source
                    // feeds the branches directly.
                    if (!this.getAecDisabled())
                    {
                        audioFlow = (AudioTrack)((AudioTrack)audioFlow.next(this.createSoundConverter(this.getAecContext().getProcessor().getConfig()))).next(this.getAecContext().getProcessor());
                    }

                    // Gets one branch per codec that produced an encoder. The source, or the AEC
                    // processor, fans out to all of them.
                    var encoderFlows = new List<AudioTrack>();

                    #region Opus

                    // An error while creating the encoder is logged and leaves the encoder null,
                    // and that codec is skipped. Errors from the converter or packetizer
                    // factories, or from CreateAudioTrack, are not caught here and abort the whole
                    // call.
                    if (!this.getOpusDisabled())
                    {
                        try
                        {
                            this.SetOpusEncoder(this.createOpusEncoder(this.__opusConfig));
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local Opus encoder.", ex);
                        }

                        if (this.getOpusEncoder() != null)
                        {
                            // The converter targets the encoder's input config and the packetizer
                            // takes its output config. Each branch therefore resamples
                            // independently: Opus from one converter, PCMU and PCMA from their
                            // own.
                            this.SetOpusConverter(this.createSoundConverter(this.getOpusEncoder().getInputConfig()));
                            this.SetOpusPacketizer(this.createOpusPacketizer(this.getOpusEncoder().getOutputConfig()));
                            encoderFlows.Add(this.CreateAudioTrack(this.getOpusConverter(), this.getOpusEncoder(), this.getOpusPacketizer()));
                        }
                    }

                    #endregion

                    #region PCMU

                    // Same steps as Opus, using __pcmuConfig for the encoder.
                    if (!this.getPcmuDisabled())
                    {
                        try
                        {
                            this.SetPcmuEncoder(this.createPcmuEncoder(this.__pcmuConfig));
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local PCMU encoder.", ex);
                        }

                        if (this.getPcmuEncoder() != null)
                        {
                            this.SetPcmuConverter(this.createSoundConverter(this.getPcmuEncoder().getInputConfig()));
                            this.SetPcmuPacketizer(this.createPcmuPacketizer(this.getPcmuEncoder().getOutputConfig()));
                            encoderFlows.Add(this.CreateAudioTrack(this.getPcmuConverter(), this.getPcmuEncoder(), this.getPcmuPacketizer()));
                        }
                    }

                    #endregion

                    #region PCMA

                    // Same steps as Opus, using __pcmaConfig for the encoder.
                    if (!this.getPcmaDisabled())
                    {
                        try
                        {
                            this.SetPcmaEncoder(this.createPcmaEncoder(this.__pcmaConfig));
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local PCMA encoder.", ex);
                        }

                        if (this.getPcmaEncoder() != null)
                        {
                            this.SetPcmaConverter(this.createSoundConverter(this.getPcmaEncoder().getInputConfig()));
                            this.SetPcmaPacketizer(this.createPcmaPacketizer(this.getPcmaEncoder().getOutputConfig()));
                            encoderFlows.Add(this.CreateAudioTrack(this.getPcmaConverter(), this.getPcmaEncoder(), this.getPcmaPacketizer()));
                        }
                    }

                    #endregion

                    // Fails only when no audio branch was built. For example, Opus disabled, PCMU
                    // creation throwing and PCMA disabled leaves zero branches and throws here.
                    // Disabling all three codecs through the config while audio stays enabled
                    // throws the same way.
                    if (encoderFlows.Count <= 0)
                    {
                        throw new java.lang.RuntimeException(new java.lang.Exception("Could not initialize local media. No audio encoders initialized. Check the logs for more detail."));
                    }

                    // The fan-out is attached only after every branch exists. The finished graph
                    // is then registered with the base media as the audio track.
                    audioFlow = (AudioTrack)audioFlow.next(encoderFlows.ToArray());
                    this.addAudioTrack(audioFlow);

                }

                #endregion

                #region Video

                if (!this.getVideoDisabled())
                {

                    // Video has no AEC stage; the capture source feeds the preview branch and the
                    // codec branches directly.
                    var videoFlow = new VideoTrack(this.createVideoSource());

                    var encoderFlows = new List<VideoTrack>();

                    #region self-view

                    // The self-view is optional. A null result or an exception from createViewSink
                    // just leaves viewFlow null.
                    VideoTrack viewFlow = null;
                    try
                    {
                        this.SetViewSink(this.createViewSink());
                    }
                    catch (java.lang.Exception ex)
                    {
                        Log.error("Could not create local view sink.", ex);
                    }

                    if (this.getViewSink() != null)
                    {
                        // The preview branch is an image converter to the view sink's input
                        // format, followed by the sink. It has no trackers and no recorder.
                        viewFlow = (VideoTrack)new VideoTrack(this.createImageConverter((VideoFormat)this.getViewSink().getInputFormat())).next(this.getViewSink());
                    }

                    #endregion

                    #region VP8

                    // VP8, H.264 and VP9 each follow the Opus pattern. The differences are that
                    // the converter targets the encoder's input format and the packetizer takes no
                    // config.
                    if (!this.getVp8Disabled())
                    {
                        try
                        {
                            this.SetVp8Encoder(this.createVp8Encoder());
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local VP8 encoder.", ex);
                        }

                        if (this.getVp8Encoder() != null)
                        {
                            this.SetVp8Converter(this.createImageConverter((VideoFormat)this.getVp8Encoder().getInputFormat()));
                            this.SetVp8Packetizer(this.createVp8Packetizer());
                            encoderFlows.Add(this.CreateVideoTrack(this.getVp8Converter(), this.getVp8Encoder(), this.getVp8Packetizer()));
                        }
                    }

                    #endregion

                    #region H264

                    // Same steps as VP8, for H.264.
                    if (!this.getH264Disabled())
                    {
                        try
                        {
                            this.SetH264Encoder(this.createH264Encoder());
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local H.264 encoder.", ex);
                        }

                        if (this.getH264Encoder() != null)
                        {
                            this.SetH264Converter(this.createImageConverter((VideoFormat)this.getH264Encoder().getInputFormat()));
                            this.SetH264Packetizer(this.createH264Packetizer());
                            encoderFlows.Add(this.CreateVideoTrack(this.getH264Converter(), this.getH264Encoder(), this.getH264Packetizer()));
                        }
                    }

                    #endregion

                    #region VP9

                    // Same steps as VP8, for VP9.
                    if (!this.getVp9Disabled())
                    {
                        try
                        {
                            this.SetVp9Encoder(this.createVp9Encoder());
                        }
                        catch (java.lang.Exception ex)
                        {
                            Log.error("Could not create local VP9 encoder.", ex);
                        }

                        if (this.getVp9Encoder() != null)
                        {
                            this.SetVp9Converter(this.createImageConverter((VideoFormat)this.getVp9Encoder().getInputFormat()));
                            this.SetVp9Packetizer(this.createVp9Packetizer());
                            encoderFlows.Add(this.CreateVideoTrack(this.getVp9Converter(), this.getVp9Encoder(), this.getVp9Packetizer()));
                        }
                    }

                    #endregion

                    // Counted before the preview branch is added, so a working view sink alone
                    // does not pass this check. At least one video encoder must exist.
                    if (encoderFlows.Count <= 0)
                    {
                        throw new java.lang.RuntimeException(new java.lang.Exception("Could not initialize local media. No video encoders initialized. Check the logs for more detail."));
                    }

                    if (viewFlow != null)
                    {
                        // Inserting at index 0 makes the preview the first branch the video source
                        // feeds, ahead of every codec branch.
                        encoderFlows.Insert(0, viewFlow);
                    }

                    // The finished video graph is registered with the base media only after every
                    // branch is in place.
                    videoFlow = (VideoTrack)videoFlow.next(encoderFlows.ToArray());
                    this.addVideoTrack(videoFlow);

                }

                #endregion

                #region Recorder source events

                // Runs after both graphs are built, because a recorder's input is only set once
                // CreateAudioTrack or CreateVideoTrack has wired it.
                for (var audioRecorderIterator = this.__audioRecorders.iterator(); audioRecorderIterator.hasNext(); )
                {
                    var audioRecorder = (AudioSink)audioRecorderIterator.next();
                    attachAudioRecorderSourceEvents(audioRecorder.getInput() as AudioPipe);
                }
                for (var videoRecorderIterator = this.__videoRecorders.iterator(); videoRecorderIterator.hasNext(); )
                {
                    var videoRecorder = (VideoSink)videoRecorderIterator.next();
                    attachVideoRecorderSourceEvents(videoRecorder.getInput() as VideoPipe);
                }

                #endregion

            }
            catch (java.lang.Exception ex)
            {
                // Exceptions from either graph end up here. The media stays marked as initialized
                // even though nothing further is built.
                Log.error("Error initializing local media.", ex);
                throw new java.lang.RuntimeException(ex);
            }

            // True only for the call that actually built the pipelines.
            return true;
        }

        /// <summary>
        /// Sets the audio track to disabled.
        /// </summary>
        private void SetAudioDisabled(bool value)
        {
            this._audioDisabled = value;
        }

        /// <summary>
        /// Sets the video track to disabled.
        /// </summary>
        private void SetVideoDisabled(bool value)
        {
            this._videoDisabled = value;
        }

        /// <summary>
        /// Sets the AEC context.
        /// </summary>
        private void SetAecContext(AecContext value)
        {
            this._aecContext = value;
        }

        /// <summary>
        /// Creates a new local media without AEC.
        /// </summary>
        /// <param name="disableAudio">Disable audio.</param>
        /// <param name="disableVideo">Disable video.</param>
        public RtcLocalMedia(bool disableAudio, bool disableVideo) : this(disableAudio, disableVideo, null)
        {
        }

        /// <summary>
        /// Creates a new local media.
        /// </summary>
        /// <param name="disableAudio">Disable audio.</param>
        /// <param name="disableVideo">Disable video.</param>
        /// <param name="aecContext">An acoustic echo canceller.</param>
        public RtcLocalMedia(bool disableAudio, bool disableVideo, AecContext aecContext)
            : base()
        {
            // Lists, configs and locks are created before anything else, so every add, remove,
            // initialize and toggle call finds them non-null.
            this.__onActiveAudioConverterChange = new java.util.ArrayList();
            this.__onActiveAudioEncoderChange = new java.util.ArrayList();
            this.__onActiveAudioPacketizerChange = new java.util.ArrayList();
            this.__onActiveVideoConverterChange = new java.util.ArrayList();
            this.__onActiveVideoEncoderChange = new java.util.ArrayList();
            this.__onActiveVideoPacketizerChange = new java.util.ArrayList();
            // Fixed audio configs: Opus gets (48000, 2), and PCMU and PCMA get (8000, 1). Nothing
            // in this class changes them afterwards.
            this.__opusConfig = new AudioConfig(48000, 2);
            this.__pcmuConfig = new AudioConfig(8000, 1);
            this.__pcmaConfig = new AudioConfig(8000, 1);
            this.__audioRecorders = new java.util.ArrayList();
            this.__videoRecorders = new java.util.ArrayList();
            this.__initializeLock = new object();
            this._audioRecordingLock = new object();
            this._videoRecordingLock = new object();

            // A context whose processor is already Destroyed is dropped with a warning, and the
            // media runs without AEC. A context with a null processor passes this check and is
            // kept.
            if (aecContext != null && aecContext.getProcessor() != null && Global.equals(aecContext.getProcessor().getState(), MediaPipeState.Destroyed))
            {
                Log.warn("Local media received a reference to a destroyed AEC context. AEC will be disabled.");
                aecContext = null;
            }

            // Stored once here; no public setter exists, so audio, video and AEC choices are fixed
            // for the life of the object.
            this.SetAudioDisabled(disableAudio);
            this.SetVideoDisabled(disableVideo);
            this.SetAecContext(aecContext);
        }

        /// <summary>
        /// Adds a delegate that will be called when the active audio track device changes.
        /// </summary>
        public virtual void addOnActiveAudioConverterChange(IAction1 value)
        {
            // Null handlers are ignored. The first handler creates the dispatcher over the shared
            // list. Later handlers only join the list, which that dispatcher reads at dispatch
            // time. A handler added twice is stored twice and called twice.
            if (value != null)
            {

                var onActiveAudioConverterChange = this._onActiveAudioConverterChange;
                if (onActiveAudioConverterChange == null)
                {
                    onActiveAudioConverterChange = new ChangeDispatcher(this.__onActiveAudioConverterChange);
                    this._onActiveAudioConverterChange = onActiveAudioConverterChange;
                }

                this.__onActiveAudioConverterChange.add(value);

            }
        }

        /// <summary>
        /// Adds a delegate that will be called when the active audio encoder changes.
        /// </summary>
        public virtual void addOnActiveAudioEncoderChange(IAction1 value)
        {
            // Same pattern as addOnActiveAudioConverterChange, for the encoder event.
            if (value != null)
            {

                var onActiveAudioEncoderChange = this._onActiveAudioEncoderChange;
                if (onActiveAudioEncoderChange == null)
                {
                    onActiveAudioEncoderChange = new ChangeDispatcher(this.__onActiveAudioEncoderChange);
                    this._onActiveAudioEncoderChange = onActiveAudioEncoderChange;
                }

                this.__onActiveAudioEncoderChange.add(value);

            }
        }

        /// <summary>
        /// Adds a delegate that will be called when the active audio packetizer changes.
        /// </summary>
        public virtual void addOnActiveAudioPacketizerChange(IAction1 value)
        {
            // Same pattern as addOnActiveAudioConverterChange, for the packetizer event.
            if (value != null)
            {

                var onActiveAudioPacketizerChange = this._onActiveAudioPacketizerChange;
                if (onActiveAudioPacketizerChange == null)
                {
                    onActiveAudioPacketizerChange = new ChangeDispatcher(this.__onActiveAudioPacketizerChange);
                    this._onActiveAudioPacketizerChange = onActiveAudioPacketizerChange;
                }

                this.__onActiveAudioPacketizerChange.add(value);

            }
        }

        /// <summary>
        /// Adds a delegate that will be called when the active video track device changes.
        /// </summary>
        public virtual void addOnActiveVideoConverterChange(IAction1 value)
        {
            // Same pattern as addOnActiveAudioConverterChange, for the video converter event.
            if (value != null)
            {

                var onActiveVideoConverterChange = this._onActiveVideoConverterChange;
                if (onActiveVideoConverterChange == null)
                {
                    onActiveVideoConverterChange = new ChangeDispatcher(this.__onActiveVideoConverterChange);
                    this._onActiveVideoConverterChange = onActiveVideoConverterChange;
                }

                this.__onActiveVideoConverterChange.add(value);

            }
        }

        /// <summary>
        /// Adds a delegate that will be called when the active video encoder changes.
        /// </summary>
        public virtual void addOnActiveVideoEncoderChange(IAction1 value)
        {
            // Same pattern as addOnActiveAudioConverterChange, for the video encoder event.
            if (value != null)
            {

                var onActiveVideoEncoderChange = this._onActiveVideoEncoderChange;
                if (onActiveVideoEncoderChange == null)
                {
                    onActiveVideoEncoderChange = new ChangeDispatcher(this.__onActiveVideoEncoderChange);
                    this._onActiveVideoEncoderChange = onActiveVideoEncoderChange;
                }

                this.__onActiveVideoEncoderChange.add(value);

            }
        }

        /// <summary>
        /// Adds a delegate that will be called when the active video packetizer changes.
        /// </summary>
        public virtual void addOnActiveVideoPacketizerChange(IAction1 value)
        {
            // Same pattern as addOnActiveAudioConverterChange, for the video packetizer event.
            if (value != null)
            {

                var onActiveVideoPacketizerChange = this._onActiveVideoPacketizerChange;
                if (onActiveVideoPacketizerChange == null)
                {
                    onActiveVideoPacketizerChange = new ChangeDispatcher(this.__onActiveVideoPacketizerChange);
                    this._onActiveVideoPacketizerChange = onActiveVideoPacketizerChange;
                }

                this.__onActiveVideoPacketizerChange.add(value);

            }
        }

        /// <summary>
        /// Destroys the local media by disposing of all disposable fields that were initialized in Initialize.
        /// </summary>
        public override void destroy()
        {
            // The AEC context is destroyed only when it is in use. With audio disabled, or without
            // a context, it is left untouched.
            if (!this.getAecDisabled())
            {
                this.getAecContext().destroy();
            }

            // Recorders reporting persistent are skipped and stay alive after this media is
            // destroyed. All other recorders in either list are destroyed.
            for (var audioRecorderIterator = this.__audioRecorders.iterator(); audioRecorderIterator.hasNext(); )
            {
                var audioRecorder = (AudioSink)audioRecorderIterator.next();
                if (!audioRecorder.getPersistent())
                {
                    audioRecorder.destroy();
                }
            }
            for (var videoRecorderIterator = this.__videoRecorders.iterator(); videoRecorderIterator.hasNext(); )
            {
                var videoRecorder = (VideoSink)videoRecorderIterator.next();
                if (!videoRecorder.getPersistent())
                {
                    videoRecorder.destroy();
                }
            }

			// Base cleanup runs last, after the AEC context and the recorders.
			base.destroy();
        }

        /// <summary>
        /// Gets the active audio converter.  This is an audio filter that resamples the audio.
        /// </summary>
        public virtual AudioPipe getActiveAudioConverter()
        {
            // Null until a frame has passed through an audio converter. After that it is whichever
            // converter processed a frame most recently.
            return this._activeAudioConverter;
        }

        /// <summary>
        /// Gets the active audio encoder.  The active audio encoder is an audio filter.
        /// </summary>
        public virtual AudioEncoder getActiveAudioEncoder()
        {
            return this._activeAudioEncoder;
        }

        /// <summary>
        /// Gets the active audio packetizer.  The active audio packetizer is an audio filter.
        /// </summary>
        public virtual AudioPipe getActiveAudioPacketizer()
        {
            return this._activeAudioPacketizer;
        }

        /// <summary>
        /// Gets the active video converter.  This is a video filter that converts from one image pixel format to another.
        /// </summary>
        public virtual VideoPipe getActiveVideoConverter()
        {
            return this._activeVideoConverter;
        }

        /// <summary>
        /// Gets the active video encoder.  The active video encoder is a video filter.
        /// </summary>
        public virtual VideoEncoder getActiveVideoEncoder()
        {
            return this._activeVideoEncoder;
        }

        /// <summary>
        /// Gets the active video packetizer.  The active video packetizer is a video filter.
        /// </summary>
        public virtual VideoPipe getActiveVideoPacketizer()
        {
            return this._activeVideoPacketizer;
        }

        /// <summary>
        /// Gets the local audio outputs.
        /// </summary>
        public virtual IAudioOutput[] getAudioOutputs()
        {
            // Returns null, not an empty array, when the base media has no audio track, for
            // example when audio is disabled.
            var audioTrack = this.getAudioTrack();
            var audioOutputs = audioTrack != null ? (IAudioOutput[])((AudioTrack)audioTrack).getOutputs() : null;
            return audioOutputs;
        }

        /// <summary>
        /// Gets the local video outputs.
        /// </summary>
        public virtual IVideoOutput[] getVideoOutputs()
        {
            // Returns null, not an empty array, when the base media has no video track.
            var videoTrack = this.getVideoTrack();
            var videoOutputs = videoTrack != null ? (IVideoOutput[])((VideoTrack)videoTrack).getOutputs() : null;
            return videoOutputs;
        }

        /// <summary>
        /// Gets the view that contains the self-view.
        /// </summary>
        public virtual object getView()
        {
            // Null when there is no view sink, so callers must handle a missing preview.
            return this.getViewSink() != null ? this.getViewSink().getView() : null;
        }

        /// <summary>
        /// Initializes the local media.
        /// </summary>
        public virtual bool initialize()
        {
            // Same as passing two null configs: every codec flag keeps its default and every codec
            // is attempted.
            return this.initialize(null, null);
        }

        /// <summary>
        /// Removes a delegate that will be called when the active audio track device changes.
        /// </summary>
        public virtual void removeOnActiveAudioConverterChange(IAction1 value)
        {
            // A handler that carries an id is matched to the stored handler with the same id, so a
            // new wrapper for the same callback still removes the original. Only the first equal
            // entry is removed. Removing an unknown handler leaves the list unchanged.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveAudioConverterChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveAudioConverterChange.remove(value);
            // Clearing the dispatcher when the list empties makes the trackers skip raising. A
            // later add creates a new dispatcher over the same list.
            if (this.__onActiveAudioConverterChange.size() == 0)
            {
                this._onActiveAudioConverterChange = null;
            }
        }

        /// <summary>
        /// Removes a delegate that will be called when the active audio encoder changes.
        /// </summary>
        public virtual void removeOnActiveAudioEncoderChange(IAction1 value)
        {
            // Same removal and clearing steps as removeOnActiveAudioConverterChange, for the
            // encoder event.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveAudioEncoderChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveAudioEncoderChange.remove(value);
            if (this.__onActiveAudioEncoderChange.size() == 0)
            {
                this._onActiveAudioEncoderChange = null;
            }
        }

        /// <summary>
        /// Removes a delegate that will be called when the active audio packetizer changes.
        /// </summary>
        public virtual void removeOnActiveAudioPacketizerChange(IAction1 value)
        {
            // Same removal and clearing steps as removeOnActiveAudioConverterChange, for the
            // packetizer event.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveAudioPacketizerChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveAudioPacketizerChange.remove(value);
            if (this.__onActiveAudioPacketizerChange.size() == 0)
            {
                this._onActiveAudioPacketizerChange = null;
            }
        }

        /// <summary>
        /// Removes a delegate that will be called when the active video track device changes.
        /// </summary>
        public virtual void removeOnActiveVideoConverterChange(IAction1 value)
        {
            // Same removal and clearing steps as removeOnActiveAudioConverterChange, for the video
            // converter event.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveVideoConverterChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveVideoConverterChange.remove(value);
            if (this.__onActiveVideoConverterChange.size() == 0)
            {
                this._onActiveVideoConverterChange = null;
            }
        }

        /// <summary>
        /// Removes a delegate that will be called when the active video encoder changes.
        /// </summary>
        public virtual void removeOnActiveVideoEncoderChange(IAction1 value)
        {
            // Same removal and clearing steps as removeOnActiveAudioConverterChange, for the video
            // encoder event.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveVideoEncoderChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveVideoEncoderChange.remove(value);
            if (this.__onActiveVideoEncoderChange.size() == 0)
            {
                this._onActiveVideoEncoderChange = null;
            }
        }

        /// <summary>
        /// Removes a delegate that will be called when the active video packetizer changes.
        /// </summary>
        public virtual void removeOnActiveVideoPacketizerChange(IAction1 value)
        {
            // Same removal and clearing steps as removeOnActiveAudioConverterChange, for the video
            // packetizer event.
            if (value is IActionDelegate1)
            {
                var valueWithId = Global.findIActionDelegate1WithId(this.__onActiveVideoPacketizerChange, ((IActionDelegate1)value).getId());
                if (valueWithId != null)
                {
                    value = valueWithId;
                }
            }

            this.__onActiveVideoPacketizerChange.remove(value);
            if (this.__onActiveVideoPacketizerChange.size() == 0)
            {
                this._onActiveVideoPacketizerChange = null;
            }
        }

        /// <summary>
        /// Creates a new local media.
        /// </summary>
        public RtcLocalMedia() : this(false, false)
        {
        }

        /// <summary>
        /// Toggles audio recording.
        /// </summary>
		public virtual bool toggleAudioRecording()
		{
            // Flips the audio recording flag under the audio lock and returns the new state. The
            // view sink's recording indicator is set from audio or video recording together, so it
            // stays on while either is on.
            lock (this._audioRecordingLock)
            {

                this.setIsRecordingAudio(!this.getIsRecordingAudio());

                if (this.getViewSink() != null)
                {
                    this.getViewSink().setIsRecording(this.getIsRecordingAudio() || this.getIsRecordingVideo());
                }

                var audioTrack = this.getAudioTrack();
                // The first branch is taken when an audio track exists with a first output whose
                // output is set. Turning recording on then enables only the first recorder whose
                // input pipe is enabled, so at most one codec is recorded. For example, with Opus
                // and PCMU recorders and the Opus encoder disabled, only the PCMU recorder is
                // enabled. Turning recording off disables every recorder.
                if (audioTrack != null && ((IAudioOutput[])((AudioTrack)audioTrack).getOutputs()).Length > 0 && ((IAudioOutput[])((AudioTrack)audioTrack).getOutputs())[0].getOutput() != null)
                {
                    if (this.getIsRecordingAudio())
                    {
                        for (var audioRecorderIterator = this.__audioRecorders.iterator(); audioRecorderIterator.hasNext(); )
                        {
                            var audioRecorder = (AudioSink)audioRecorderIterator.next();
                            if (!((AudioPipe)audioRecorder.getInput()).getDisabled())
                            {
                                audioRecorder.setDisabled(false);
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (var audioRecorderIterator = this.__audioRecorders.iterator(); audioRecorderIterator.hasNext(); )
                        {
                            var audioRecorder = (AudioSink)audioRecorderIterator.next();
                            audioRecorder.setDisabled(true);
                        }
                    }
                }
                else
                {
                    // Without such a track, only the first recorder, if any, is switched to match
                    // the flag; the others keep their current state.
                    if (this.__audioRecorders.size() > 0)
                    {
                        ((AudioSink)this.__audioRecorders.get(0)).setDisabled(!this.getIsRecordingAudio());
                    }
                }

                return this.getIsRecordingAudio();

            }
        }

        /// <summary>
        /// Toggles video recording.
        /// </summary>
		public virtual bool toggleVideoRecording()
		{
            // Same steps as toggleAudioRecording, for video. A recorder whose input is null is
            // passed over when picking the one to enable.
            lock (this._videoRecordingLock)
            {

                this.setIsRecordingVideo(!this.getIsRecordingVideo());

                if (this.getViewSink() != null)
                {
                    this.getViewSink().setIsRecording(this.getIsRecordingAudio() || this.getIsRecordingVideo());
                }

                var videoTrack = this.getVideoTrack();
                // Requires a video track with a first output whose output is set; otherwise the
                // fallback below switches only the first recorder.
                if (videoTrack != null && ((IVideoOutput[])((VideoTrack)videoTrack).getOutputs()).Length > 0 && ((IVideoOutput[])((VideoTrack)videoTrack).getOutputs())[0].getOutput() != null)
                {
                    if (this.getIsRecordingVideo())
                    {
                        for (var videoRecorderIterator = this.__videoRecorders.iterator(); videoRecorderIterator.hasNext(); )
                        {
                            var videoRecorder = (VideoSink)videoRecorderIterator.next();
                            if (videoRecorder.getInput() != null && !((VideoPipe)videoRecorder.getInput()).getDisabled())
                            {
                                videoRecorder.setDisabled(false);
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (var videoRecorderIterator = this.__videoRecorders.iterator(); videoRecorderIterator.hasNext(); )
                        {
                            var videoRecorder = (VideoSink)videoRecorderIterator.next();
                            videoRecorder.setDisabled(true);
                        }
                    }
                }
                else
                {
                    if (this.__videoRecorders.size() > 0)
                    {
                        ((VideoSink)this.__videoRecorders.get(0)).setDisabled(!this.getIsRecordingVideo());
                    }
                }

                return this.getIsRecordingVideo();

            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the public getViewSink.
        /// </summary>
        IViewSink IViewSinkableMedia.getViewSink()
        {
            return this.getViewSink();
        }

        /// <summary>
        /// Raises a change to every delegate registered in a list, working on a copy of the list.
        /// </summary>
        private class ChangeDispatcher : IAction1
        {
            private readonly java.util.List _delegates;

            internal ChangeDispatcher(java.util.List delegates)
            {
                this._delegates = delegates;
            }

            public virtual void invoke(object p0)
            {
                // Copying first lets a handler add or remove handlers during the call without
                // disturbing this loop; such changes apply from the next dispatch. An exception
                // from one handler stops the handlers after it.
                var delegates = new java.util.ArrayList(this._delegates);
                for (int i = 0; i < delegates.size(); i++) { var em = (IAction1)delegates.get(i); em.invoke(p0); }
            }
        }

        private class ActiveAudioConverterTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly AudioPipe _converter;

            internal ActiveAudioConverterTracker(RtcLocalMedia media, AudioPipe converter)
            {
                this._media = media;
                this._converter = converter;
            }

            /// <summary>
            /// Runs for every frame the converter processes. It acts only when this converter
            /// differs from the active one, so the change event fires once per switch rather than
            /// once per frame. For example, when frames move from the Opus branch to the PCMU
            /// branch, it fires once with the PCMU converter and stays quiet while PCMU keeps
            /// running.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveAudioConverter(), this._converter))
                {
                    this._media.SetActiveAudioConverter(this._converter);
                    // The dispatcher field is read once into a local, so a removal that clears it
                    // between the null check and the call has no effect on this dispatch.
                    var onActiveAudioConverterChange = this._media._onActiveAudioConverterChange;
                    if (onActiveAudioConverterChange != null)
                    {
                        onActiveAudioConverterChange.invoke(this._converter);
                    }
                }
            }
        }

        private class ActiveAudioEncoderTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly AudioEncoder _encoder;

            internal ActiveAudioEncoderTracker(RtcLocalMedia media, AudioEncoder encoder)
            {
                this._media = media;
                this._encoder = encoder;
            }

            /// <summary>
            /// Same switch-then-notify logic as ActiveAudioConverterTracker, for the encoder of one
            /// branch.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveAudioEncoder(), this._encoder))
                {
                    this._media.SetActiveAudioEncoder(this._encoder);
                    var onActiveAudioEncoderChange = this._media._onActiveAudioEncoderChange;
                    if (onActiveAudioEncoderChange != null)
                    {
                        onActiveAudioEncoderChange.invoke(this._encoder);
                    }
                }
            }
        }

        private class ActiveAudioPacketizerTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly AudioPipe _packetizer;

            internal ActiveAudioPacketizerTracker(RtcLocalMedia media, AudioPipe packetizer)
            {
                this._media = media;
                this._packetizer = packetizer;
            }

            /// <summary>
            /// Same switch-then-notify logic as ActiveAudioConverterTracker, for the packetizer of
            /// one branch.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveAudioPacketizer(), this._packetizer))
                {
                    this._media.SetActiveAudioPacketizer(this._packetizer);
                    var onActiveAudioPacketizerChange = this._media._onActiveAudioPacketizerChange;
                    if (onActiveAudioPacketizerChange != null)
                    {
                        onActiveAudioPacketizerChange.invoke(this._packetizer);
                    }
                }
            }
        }

        private class ActiveVideoConverterTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly VideoPipe _converter;

            internal ActiveVideoConverterTracker(RtcLocalMedia media, VideoPipe converter)
            {
                this._media = media;
                this._converter = converter;
            }

            /// <summary>
            /// Same switch-then-notify logic as ActiveAudioConverterTracker, for a video converter.
            /// The preview branch has no tracker, so it never becomes active here.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveVideoConverter(), this._converter))
                {
                    this._media.SetActiveVideoConverter(this._converter);
                    var onActiveVideoConverterChange = this._media._onActiveVideoConverterChange;
                    if (onActiveVideoConverterChange != null)
                    {
                        onActiveVideoConverterChange.invoke(this._converter);
                    }
                }
            }
        }

        private class ActiveVideoEncoderTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly VideoEncoder _encoder;

            internal ActiveVideoEncoderTracker(RtcLocalMedia media, VideoEncoder encoder)
            {
                this._media = media;
                this._encoder = encoder;
            }

            /// <summary>
            /// Same switch-then-notify logic as ActiveAudioConverterTracker, for a video encoder.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveVideoEncoder(), this._encoder))
                {
                    this._media.SetActiveVideoEncoder(this._encoder);
                    var onActiveVideoEncoderChange = this._media._onActiveVideoEncoderChange;
                    if (onActiveVideoEncoderChange != null)
                    {
                        onActiveVideoEncoderChange.invoke(this._encoder);
                    }
                }
            }
        }

        private class ActiveVideoPacketizerTracker : IAction1
        {
            private readonly RtcLocalMedia _media;
            private readonly VideoPipe _packetizer;

            internal ActiveVideoPacketizerTracker(RtcLocalMedia media, VideoPipe packetizer)
            {
                this._media = media;
                this._packetizer = packetizer;
            }

            /// <summary>
            /// Same switch-then-notify logic as ActiveAudioConverterTracker, for a video
            /// packetizer.
            /// </summary>
            public virtual void invoke(object frame)
            {
                if (!Global.equals(this._media.getActiveVideoPacketizer(), this._packetizer))
                {
                    this._media.SetActiveVideoPacketizer(this._packetizer);
                    var onActiveVideoPacketizerChange = this._media._onActiveVideoPacketizerChange;
                    if (onActiveVideoPacketizerChange != null)
                    {
                        onActiveVideoPacketizerChange.invoke(this._packetizer);
                    }
                }
            }
        }

        private class AudioRecorderSourceDisabledChange : IAction0
        {
            private readonly RtcLocalMedia _media;
            private readonly AudioPipe _recorderSource;

            internal AudioRecorderSourceDisabledChange(RtcLocalMedia media, AudioPipe recorderSource)
            {
                this._media = media;
                this._recorderSource = recorderSource;
            }

            /// <summary>
            /// Acts only while audio recording is on and this pipe has just become enabled;
            /// disabling a pipe changes nothing here. It then enables exactly the recorders this
            /// pipe outputs to and disables the rest, which moves recording onto the newly enabled
            /// branch. For example, if the PCMU encoder is enabled while the Opus recorder is on,
            /// the PCMU recorder turns on and the Opus recorder turns off.
            /// </summary>
            public virtual void invoke()
            {
                if (this._media.getIsRecordingAudio() && !this._recorderSource.getDisabled())
                {
                    for (var audioRecorderIterator = this._media.__audioRecorders.iterator(); audioRecorderIterator.hasNext(); )
                    {
                        var audioRecorder = (AudioSink)audioRecorderIterator.next();
                        audioRecorder.setDisabled(!this._recorderSource.hasOutput(audioRecorder));
                    }
                }
            }
        }

        private class VideoRecorderSourceDisabledChange : IAction0
        {
            private readonly RtcLocalMedia _media;
            private readonly VideoPipe _recorderSource;

            internal VideoRecorderSourceDisabledChange(RtcLocalMedia media, VideoPipe recorderSource)
            {
                this._media = media;
                this._recorderSource = recorderSource;
            }

            /// <summary>
            /// Video counterpart of AudioRecorderSourceDisabledChange. When recording is on and
            /// this pipe becomes enabled, only the recorders it outputs to stay enabled.
            /// </summary>
            public virtual void invoke()
            {
                if (this._media.getIsRecordingVideo() && !this._recorderSource.getDisabled())
                {
                    for (var videoRecorderIterator = this._media.__videoRecorders.iterator(); videoRecorderIterator.hasNext(); )
                    {
                        var videoRecorder = (VideoSink)videoRecorderIterator.next();
                        videoRecorder.setDisabled(!this._recorderSource.hasOutput(videoRecorder));
                    }
                }
            }
        }

    }
}
