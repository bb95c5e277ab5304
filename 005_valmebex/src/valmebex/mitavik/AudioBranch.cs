/*
 * Implements a media branch specialised for audio, built from audio tracks and labelled "Audio
 * Branch".
 */
using System.ComponentModel;

namespace valmebex.mitavik {
    public class AudioBranch : MediaBranch, IAudioElement, GardaRaElement, IElement {
        protected internal override global::valmebex.mitavik.MediaTrack[] arrayFromTracks(java.util.ArrayList tracks) {
            // Passing a typed empty AudioTrack array makes toArray return an AudioTrack[], so the
            // cast succeeds.
            return (AudioTrack[])(object[])tracks.toArray((object[])new AudioTrack[0]);
        }

        public AudioBranch(AudioTrack[] tracks) : base(tracks) {
        }

        public override string getLabel() {
            return "Audio Branch";
        }

        /// <summary>
        /// This hidden member only forwards to arrayFromTracks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual new valmebex.mitavik.MediaTrack[] __n4203f979d5c269b66ed9bb8e(java.util.ArrayList al) { return this.arrayFromTracks(al); }
    }
}
