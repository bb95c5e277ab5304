namespace valmebex {
    namespace mitavik {
        /// <summary>
        /// Represents the media streams of a remote connection.
        /// </summary>
        [IKVM.Attributes.SourceFileAttribute("RemoteMedia.java")]
        public partial class RemoteMedia : valmebex.mitavik.Media, valmebex.mitavik.IRemoteMedia {
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(16)]
            protected internal override valmebex.mitavik.AudioTrack[] arrayFromAudioTracks(java.util.ArrayList tracks) {
                // Passing a typed empty array makes toArray return an AudioTrack[] of the list's
                // size. An empty list gives an empty array, not null.
                return (valmebex.mitavik.AudioTrack[]) tracks.toArray(new valmebex.mitavik.AudioTrack[0]);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(26)]
            protected internal override valmebex.mitavik.VideoTrack[] arrayFromVideoTracks(java.util.ArrayList tracks) {
                // Same as for audio: the typed empty array makes the result a VideoTrack[], and an
                // empty list gives an empty array.
                return (valmebex.mitavik.VideoTrack[]) tracks.toArray(new valmebex.mitavik.VideoTrack[0]);
            }
            
            /// <summary>
            /// Changes the audio sink output and returns a promise that will resolve if the change succeeds.
            /// </summary>
            /// <param name="audioSinkOutput">
            /// The audio sink output that will be changed to.
            /// </param>
            /// <returns><para>
            /// A promise that will resolve if the audio sink output change succeeds and reject if the
            /// audio sink output change fails. If the audio sink output change fails, the promise
            /// will reject with an exception.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 133, 130, 109, 100, 139, 103, 114 })]
            public virtual valmebex.mitavik.Future changeAudioSinkOutput(valmebex.mitavik.SinkOutput audioSinkOutput) {
                // Only the track returned by getAudioTrack is changed. Other audio tracks in the
                // collection keep their sink output.
                valmebex.mitavik.AudioTrack audioTrack = (valmebex.mitavik.AudioTrack) (object)getAudioTrack();
                if (audioTrack != null) {
                    return audioTrack.changeSinkOutput(audioSinkOutput);
                }
                // With no audio track the caller still gets a Future, already rejected. A missing
                // track therefore fails the same way as a failed change, not as null or a thrown
                // exception.
                valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
                promise.reject(new java.lang.Exception("No audio track."));
                return promise;
            }
            
            /// <summary>
            /// Changes the video sink output and returns a promise that will resolve if the change succeeds.
            /// </summary>
            /// <param name="videoSinkOutput">
            /// The video sink output that will be changed to.
            /// </param>
            /// <returns><para>
            /// A promise that will resolve if the video sink output change succeeds and reject if the
            /// video sink output change fails. If the video sink output change fails, the promise
            /// will reject with an exception.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 128, 66, 109, 100, 139, 103, 114 })]
            public virtual valmebex.mitavik.Future changeVideoSinkOutput(valmebex.mitavik.SinkOutput videoSinkOutput) {
                // Only the track returned by getVideoTrack is changed. Other video tracks keep
                // their sink output.
                valmebex.mitavik.VideoTrack videoTrack = (valmebex.mitavik.VideoTrack) (object)getVideoTrack();
                if (videoTrack != null) {
                    return videoTrack.changeSinkOutput(videoSinkOutput);
                }
                // With no video track the returned Future is already rejected, so callers handle a
                // missing track on the same path as a failed change.
                valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
                promise.reject(new java.lang.Exception("No video track."));
                return promise;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(72)]
            protected internal override java.util.ArrayList createAudioTrackCollection() {
                // Holds tracks untyped. arrayFromAudioTracks needs every item to be an AudioTrack,
                // because toArray into an AudioTrack[] throws on any other element type.
                return new java.util.ArrayList();
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(82)]
            protected internal override java.util.ArrayList createVideoTrackCollection() {
                // Holds tracks untyped. arrayFromVideoTracks needs every item to be a VideoTrack,
                // or toArray into a VideoTrack[] throws.
                return new java.util.ArrayList();
            }
            
            /// <summary>
            /// Gets the audio sink output of this audio track.
            /// </summary>
            /// <returns><para>
            /// The audio sink output of this audio track.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 119, 66, 109, 100, 138 })]
            public virtual valmebex.mitavik.SinkOutput getAudioSinkOutput() {
                // Returns null when there is no audio track, unlike the Future-returning methods,
                // which resolve or reject instead.
                valmebex.mitavik.AudioTrack audioTrack = (valmebex.mitavik.AudioTrack) (object)getAudioTrack();
                if (audioTrack != null) {
                    return audioTrack.getSinkOutput();
                }
                return null;
            }
            
            /// <summary>
            /// Gets an array of audio sink outputs from all the audio tracks in this media object.
            /// </summary>
            /// <returns><para>
            /// An array of audio sink outputs from all the audio tracks in this media object.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 115, 98, 109, 100, 138, 103, 110 })]
            public virtual valmebex.mitavik.Future getAudioSinkOutputs() {
                // Lists the outputs available to the track from getAudioTrack, not a merge across
                // every audio track.
                valmebex.mitavik.AudioTrack audioTrack = (valmebex.mitavik.AudioTrack) (object)getAudioTrack();
                if (audioTrack != null) {
                    return audioTrack.getSinkOutputs();
                }
                // With no audio track the Future resolves to an empty array instead of rejecting,
                // so callers listing outputs need no error path for a missing track.
                valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
                promise.resolve(new valmebex.mitavik.SinkOutput[] {
                });
                return promise;
            }
            
            /// <summary>
            /// Gets the video sink output of this video track.
            /// </summary>
            /// <returns><para>
            /// The video sink output of this video track.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 111, 98, 109, 100, 138 })]
            public virtual valmebex.mitavik.SinkOutput getVideoSinkOutput() {
                // Returns null when there is no video track, so callers must check before using
                // the result.
                valmebex.mitavik.VideoTrack videoTrack = (valmebex.mitavik.VideoTrack) (object)getVideoTrack();
                if (videoTrack != null) {
                    return videoTrack.getSinkOutput();
                }
                return null;
            }
            
            /// <summary>
            /// Gets an array of video sink outputs from all the video tracks in this media object.
            /// </summary>
            /// <returns><para>
            /// An array of video sink outputs from all the video tracks in this media object.
            /// </para>
            /// </returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 107, 130, 109, 100, 138, 103, 110 })]
            public virtual valmebex.mitavik.Future getVideoSinkOutputs() {
                // Asks only the track from getVideoTrack for its outputs.
                valmebex.mitavik.VideoTrack videoTrack = (valmebex.mitavik.VideoTrack) (object)getVideoTrack();
                if (videoTrack != null) {
                    return videoTrack.getSinkOutputs();
                }
                // With no video track the Future resolves to an empty array rather than rejecting.
                valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
                promise.resolve(new valmebex.mitavik.SinkOutput[] {
                });
                return promise;
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 104, 66, 105 })]
            public RemoteMedia() {
            }
            
            /// <summary>
            /// Sets the audio sink output of this audio track.
            /// </summary>
            /// <param name="value">
            /// The audio sink output of this audio track.
            /// </param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 102, 130, 109, 100, 138 })]
            public virtual void setAudioSinkOutput(valmebex.mitavik.SinkOutput value) {
                // Without an audio track the value is dropped. This method stores nothing, so a
                // track added later does not pick the value up.
                valmebex.mitavik.AudioTrack audioTrack = (valmebex.mitavik.AudioTrack) (object)getAudioTrack();
                if (audioTrack != null) {
                    audioTrack.setSinkOutput(value);
                }
            }
            
            /// <summary>
            /// Sets the video sink output of this video track.
            /// </summary>
            /// <param name="value">
            /// The video sink output of this video track.
            /// </param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 99, 162, 109, 100, 138 })]
            public virtual void setVideoSinkOutput(valmebex.mitavik.SinkOutput value) {
                // Without a video track the value is dropped, and nothing is kept to apply to a
                // track added later.
                valmebex.mitavik.VideoTrack videoTrack = (valmebex.mitavik.VideoTrack) (object)getVideoTrack();
                if (videoTrack != null) {
                    videoTrack.setSinkOutput(value);
                }
            }
        }
    }
}
