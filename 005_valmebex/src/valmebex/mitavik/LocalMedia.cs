/*
 * Gathers the audio and video tracks held by the base class, exposes the sources and source inputs
 * behind them, and starts or stops every source one after another through promise callbacks.
 * getMediaSources feeds doStart and doStop, which walk the sources by index; each success callback
 * moves to the next index, and a failed start first stops the sources and then rejects. Only the
 * first audio track and the first video track added get started and stopped handlers. Those
 * handlers run the matching dispatcher, which calls every handler registered through the add
 * methods.
 */
using System;

namespace valmebex.mitavik
{
    public partial class LocalMedia : LocalMediaBase, ILocalMedia, GardaRa
    {
		/// <summary>
		/// Handler lists for the four media events, one per event. Duplicates are kept, so a
		/// handler added twice runs twice per event.
		/// </summary>
		internal java.util.ArrayList __onAudioStarted;
		internal java.util.ArrayList __onAudioStopped;
		internal java.util.ArrayList __onVideoStarted;
		internal java.util.ArrayList __onVideoStopped;
		/// <summary>
		/// Dispatcher for each event. It is created on the first add, and set back to null when a
		/// remove empties its list, so an event then calls nothing.
		/// </summary>
		internal IAction0 _onAudioStarted;
		internal IAction0 _onAudioStopped;
		internal IAction0 _onVideoStarted;
		internal IAction0 _onVideoStopped;

        public LocalMedia()
        {
            __onAudioStarted = new java.util.ArrayList();
            __onAudioStopped = new java.util.ArrayList();
            __onVideoStarted = new java.util.ArrayList();
            __onVideoStopped = new java.util.ArrayList();
            _onAudioStarted = null;
            _onAudioStopped = null;
            _onVideoStarted = null;
            _onVideoStopped = null;
        }

        public virtual AudioSource[] getAudioSources()
        {
            // Tracks whose getSource returns null are skipped, so the result can be shorter than
            // the track list, or empty.
            java.util.ArrayList sources = new java.util.ArrayList();
            AudioTrack[] audioTracks = (AudioTrack[])getAudioTracks();
            int trackCount = audioTracks.Length;
            for (int i = 0; i < trackCount; i++)
            {
                AudioTrack audioTrack = audioTracks[i];
                if (audioTrack.getSource() != null)
                {
                    sources.add((object)audioTrack.getSource());
                }
            }
            return (AudioSource[])sources.toArray((object[])new AudioSource[0]);
        }

        public virtual AudioSource getAudioSource()
        {
            // Returns the first non-null source, or null when no track has one.
            AudioSource[] sources = getAudioSources();
            if (sources == null || ArrayExtensions.getLength(sources) == 0)
            {
                return null;
            }
            return sources[0];
        }

        public virtual SourceInput getAudioSourceInput()
        {
            // Uses the track that getAudioTrack returns. If there is none, the method returns null
            // rather than throwing.
            AudioTrack audioTrack = (AudioTrack)getAudioTrack();
            if (audioTrack != null)
            {
                return audioTrack.getSourceInput();
            }
            return null;
        }

        public virtual Future getAudioSourceInputs()
        {
            AudioTrack audioTrack = (AudioTrack)getAudioTrack();
            if (audioTrack != null)
            {
                return audioTrack.getSourceInputs();
            }
            // With no audio track, callers still get a promise, already resolved with an empty
            // array, so they need no null check.
            Promise promise = new Promise();
            promise.resolve(new SourceInput[0]);
            return promise;
        }

        public virtual void removeOnAudioStarted(IAction0 value)
        {
            // The track removal code passes a new delegate instance, which is not the instance
            // that was stored. The delegate's id is used to look up a stored handler, and a
            // non-null result replaces value, so remove targets that stored object.
            if (value is IActionDelegate0)
            {
                IAction0 action = Global.findIActionDelegate0WithId(__onAudioStarted, ((IActionDelegate0)value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            // java.util.ArrayList.remove(Object) drops only the first equal entry. A handler added
            // twice stays registered once.
            __onAudioStarted.remove((object)value);
            // Once the list is empty the dispatcher is dropped, and the next add creates a new
            // one.
            if (__onAudioStarted.size() == 0)
            {
                _onAudioStarted = null;
            }
        }

        public virtual void removeOnAudioStopped(IAction0 value)
        {
            // Same id lookup as removeOnAudioStarted, so a newly built delegate can remove one
            // stored earlier.
            if (value is IActionDelegate0)
            {
                IAction0 action = Global.findIActionDelegate0WithId(__onAudioStopped, ((IActionDelegate0)value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onAudioStopped.remove((object)value);
            if (__onAudioStopped.size() == 0)
            {
                _onAudioStopped = null;
            }
        }

        public virtual void removeOnVideoStarted(IAction0 value)
        {
            // Same id lookup as removeOnAudioStarted, applied to the video started list.
            if (value is IActionDelegate0)
            {
                IAction0 action = Global.findIActionDelegate0WithId(__onVideoStarted, ((IActionDelegate0)value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onVideoStarted.remove((object)value);
            if (__onVideoStarted.size() == 0)
            {
                _onVideoStarted = null;
            }
        }

        public virtual void removeOnVideoStopped(IAction0 value)
        {
            // Same id lookup as removeOnAudioStarted, applied to the video stopped list.
            if (value is IActionDelegate0)
            {
                IAction0 action = Global.findIActionDelegate0WithId(__onVideoStopped, ((IActionDelegate0)value).getId());
                if (action != null)
                {
                    value = action;
                }
            }
            __onVideoStopped.remove((object)value);
            if (__onVideoStopped.size() == 0)
            {
                _onVideoStopped = null;
            }
        }

        public virtual void addOnVideoStarted(IAction0 value)
        {
            // A null handler is ignored, so it never reaches the list that the dispatcher
            // iterates.
            if (value != null)
            {
                // The dispatcher reads the list through its owner on each call, so one dispatcher
                // serves all later adds.
                if (_onVideoStarted == null)
                {
                    _onVideoStarted = new VideoStartedDispatcher(this);
                }
                __onVideoStarted.add((object)value);
            }
        }

        public virtual void addOnVideoStopped(IAction0 value)
        {
            if (value != null)
            {
                if (_onVideoStopped == null)
                {
                    _onVideoStopped = new VideoStoppedDispatcher(this);
                }
                __onVideoStopped.add((object)value);
            }
        }

        public virtual void addOnAudioStarted(IAction0 value)
        {
            if (value != null)
            {
                if (_onAudioStarted == null)
                {
                    _onAudioStarted = new AudioStartedDispatcher(this);
                }
                __onAudioStarted.add((object)value);
            }
        }

        public virtual void addOnAudioStopped(IAction0 value)
        {
            if (value != null)
            {
                if (_onAudioStopped == null)
                {
                    _onAudioStopped = new AudioStoppedDispatcher(this);
                }
                __onAudioStopped.add((object)value);
            }
        }

        public virtual MediaSourceBase[] getMediaSources()
        {
            // Audio sources come first, then video. This order is the order in which doStart and
            // doStop visit the sources.
            java.util.ArrayList arrayList = new java.util.ArrayList();
            ArrayListExtensions.addRange(arrayList, (object[])getAudioSources());
            ArrayListExtensions.addRange(arrayList, (object[])getVideoSources());
            return (MediaSourceBase[])arrayList.toArray((object[])new MediaSourceBase[0]);
        }

        public virtual VideoSource[] getVideoSources()
        {
            java.util.ArrayList sources = new java.util.ArrayList();
            VideoTrack[] videoTracks = (VideoTrack[])getVideoTracks();
            int trackCount = videoTracks.Length;
            for (int i = 0; i < trackCount; i++)
            {
                VideoTrack videoTrack = videoTracks[i];
                if (videoTrack.getSource() != null)
                {
                    sources.add((object)videoTrack.getSource());
                }
            }
            return (VideoSource[])sources.toArray((object[])new VideoSource[0]);
        }

        public virtual VideoSource getVideoSource()
        {
            VideoSource[] sources = getVideoSources();
            if (sources == null || ArrayExtensions.getLength(sources) == 0)
            {
                return null;
            }
            return sources[0];
        }

        /// <summary>
        /// Reads from the track returned by getVideoTrack, and returns null when there is no video
        /// track.
        /// </summary>
        public virtual SourceInput getVideoSourceInput()
        {
            VideoTrack videoTrack = (VideoTrack)getVideoTrack();
            if (videoTrack != null)
            {
                return videoTrack.getSourceInput();
            }
            return null;
        }

        public virtual Future getVideoSourceInputs()
        {
            VideoTrack videoTrack = (VideoTrack)getVideoTrack();
            if (videoTrack != null)
            {
                return videoTrack.getSourceInputs();
            }
            // With no video track, the promise is already resolved with an empty array.
            Promise promise = new Promise();
            promise.resolve(new SourceInput[0]);
            return promise;
        }

        public virtual void setVideoSourceInput(SourceInput value)
        {
            // Without a video track the call does nothing and reports nothing, unlike
            // changeVideoSourceInput, which rejects.
            VideoTrack videoTrack = (VideoTrack)getVideoTrack();
            if (videoTrack != null)
            {
                videoTrack.setSourceInput(value);
            }
        }

        public virtual void setAudioSourceInput(SourceInput value)
        {
            AudioTrack audioTrack = (AudioTrack)getAudioTrack();
            if (audioTrack != null)
            {
                audioTrack.setSourceInput(value);
            }
        }

        public virtual Future changeAudioSourceInput(SourceInput audioSourceInput)
        {
            // Unlike setAudioSourceInput, a missing audio track is reported through a rejected
            // promise.
            AudioTrack audioTrack = (AudioTrack)getAudioTrack();
            if (audioTrack != null)
            {
                return audioTrack.changeSourceInput(audioSourceInput);
            }
            Promise promise = new Promise();
            promise.reject(new java.lang.Exception("No audio track."));
            return promise;
        }

        public virtual Future changeVideoSourceInput(SourceInput videoSourceInput)
        {
            VideoTrack videoTrack = (VideoTrack)getVideoTrack();
            if (videoTrack != null)
            {
                return videoTrack.changeSourceInput(videoSourceInput);
            }
            Promise promise = new Promise();
            promise.reject(new java.lang.Exception("No video track."));
            return promise;
        }

        protected internal override Future doStart()
        {
            Promise promise = new Promise();
            // The list is rebuilt on every call, so it reflects the tracks and sources present
            // when start is requested.
            MediaSourceBase[] mediaSources = getMediaSources();
            // Example: with one audio and one video source, doStartSource starts index 0. Its
            // success runs index 1, and then index 2 is past the end, which resolves the promise
            // with this.
            if (ArrayExtensions.getLength(mediaSources) > 0)
            {
                doStartSource(promise, mediaSources, 0);
                return promise;
            }
            // With no sources, the promise resolves with this at once.
            promise.resolve(this);
            return promise;
        }

        protected internal override Future doStop()
        {
            Promise promise = new Promise();
            // Same sequential walk as doStart. The first stop failure rejects the promise, and
            // later sources are not stopped.
            MediaSourceBase[] mediaSources = getMediaSources();
            if (ArrayExtensions.getLength(mediaSources) > 0)
            {
                doStopSource(promise, mediaSources, 0);
                return promise;
            }
            promise.resolve(this);
            return promise;
        }

        protected internal override void addVideoTrack(VideoTrack videoTrack)
        {
            // The handlers are attached only when no video track is held yet. The check runs
            // before base.addVideoTrack, because after that call the count would already include
            // this track. Later tracks raise no events here.
            if (videoTrack != null && ArrayExtensions.getLength(getVideoTracks()) == 0)
            {
                videoTrack.addOnStarted(new VideoTrackStartedDelegate(this));
                videoTrack.addOnStopped(new VideoTrackStoppedDelegate(this));
            }
            base.addVideoTrack(videoTrack);
        }

        protected internal override void addAudioTrack(AudioTrack audioTrack)
        {
            // Same rule as addVideoTrack: only the first audio track drives the audio started and
            // stopped events.
            if (audioTrack != null && ArrayExtensions.getLength(getAudioTracks()) == 0)
            {
                audioTrack.addOnStarted(new AudioTrackStartedDelegate(this));
                audioTrack.addOnStopped(new AudioTrackStoppedDelegate(this));
            }
            base.addAudioTrack(audioTrack);
        }

        protected internal override bool removeAudioTrack(AudioTrack audioTrack)
        {
            if (audioTrack != null)
            {
                // New delegate instances are passed, and they carry the same getId value as the
                // ones added in addAudioTrack. This runs for every removed track, including tracks
                // that were never given handlers.
                audioTrack.removeOnStarted(new AudioTrackStartedDelegate(this));
                audioTrack.removeOnStopped(new AudioTrackStoppedDelegate(this));
            }
            return base.removeAudioTrack(audioTrack);
        }

        protected internal override bool removeVideoTrack(VideoTrack videoTrack)
        {
            if (videoTrack != null)
            {
                // As in removeAudioTrack, the delegates are new instances identified by their
                // getId value.
                videoTrack.removeOnStarted(new VideoTrackStartedDelegate(this));
                videoTrack.removeOnStopped(new VideoTrackStoppedDelegate(this));
            }
            return base.removeVideoTrack(videoTrack);
        }

        private void doStartSource(Promise promise, MediaSourceBase[] mediaSources, int index)
        {
            // Each call handles one index, and the next call is made only from that source's
            // success callback, so two sources are never starting at once.
            if (index < ArrayExtensions.getLength(mediaSources))
            {
                // The success callback carries index so it can continue with index + 1. The
                // failure callback needs only the promise.
                IAction1 onStarted = new StartSourceSucceeded(this, promise, mediaSources, index);
                IAction1 onFailed = new StartSourceFailed(this, promise);
                mediaSources[index].start().then(onStarted, onFailed);
            }
            else
            {
                promise.resolve(this);
            }
        }

        /// <summary>
        /// A source failed to start: the sources are stopped again, and then the start promise is
        /// rejected with that failure, whether or not the stop succeeded.
        /// </summary>
        private void abortStart(Promise promise, java.lang.Exception exception)
        {
            // One rejecter instance is passed as both the success and the failure callback of
            // doStop.
            IAction1 reject = new AbortStartRejecter(promise, exception);
            // doStop rebuilds the source list and stops every source in it, including any that had
            // not been started yet.
            doStop().then(reject, reject);
        }

        private void videoTrack_OnStarted()
        {
            // The field is read once into a local, so a remove that clears it mid-call cannot
            // cause a null dereference here.
            IAction0 action = _onVideoStarted;
            if (action != null)
            {
                action.invoke();
            }
        }

        private void doStopSource(Promise promise, MediaSourceBase[] mediaSources, int index)
        {
            // Works the same as doStartSource, but there is no cleanup step on failure.
            if (index < ArrayExtensions.getLength(mediaSources))
            {
                // The success callback carries index so it can continue with index + 1.
                IAction1 onStopped = new StopSourceSucceeded(this, promise, mediaSources, index);
                IAction1 onFailed = new StopSourceFailed(promise);
                mediaSources[index].stop().then(onStopped, onFailed);
            }
            else
            {
                promise.resolve(this);
            }
        }

        private void videoTrack_OnStopped()
        {
            // Same single read of the dispatcher field as videoTrack_OnStarted.
            IAction0 action = _onVideoStopped;
            if (action != null)
            {
                action.invoke();
            }
        }

        private void audioTrack_OnStarted()
        {
            // Same single read of the dispatcher field as videoTrack_OnStarted.
            IAction0 action = _onAudioStarted;
            if (action != null)
            {
                action.invoke();
            }
        }

        private void audioTrack_OnStopped()
        {
            // Same single read of the dispatcher field as videoTrack_OnStarted.
            IAction0 action = _onAudioStopped;
            if (action != null)
            {
                action.invoke();
            }
        }

        /// <summary>
        /// Explicit GardaRa member that returns this class's getAudioTracks result.
        /// </summary>
        IAudioTrack[] GardaRa.getAudioTracks()
        {
            return getAudioTracks();
        }

        /// <summary>
        /// Explicit GardaRa member that returns this class's getVideoTracks result.
        /// </summary>
        IVideoTrack[] GardaRa.getVideoTracks()
        {
            return getVideoTracks();
        }

        protected internal override AudioTrack[] arrayFromAudioTracks(java.util.ArrayList tracks)
        {
            // The zero-length typed array sets the element type of the result. An empty list gives
            // an empty AudioTrack array.
            return (AudioTrack[])tracks.toArray((object[])new AudioTrack[0]);
        }

        protected internal override VideoTrack[] arrayFromVideoTracks(java.util.ArrayList tracks)
        {
            // Same conversion as arrayFromAudioTracks, producing a VideoTrack array.
            return (VideoTrack[])tracks.toArray((object[])new VideoTrack[0]);
        }

        protected internal override java.util.ArrayList createAudioTrackCollection()
        {
            return new java.util.ArrayList();
        }

        protected internal override java.util.ArrayList createVideoTrackCollection()
        {
            return new java.util.ArrayList();
        }

        /// <summary>
        /// Attached to the first audio track. When the track starts, it calls the owner's
        /// audioTrack_OnStarted.
        /// </summary>
        internal class AudioTrackStartedDelegate : IActionDelegate0, IAction0
        {
            private readonly LocalMedia owner;

            internal AudioTrackStartedDelegate(LocalMedia owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Every instance returns the same id. This is what lets removeOnAudioStarted match a
            /// new instance against a stored one.
            /// </summary>
            public virtual string getId()
            {
                return "fm.mitavik.LocalMedia.audioTrack_OnStarted";
            }

            public virtual void invoke()
            {
                owner.audioTrack_OnStarted();
            }
        }

        /// <summary>
        /// Attached to the first audio track. When the track stops, it calls the owner's
        /// audioTrack_OnStopped.
        /// </summary>
        internal class AudioTrackStoppedDelegate : IActionDelegate0, IAction0
        {
            private readonly LocalMedia owner;

            internal AudioTrackStoppedDelegate(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                // The id is fixed and shared by every instance, for matching during removal.
                return "fm.mitavik.LocalMedia.audioTrack_OnStopped";
            }

            public virtual void invoke()
            {
                owner.audioTrack_OnStopped();
            }
        }

        /// <summary>
        /// Attached to the first video track. When the track starts, it calls the owner's
        /// videoTrack_OnStarted.
        /// </summary>
        internal class VideoTrackStartedDelegate : IActionDelegate0, IAction0
        {
            private readonly LocalMedia owner;

            internal VideoTrackStartedDelegate(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                // The id is fixed and shared by every instance, for matching during removal.
                return "fm.mitavik.LocalMedia.videoTrack_OnStarted";
            }

            public virtual void invoke()
            {
                owner.videoTrack_OnStarted();
            }
        }

        /// <summary>
        /// Attached to the first video track. When the track stops, it calls the owner's
        /// videoTrack_OnStopped.
        /// </summary>
        internal class VideoTrackStoppedDelegate : IActionDelegate0, IAction0
        {
            private readonly LocalMedia owner;

            internal VideoTrackStoppedDelegate(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual string getId()
            {
                // The id is fixed and shared by every instance, for matching during removal.
                return "fm.mitavik.LocalMedia.videoTrack_OnStopped";
            }

            public virtual void invoke()
            {
                owner.videoTrack_OnStopped();
            }
        }

        /// <summary>
        /// Runs every handler in the owner's audio started list.
        /// </summary>
        internal class AudioStartedDispatcher : IAction0
        {
            private readonly LocalMedia owner;

            internal AudioStartedDispatcher(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual void invoke()
            {
                // Iterates a copy of the list. A handler that adds or removes handlers during the
                // loop affects only later events, and the loop does not iterate a list that is
                // being changed.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onAudioStarted).iterator();
                while (iterator.hasNext())
                {
                    // Handlers run in the order they were added. A handler that throws stops the
                    // ones after it.
                    IAction0 action = (IAction0)iterator.next();
                    action.invoke();
                }
            }
        }

        internal class AudioStoppedDispatcher : IAction0
        {
            private readonly LocalMedia owner;

            internal AudioStoppedDispatcher(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual void invoke()
            {
                // Iterates a copy of the list, so changes made by handlers affect only later
                // events.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onAudioStopped).iterator();
                while (iterator.hasNext())
                {
                    IAction0 action = (IAction0)iterator.next();
                    action.invoke();
                }
            }
        }

        internal class VideoStartedDispatcher : IAction0
        {
            private readonly LocalMedia owner;

            internal VideoStartedDispatcher(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual void invoke()
            {
                // Iterates a copy of the list, so changes made by handlers affect only later
                // events.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onVideoStarted).iterator();
                while (iterator.hasNext())
                {
                    IAction0 action = (IAction0)iterator.next();
                    action.invoke();
                }
            }
        }

        internal class VideoStoppedDispatcher : IAction0
        {
            private readonly LocalMedia owner;

            internal VideoStoppedDispatcher(LocalMedia owner)
            {
                this.owner = owner;
            }

            public virtual void invoke()
            {
                // Iterates a copy of the list, so changes made by handlers affect only later
                // events.
                java.util.Iterator iterator = new java.util.ArrayList(owner.__onVideoStopped).iterator();
                while (iterator.hasNext())
                {
                    IAction0 action = (IAction0)iterator.next();
                    action.invoke();
                }
            }
        }

        /// <summary>
        /// Success callback for one source start. It carries everything needed to continue the
        /// sequence from the next index.
        /// </summary>
        internal class StartSourceSucceeded : IAction1
        {
            private readonly LocalMedia owner;
            private readonly Promise promise;
            private readonly MediaSourceBase[] mediaSources;
            private readonly int index;

            internal StartSourceSucceeded(LocalMedia owner, Promise promise, MediaSourceBase[] mediaSources, int index)
            {
                this.owner = owner;
                this.promise = promise;
                this.mediaSources = mediaSources;
                this.index = index;
            }

            public virtual void invoke(object result)
            {
                // The result value is ignored. Only the position in the array matters.
                owner.doStartSource(promise, mediaSources, index + 1);
            }
        }

        /// <summary>
        /// Failure callback for one source start. It hands off to abortStart instead of rejecting
        /// directly, so the sources are stopped first.
        /// </summary>
        internal class StartSourceFailed : IAction1
        {
            private readonly LocalMedia owner;
            private readonly Promise promise;

            internal StartSourceFailed(LocalMedia owner, Promise promise)
            {
                this.owner = owner;
                this.promise = promise;
            }

            public virtual void invoke(object exception)
            {
                // The failure value is cast to java.lang.Exception. A value of another type would
                // make the cast throw.
                owner.abortStart(promise, (java.lang.Exception)exception);
            }
        }

        /// <summary>
        /// Used as both callbacks of the stop in abortStart. It ignores the outcome of the stop and
        /// always rejects with the start failure.
        /// </summary>
        internal class AbortStartRejecter : IAction1
        {
            private readonly Promise promise;
            private readonly java.lang.Exception exception;

            internal AbortStartRejecter(Promise promise, java.lang.Exception exception)
            {
                this.promise = promise;
                this.exception = exception;
            }

            public virtual void invoke(object result)
            {
                // The stored start failure is used, not the value passed to invoke, so an error
                // from the stop is never reported.
                promise.reject(exception);
            }
        }

        /// <summary>
        /// Success callback for one source stop. It continues the sequence from the next index.
        /// </summary>
        internal class StopSourceSucceeded : IAction1
        {
            private readonly LocalMedia owner;
            private readonly Promise promise;
            private readonly MediaSourceBase[] mediaSources;
            private readonly int index;

            internal StopSourceSucceeded(LocalMedia owner, Promise promise, MediaSourceBase[] mediaSources, int index)
            {
                this.owner = owner;
                this.promise = promise;
                this.mediaSources = mediaSources;
                this.index = index;
            }

            public virtual void invoke(object result)
            {
                owner.doStopSource(promise, mediaSources, index + 1);
            }
        }

        /// <summary>
        /// Failure callback for one source stop. It rejects at once with the error, and no further
        /// sources are stopped.
        /// </summary>
        internal class StopSourceFailed : IAction1
        {
            private readonly Promise promise;

            internal StopSourceFailed(Promise promise)
            {
                this.promise = promise;
            }

            public virtual void invoke(object exception)
            {
                promise.reject((java.lang.Exception)exception);
            }
        }
    }
}
