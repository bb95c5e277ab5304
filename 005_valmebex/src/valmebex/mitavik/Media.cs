/*
 * Keeps a media object's audio and video tracks and republishes their events (track destroyed,
 * PCM-buffer audio level, video size) to listeners registered on the media object. Subclasses
 * supply the track collections and their array conversions. addAudioTrack and addVideoTrack attach
 * handler objects to the first track put into an empty collection, and removeAudioTrack and
 * removeVideoTrack detach them again. Each event kind keeps a listener list plus one dispatcher
 * field. The dispatcher is created when the first listener is added and cleared when the list
 * empties, so a track event does nothing while no one listens.
 */
namespace valmebex.mitavik
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    /// <summary>
    /// Provides a mechanism for accessing local media.
    /// </summary>
    /// <typeparam name="TAudioTrack">The audio type.</typeparam>
    /// <typeparam name="TVideoTrack">The video type.</typeparam>
    [Signature("<TAudioTrack:Lfm/mitavik/AudioTrack;TVideoTrack:Lfm/mitavik/VideoTrack;>Lfm/mitavik/MediaBase<TTAudioTrack;TTVideoTrack;>;")]
    public abstract class Media : MediaBase
    {
        /// <summary>
        /// Audio tracks in insertion order, created by the subclass through
        /// createAudioTrackCollection during construction; index 0 is the track whose events were
        /// subscribed.
        /// </summary>
        [Signature("Ljava/util/ArrayList<TTAudioTrack;>;")]
        private java.util.ArrayList __audioTracks;
        /// <summary>
        /// Listeners for the audio-destroyed event; AudioDestroyedDispatcher walks a copy of this
        /// list.
        /// </summary>
        [Signature("Ljava/util/List<Lfm/mitavik/IAction0;>;")]
        private java.util.List __onAudioDestroyed;
        /// <summary>
        /// Listeners that receive the audio level as a boxed Double, fanned out by
        /// AudioLevelDispatcher.
        /// </summary>
        [Signature("Ljava/util/List<Lfm/mitavik/IAction1<Ljava/lang/Double;>;>;")]
        private java.util.List __onAudioLevel;
        /// <summary>
        /// Listeners for the video-destroyed event, fanned out by VideoDestroyedDispatcher.
        /// </summary>
        [Signature("Ljava/util/List<Lfm/mitavik/IAction0;>;")]
        private java.util.List __onVideoDestroyed;
        /// <summary>
        /// Listeners that receive the new video Size, fanned out by VideoSizeDispatcher.
        /// </summary>
        [Signature("Ljava/util/List<Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;>;")]
        private java.util.List __onVideoSize;
        /// <summary>
        /// Video tracks in insertion order, created through createVideoTrackCollection; index 0 is
        /// the track whose events were subscribed.
        /// </summary>
        [Signature("Ljava/util/ArrayList<TTVideoTrack;>;")]
        private java.util.ArrayList __videoTracks;
        /// <summary>
        /// Recording flags are only stored here; subclasses change them through the protected
        /// setters.
        /// </summary>
        private bool _isRecordingAudio;
        private bool _isRecordingVideo;
        /// <summary>
        /// Dispatcher fields: each is null while its listener list is empty, and the track handlers
        /// use that null as the "nobody listening" test.
        /// </summary>
        private IAction0 _onAudioDestroyed;
        [Signature("Lfm/mitavik/IAction1<Ljava/lang/Double;>;")]
        private IAction1 _onAudioLevel;
        private IAction0 _onVideoDestroyed;
        [Signature("Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;")]
        private IAction1 _onVideoSize;

        /// <summary>
        /// Called from the base constructor, so an override runs before the subclass constructor
        /// body and cannot rely on fields that body assigns.
        /// </summary>
        [Signature("()Ljava/util/ArrayList<TTAudioTrack;>;")]
        protected internal abstract java.util.ArrayList createAudioTrackCollection();

        /// <summary>
        /// Turns the stored list into the typed array returned by getAudioTracks; destroy and the
        /// hidden accessor both go through this.
        /// </summary>
        protected internal abstract AudioTrack[] arrayFromAudioTracks(java.util.ArrayList tracks);

        protected internal abstract VideoTrack[] arrayFromVideoTracks(java.util.ArrayList tracks);

        /// <summary>
        /// Returns a fresh array from the subclass conversion rather than the internal list, so
        /// callers iterate without touching __audioTracks.
        /// </summary>
        [Signature("()[TTAudioTrack;")]
        public override IAudioTrack[] getAudioTracks()
        {
            return this.arrayFromAudioTracks(this.__audioTracks);
        }

        [Signature("()[TTVideoTrack;")]
        public override IVideoTrack[] getVideoTracks()
        {
            return this.arrayFromVideoTracks(this.__videoTracks);
        }

        /// <summary>
        /// Adds a track. A null track is not subscribed but is still appended to the list.
        /// </summary>
        [Signature("(TTAudioTrack;)V")]
        protected internal virtual void addAudioTrack(AudioTrack audioTrack)
        {
            // Handlers are attached only when the collection is still empty, so only the first
            // audio track drives the destroyed and level events. For example, adding tracks A then
            // B subscribes to A only; B is stored silently.
            if (((audioTrack != null) && (ArrayListExtensions.getCount(this.__audioTracks) == 0)))
            {
                audioTrack.addOnDestroyed(new Media.AddAudioTrackDestroyedHandler(this));
                audioTrack.addOnPcmBuffer(new Media.AddAudioTrackPcmBufferHandler(this));
            }
            // The append happens after the count check above; moving it earlier would make the
            // count never zero and no track would be subscribed.
            this.__audioTracks.add(audioTrack);
        }

        /// <summary>
        /// Called when the subscribed audio track is destroyed; forwards to the dispatcher, if any.
        /// </summary>
        private void audioTrack_OnDestroyed()
        {
            // Copies the field into a local before the null check, so a removal that clears the
            // field between check and call cannot cause a null dereference here.
            IAction0 callback = this._onAudioDestroyed;
            if (callback != null)
            {
                callback.invoke();
            }
        }

        /// <summary>
        /// Called for each PCM buffer from the subscribed audio track and turns it into a level
        /// notification.
        /// </summary>
        private void audioTrack_OnPcmBuffer(AudioBuffer pcmBuffer)
        {
            IAction1 callback = this._onAudioLevel;
            if (callback != null)
            {
                // The level is computed only when a dispatcher exists, so with no level listeners
                // calculateLevel is never called per buffer.
                callback.invoke(java.lang.Double.valueOf(pcmBuffer.calculateLevel()));
            }
        }

        /// <summary>
        /// Destroys every track whose getPersistent is false and leaves persistent tracks running.
        /// Tracks stay in both collections and listener lists are left as they are.
        /// </summary>
        public override void destroy()
        {
            foreach (AudioTrack track in this.getAudioTracks())
            {
                if (!track.getPersistent())
                {
                    track.destroy();
                }
            }
            foreach (VideoTrack track2 in this.getVideoTracks())
            {
                if (!track2.getPersistent())
                {
                    track2.destroy();
                }
            }
        }

        /// <summary>
        /// Plain accessor for the flag written by setIsRecordingAudio; nothing in this class sets
        /// it to true.
        /// </summary>
        public virtual bool getIsRecordingAudio()
        {
            return this._isRecordingAudio;
        }

        public virtual bool getIsRecordingVideo()
        {
            return this._isRecordingVideo;
        }

        /// <summary>
        /// Returns a future for one frame from the current video track, obtained via getVideoTrack
        /// and cast to VideoTrack.
        /// </summary>
        [Signature("()Lfm/mitavik/Future<Lfm/mitavik/VideoBuffer;>;")]
        public override Future grabVideoFrame()
        {
            // The cast throws InvalidCastException if getVideoTrack returns an IVideoTrack that is
            // not a VideoTrack; null passes through to the branch below.
            VideoTrack videoTrack = (VideoTrack) this.getVideoTrack();
            if (videoTrack != null)
            {
                return videoTrack.grabFrame();
            }
            // With no video track the caller still gets a Future, already rejected with a "No
            // video track." exception, instead of null or a thrown error.
            Promise promise = new Promise();
            promise.reject(new java.lang.Exception("No video track."));
            return promise;
        }

        /// <summary>
        /// Listener lists are allocated before the collection factories run, and all dispatchers
        /// start null because no listener exists yet.
        /// </summary>
        public Media()
        {
            this.__onAudioDestroyed = new java.util.ArrayList();
            this.__onAudioLevel = new java.util.ArrayList();
            this.__onVideoDestroyed = new java.util.ArrayList();
            this.__onVideoSize = new java.util.ArrayList();
            this._onAudioDestroyed = null;
            this._onAudioLevel = null;
            this._onVideoDestroyed = null;
            this._onVideoSize = null;
            // Virtual calls into the subclass; both collections must be non-null, because
            // getCount, add and the array conversions use them without null checks.
            this.__audioTracks = this.createAudioTrackCollection();
            this.__videoTracks = this.createVideoTrackCollection();
        }

        /// <summary>
        /// Removes an audio-level listener and drops the dispatcher once the last one is gone.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction1<Ljava/lang/Double;>;)V")]
        public override void removeOnAudioLevel(IAction1 value)
        {
            // An IActionDelegate1 can be a different object from the one registered. The stored
            // listener with the same getId value is looked up and removed instead; if none
            // matches, the passed object itself is removed by equality.
            if (value is IActionDelegate1)
            {
                IAction1 action = Global.findIActionDelegate1WithId(this.__onAudioLevel, ((IActionDelegate1) value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            // List.remove deletes only the first equal entry, so a listener added twice needs two
            // removals.
            this.__onAudioLevel.remove(value);
            // Clearing the dispatcher when the list is empty makes audioTrack_OnPcmBuffer skip
            // level calculation again.
            if (this.__onAudioLevel.size() == 0)
            {
                this._onAudioLevel = null;
            }
        }

        /// <summary>
        /// Same lookup-by-id and clear-on-empty steps as removeOnAudioLevel, applied to the
        /// video-size listeners.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;)V")]
        public override void removeOnVideoSize(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 action = Global.findIActionDelegate1WithId(this.__onVideoSize, ((IActionDelegate1) value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            this.__onVideoSize.remove(value);
            if (this.__onVideoSize.size() == 0)
            {
                this._onVideoSize = null;
            }
        }

        /// <summary>
        /// Video counterpart of addAudioTrack: only a non-null track added to an empty collection
        /// gets the destroyed and size handlers, and a null track is still appended.
        /// </summary>
        [Signature("(TTVideoTrack;)V")]
        protected internal virtual void addVideoTrack(VideoTrack videoTrack)
        {
            // Count is checked before the add below; a second video track is stored without
            // subscriptions.
            if (((videoTrack != null) && (ArrayListExtensions.getCount(this.__videoTracks) == 0)))
            {
                videoTrack.addOnDestroyed(new Media.AddVideoTrackDestroyedHandler(this));
                videoTrack.addOnSize(new Media.AddVideoTrackSizeHandler(this));
            }
            this.__videoTracks.add(videoTrack);
        }

        /// <summary>
        /// Called when the subscribed video track is destroyed; reads the dispatcher once into a
        /// local and invokes it if set.
        /// </summary>
        private void videoTrack_OnDestroyed()
        {
            IAction0 callback = this._onVideoDestroyed;
            if (callback != null)
            {
                callback.invoke();
            }
        }

        /// <summary>
        /// Forwards a size change from the subscribed video track to the size dispatcher without
        /// transforming the value.
        /// </summary>
        private void videoTrack_OnSize(Size size)
        {
            IAction1 callback = this._onVideoSize;
            if (callback != null)
            {
                callback.invoke(size);
            }
        }

        /// <summary>
        /// Factory for __videoTracks, called from the constructor under the same ordering rule as
        /// createAudioTrackCollection.
        /// </summary>
        [Signature("()Ljava/util/ArrayList<TTVideoTrack;>;")]
        protected internal abstract java.util.ArrayList createVideoTrackCollection();
        /// <summary>
        /// Detaches handlers from any non-null track, whether or not it was the subscribed first
        /// track, then removes it and returns whether the list contained it.
        /// </summary>
        [Signature("(TTAudioTrack;)Z")]
        protected internal virtual bool removeAudioTrack(AudioTrack audioTrack)
        {
            if ((audioTrack != null))
            {
                // New handler objects are passed here. They report the same id strings as the
                // handlers attached in addAudioTrack, the same kind of key this class's removeOn
                // methods use to match delegates.
                audioTrack.removeOnDestroyed(new Media.RemoveAudioTrackDestroyedHandler(this));
                audioTrack.removeOnPcmBuffer(new Media.RemoveAudioTrackPcmBufferHandler(this));
            }
            // Removal from the list happens even for null, so a null appended by addAudioTrack can
            // be taken out this way.
            return this.__audioTracks.remove(audioTrack);
        }

        /// <summary>
        /// Null listeners are ignored. The first real listener creates the single dispatcher that
        /// fans out to all of them.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction1<Ljava/lang/Double;>;)V")]
        public override void addOnAudioLevel(IAction1 value)
        {
            if (value != null)
            {
                // Only one dispatcher exists per event; later listeners just join the list it
                // reads.
                if (this._onAudioLevel == null)
                {
                    this._onAudioLevel = new Media.AudioLevelDispatcher(this);
                }
                this.__onAudioLevel.add(value);
            }
        }

        /// <summary>
        /// Same lazy-dispatcher pattern as addOnAudioLevel, for video-size listeners.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;)V")]
        public override void addOnVideoSize(IAction1 value)
        {
            if (value != null)
            {
                if (this._onVideoSize == null)
                {
                    this._onVideoSize = new Media.VideoSizeDispatcher(this);
                }
                this.__onVideoSize.add(value);
            }
        }

        /// <summary>
        /// Protected setter; subclasses report recording state through these, and the getters
        /// simply return it.
        /// </summary>
        protected internal virtual void setIsRecordingAudio(bool value)
        {
            this._isRecordingAudio = value;
        }

        protected internal virtual void setIsRecordingVideo(bool value)
        {
            this._isRecordingVideo = value;
        }

        /// <summary>
        /// Returns the current video track's size, or 0 by 0 when getVideoTrack yields null; the
        /// same cast rule as in grabVideoFrame applies.
        /// </summary>
        public override Size getVideoSize()
        {
            VideoTrack videoTrack = (VideoTrack) this.getVideoTrack();
            if (videoTrack != null)
            {
                return videoTrack.getSize();
            }
            // A zero size stands for "no video", so callers need no null check.
            return new Size(0, 0);
        }

        /// <summary>
        /// Null is ignored; the first listener creates AudioDestroyedDispatcher, which calls every
        /// listener in the list.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction0;)V")]
        public override void addOnAudioDestroyed(IAction0 value)
        {
            if (value != null)
            {
                if (this._onAudioDestroyed == null)
                {
                    this._onAudioDestroyed = new Media.AudioDestroyedDispatcher(this);
                }
                this.__onAudioDestroyed.add(value);
            }
        }

        /// <summary>
        /// Video-destroyed counterpart of addOnAudioDestroyed with the same lazy dispatcher
        /// creation.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction0;)V")]
        public override void addOnVideoDestroyed(IAction0 value)
        {
            if (value != null)
            {
                if (this._onVideoDestroyed == null)
                {
                    this._onVideoDestroyed = new Media.VideoDestroyedDispatcher(this);
                }
                this.__onVideoDestroyed.add(value);
            }
        }

        /// <summary>
        /// IActionDelegate0 values are matched to a stored listener by getId before removal. The
        /// dispatcher field is cleared when the list becomes empty.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction0;)V")]
        public override void removeOnAudioDestroyed(IAction0 value)
        {
            if (value is IActionDelegate0)
            {
                IAction0 local = Global.findIActionDelegate0WithId(this.__onAudioDestroyed, ((IActionDelegate0) value).getId());
                if (local != null)
                {
                    value = local;
                }
            }
            this.__onAudioDestroyed.remove(value);
            if (this.__onAudioDestroyed.size() == 0)
            {
                this._onAudioDestroyed = null;
            }
        }

        /// <summary>
        /// Same id lookup and clear-on-empty rule as removeOnAudioDestroyed, for video-destroyed
        /// listeners.
        /// </summary>
        [Signature("(Lfm/mitavik/IAction0;)V")]
        public override void removeOnVideoDestroyed(IAction0 value)
        {
            if (value is IActionDelegate0)
            {
                IAction0 local = Global.findIActionDelegate0WithId(this.__onVideoDestroyed, ((IActionDelegate0) value).getId());
                if (local != null)
                {
                    value = local;
                }
            }
            this.__onVideoDestroyed.remove(value);
            if (this.__onVideoDestroyed.size() == 0)
            {
                this._onVideoDestroyed = null;
            }
        }

        /// <summary>
        /// Mirrors removeAudioTrack: unsubscribes any non-null track using handlers that report the
        /// ids set in addVideoTrack, then returns the list's removal result.
        /// </summary>
        [Signature("(TTVideoTrack;)Z")]
        protected internal virtual bool removeVideoTrack(VideoTrack videoTrack)
        {
            if ((videoTrack != null))
            {
                videoTrack.removeOnDestroyed(new Media.RemoveVideoTrackDestroyedHandler(this));
                videoTrack.removeOnSize(new Media.RemoveVideoTrackSizeHandler(this));
            }
            return this.__videoTracks.remove(videoTrack);
        }

        /// <summary>
        /// Hidden from the editor; returns exactly what getVideoTracks returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IVideoTrack[] __nc4c0eee1b651460617aef78e()
        {
            return this.getVideoTracks();
        }

        /// <summary>
        /// Hidden from the editor; returns exactly what getAudioTracks returns.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IAudioTrack[] __n10eaa3739d372d9e90c25cba()
        {
            return this.getAudioTracks();
        }

        /// <summary>
        /// The nested handler and dispatcher classes use these static helpers to reach the private
        /// track callbacks and listener lists of the Media instance they hold.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static void invokeAudioTrackOnDestroyed(Media x0)
        {
            x0.audioTrack_OnDestroyed();
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static void invokeAudioTrackOnPcmBuffer(Media x0, AudioBuffer x1)
        {
            x0.audioTrack_OnPcmBuffer(x1);
        }

        /// <summary>
        /// Returns the live list, not a copy; the dispatchers take their own snapshot before
        /// iterating.
        /// </summary>
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static java.util.List getOnAudioDestroyedList(Media x0)
        {
            return x0.__onAudioDestroyed;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static java.util.List getOnAudioLevelList(Media x0)
        {
            return x0.__onAudioLevel;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static java.util.List getOnVideoDestroyedList(Media x0)
        {
            return x0.__onVideoDestroyed;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static java.util.List getOnVideoSizeList(Media x0)
        {
            return x0.__onVideoSize;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static void invokeVideoTrackOnDestroyed(Media x0)
        {
            x0.videoTrack_OnDestroyed();
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static void invokeVideoTrackOnSize(Media x0, Size x1)
        {
            x0.videoTrack_OnSize(x1);
        }

        /// <summary>
        /// Destroyed-event handler attached to the first audio track; invoke routes to
        /// audioTrack_OnDestroyed on the held Media.
        /// </summary>
        [Implements(new string[] { "fm.mitavik.IActionDelegate0" }), SpecialName, EnclosingMethod(null, "addAudioTrack", "(Lfm.mitavik.AudioTrack;)V")]
        internal class AddAudioTrackDestroyedHandler : object, IActionDelegate0, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(30), MethodImpl(MethodImplOptions.NoInlining)]
            internal AddAudioTrackDestroyedHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 134, 162, 110 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                Media.invokeAudioTrackOnDestroyed(this.media);
            }

            // This fixed id is what lets a separately built handler, such as
            // RemoveAudioTrackDestroyedHandler, be treated as the same delegate.
            [LineNumberTable(32)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.audioTrack_OnDestroyed";
            }
        }

        /// <summary>
        /// Built in removeAudioTrack to unsubscribe the PCM-buffer handler; it behaves like
        /// AddAudioTrackPcmBufferHandler and reports the same id.
        /// </summary>
        [EnclosingMethod(null, "removeAudioTrack", "(Lfm.mitavik.AudioTrack;)Z"), Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/AudioBuffer;>;"), Implements(new string[] { "fm.mitavik.IActionDelegate1" }), SpecialName]
        internal class RemoveAudioTrackPcmBufferHandler : object, IActionDelegate1, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(316), MethodImpl(MethodImplOptions.NoInlining)]
            internal RemoveAudioTrackPcmBufferHandler(Media media)
            {
                this.media = media;
            }

            // Untyped entry point; the cast throws InvalidCastException if the argument is not an
            // AudioBuffer, and null passes through to the typed overload.
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(316), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((AudioBuffer) obj);
            }

            [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 62, 98, 111 })]
            public virtual void invoke(AudioBuffer pcmBuffer)
            {
                Media.invokeAudioTrackOnPcmBuffer(this.media, pcmBuffer);
            }

            [LineNumberTable(318)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.audioTrack_OnPcmBuffer";
            }
        }

        /// <summary>
        /// Built in removeVideoTrack to unsubscribe the destroyed handler; its id matches
        /// AddVideoTrackDestroyedHandler.
        /// </summary>
        [EnclosingMethod(null, "removeVideoTrack", "(Lfm.mitavik.VideoTrack;)Z"), Implements(new string[] { "fm.mitavik.IActionDelegate0" }), SpecialName]
        internal class RemoveVideoTrackDestroyedHandler : object, IActionDelegate0, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(410), MethodImpl(MethodImplOptions.NoInlining)]
            internal RemoveVideoTrackDestroyedHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 39, 162, 110 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                Media.invokeVideoTrackOnDestroyed(this.media);
            }

            [LineNumberTable(412)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.videoTrack_OnDestroyed";
            }
        }

        /// <summary>
        /// Built in removeVideoTrack to unsubscribe the size handler; its id matches
        /// AddVideoTrackSizeHandler.
        /// </summary>
        [EnclosingMethod(null, "removeVideoTrack", "(Lfm.mitavik.VideoTrack;)Z"), Implements(new string[] { "fm.mitavik.IActionDelegate1" }), Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/Size;>;"), SpecialName]
        internal class RemoveVideoTrackSizeHandler : object, IActionDelegate1, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(418), MethodImpl(MethodImplOptions.NoInlining)]
            internal RemoveVideoTrackSizeHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(418), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((Size) obj);
            }

            [LineNumberTable(new byte[] { 159, 37, 162, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(Size size)
            {
                Media.invokeVideoTrackOnSize(this.media, size);
            }

            [LineNumberTable(420)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.videoTrack_OnSize";
            }
        }

        /// <summary>
        /// PCM-buffer handler attached to the first audio track; each buffer reaches
        /// audioTrack_OnPcmBuffer, which computes the level only when someone listens.
        /// </summary>
        [EnclosingMethod(null, "addAudioTrack", "(Lfm.mitavik.AudioTrack;)V"), Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/AudioBuffer;>;"), SpecialName, Implements(new string[] { "fm.mitavik.IActionDelegate1" })]
        internal class AddAudioTrackPcmBufferHandler : object, IActionDelegate1, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(38), MethodImpl(MethodImplOptions.NoInlining)]
            internal AddAudioTrackPcmBufferHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 132, 162, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(AudioBuffer pcmBuffer)
            {
                Media.invokeAudioTrackOnPcmBuffer(this.media, pcmBuffer);
            }

            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(38), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((AudioBuffer) obj);
            }

            [LineNumberTable(40)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.audioTrack_OnPcmBuffer";
            }
        }

        /// <summary>
        /// Stored in _onAudioDestroyed; one invocation calls every listener registered on
        /// __onAudioDestroyed.
        /// </summary>
        [SpecialName, EnclosingMethod(null, "addOnAudioDestroyed", "(Lfm.mitavik.IAction0;)V")]
        internal class AudioDestroyedDispatcher : object, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(58), MethodImpl(MethodImplOptions.NoInlining)]
            internal AudioDestroyedDispatcher(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 127, 66, 127, 17, 103, 99 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                // Iterates over a new ArrayList copied from the listener list, so a listener that
                // adds or removes listeners during the call does not disturb this loop. Such
                // changes apply from the next event on.
                java.util.Iterator iterator = new java.util.ArrayList(Media.getOnAudioDestroyedList(this.media)).iterator();
                while (iterator.hasNext())
                {
                    ((IAction0) iterator.next()).invoke();
                }
            }
        }

        /// <summary>
        /// Stored in _onAudioLevel; passes the same boxed level to each registered listener in
        /// registration order.
        /// </summary>
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Ljava/lang/Double;>;"), SpecialName, EnclosingMethod(null, "addOnAudioLevel", "(Lfm.mitavik.IAction1;)V")]
        internal class AudioLevelDispatcher : object, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(79), MethodImpl(MethodImplOptions.NoInlining)]
            internal AudioLevelDispatcher(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 122, 98, 127, 17, 104, 99 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(java.lang.Double p0)
            {
                // Snapshot copy for the same reason as in AudioDestroyedDispatcher; a listener
                // removed during dispatch still gets this one call.
                java.util.Iterator iterator = new java.util.ArrayList(Media.getOnAudioLevelList(this.media)).iterator();
                while (iterator.hasNext())
                {
                    ((IAction1) iterator.next()).invoke(p0);
                }
            }

            /// <summary>
            /// Untyped entry point casting to Double before the typed fan-out; any other argument
            /// type throws InvalidCastException.
            /// </summary>
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(79), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((java.lang.Double) obj);
            }
        }

        /// <summary>
        /// Stored in _onVideoDestroyed; calls each video-destroyed listener over a copied list.
        /// </summary>
        [SpecialName, EnclosingMethod(null, "addOnVideoDestroyed", "(Lfm.mitavik.IAction0;)V")]
        internal class VideoDestroyedDispatcher : object, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(99), MethodImpl(MethodImplOptions.NoInlining)]
            internal VideoDestroyedDispatcher(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 117, 98, 127, 17, 103, 99 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                java.util.Iterator iterator = new java.util.ArrayList(Media.getOnVideoDestroyedList(this.media)).iterator();
                while (iterator.hasNext())
                {
                    ((IAction0) iterator.next()).invoke();
                }
            }
        }

        /// <summary>
        /// Stored in _onVideoSize; hands the same Size object to every listener, iterating over a
        /// snapshot of __onVideoSize.
        /// </summary>
        [SpecialName, EnclosingMethod(null, "addOnVideoSize", "(Lfm.mitavik.IAction1;)V"), Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;")]
        internal class VideoSizeDispatcher : object, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(120), MethodImpl(MethodImplOptions.NoInlining)]
            internal VideoSizeDispatcher(Media media)
            {
                this.media = media;
            }

            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(120), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((Size) obj);
            }

            [LineNumberTable(new byte[] { 159, 112, 130, 127, 17, 104, 99 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(Size p0)
            {
                java.util.Iterator iterator = new java.util.ArrayList(Media.getOnVideoSizeList(this.media)).iterator();
                while (iterator.hasNext())
                {
                    ((IAction1) iterator.next()).invoke(p0);
                }
            }
        }

        /// <summary>
        /// Destroyed-event handler attached to the first video track, routing to
        /// videoTrack_OnDestroyed.
        /// </summary>
        [Implements(new string[] { "fm.mitavik.IActionDelegate0" }), SpecialName, EnclosingMethod(null, "addVideoTrack", "(Lfm.mitavik.VideoTrack;)V")]
        internal class AddVideoTrackDestroyedHandler : object, IActionDelegate0, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(140), MethodImpl(MethodImplOptions.NoInlining)]
            internal AddVideoTrackDestroyedHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 106, 98, 110 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke()
            {
                Media.invokeVideoTrackOnDestroyed(this.media);
            }

            [LineNumberTable(142)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.videoTrack_OnDestroyed";
            }
        }

        /// <summary>
        /// Size handler attached to the first video track. Both invoke overloads end in
        /// videoTrack_OnSize, and getId gives the key that RemoveVideoTrackSizeHandler shares.
        /// </summary>
        [Implements(new string[] { "fm.mitavik.IActionDelegate1" }), SpecialName, EnclosingMethod(null, "addVideoTrack", "(Lfm.mitavik.VideoTrack;)V"), Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/Size;>;")]
        internal class AddVideoTrackSizeHandler : object, IActionDelegate1, IAction1
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(148), MethodImpl(MethodImplOptions.NoInlining)]
            internal AddVideoTrackSizeHandler(Media media)
            {
                this.media = media;
            }

            [LineNumberTable(new byte[] { 159, 104, 98, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(Size size)
            {
                Media.invokeVideoTrackOnSize(this.media, size);
            }

            [LineNumberTable(148), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void invoke(object obj)
            {
                this.invoke((Size) obj);
            }

            [LineNumberTable(150)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.videoTrack_OnSize";
            }
        }

        /// <summary>
        /// Built in removeAudioTrack to unsubscribe the destroyed handler; it reports the same id
        /// as AddAudioTrackDestroyedHandler.
        /// </summary>
        [EnclosingMethod(null, "removeAudioTrack", "(Lfm.mitavik.AudioTrack;)Z"), Implements(new string[] { "fm.mitavik.IActionDelegate0" }), SpecialName]
        internal class RemoveAudioTrackDestroyedHandler : object, IActionDelegate0, IAction0
        {
            [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
            internal Media media;

            [LineNumberTable(308), MethodImpl(MethodImplOptions.NoInlining)]
            internal RemoveAudioTrackDestroyedHandler(Media media)
            {
                this.media = media;
            }

            [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 64, 98, 110 })]
            public virtual void invoke()
            {
                Media.invokeAudioTrackOnDestroyed(this.media);
            }

            [LineNumberTable(310)]
            public virtual string getId()
            {
                return "fm.mitavik.Media<TAudioTrack,TVideoTrack>.audioTrack_OnDestroyed";
            }
        }
    }
}
