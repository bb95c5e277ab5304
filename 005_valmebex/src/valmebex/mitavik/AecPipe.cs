/*
 * Runs as an abstract audio pipe that also listens to a second audio input, the speaker, and hands
 * each speaker frame to the subclass through processSpeakerFrame. setSpeaker moves the
 * subscription from the old input to the new one, and doDestroy drops it. The three nested wrapper
 * classes adapt speaker_ProcessFrame to the action interfaces the input expects. All three forward
 * the frame the same way and report the same id. The constructor gives the base class two separate
 * clones of the format.
 */
using System;

namespace valmebex.mitavik {
    public abstract partial class AecPipe : AudioPipe {
		internal IAudioInput __speaker;

        /// <summary>
        /// Sets the speaker.
        /// </summary>
        /// <param name="value">The value.</param>
        public virtual void setSpeaker(IAudioInput value) {
            // Passing the speaker that is already set changes nothing, so its subscription is not
            // touched.
            if (!object.Equals(__speaker, value)) {
                if (__speaker != null) {
                    // The old input is detached before the field is overwritten; otherwise it
                    // would keep calling into this pipe after being replaced.
                    __speaker.removeOnProcessFrame(new RemoveSpeakerProcessFrame(this));
                }
                __speaker = value;
                if (__speaker != null) {
                    __speaker.addOnProcessFrame(new AddSpeakerProcessFrame(this));
                }
            }
        }

        /// <summary>
        /// Receives every frame raised by the current speaker, forwarded through the wrapper
        /// objects.
        /// </summary>
        protected internal abstract void processSpeakerFrame(AudioFrame frame);

        private void speaker_ProcessFrame(AudioFrame frame) {
            processSpeakerFrame(frame);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AecPipe" /> class.
        /// </summary>
        /// <param name="format">The format.</param>
        public AecPipe(AudioFormat format)
            : base(format.clone(), format.clone()) {
        }

        /// <summary>
        /// With no speaker set this does nothing; clearing the field makes a later getSpeaker
        /// return null.
        /// </summary>
        protected internal override void doDestroy() {
            if (__speaker != null) {
                __speaker.removeOnProcessFrame(new DestroySpeakerProcessFrame(this));
                __speaker = null;
            }
        }

        /// <summary>
        /// Gets the speaker.
        /// </summary>
        /// <returns>The value.</returns>
        public virtual IAudioInput getSpeaker() {
            return __speaker;
        }

        internal class DestroySpeakerProcessFrame : java.lang.Object, IActionDelegate1, IAction1 {
            private readonly AecPipe pipe;

            internal DestroySpeakerProcessFrame(AecPipe pipe) {
                this.pipe = pipe;
            }

            public virtual void invoke(AudioFrame frame) {
                pipe.speaker_ProcessFrame(frame);
            }

            public virtual string getId() {
                // The same id string is returned by all three wrapper classes.
                return "fm.mitavik.AecPipe.speaker_ProcessFrame";
            }

            /// <summary>
            /// This is the untyped entry point: the argument is cast to AudioFrame, so any other
            /// type throws InvalidCastException, while null passes through as null.
            /// </summary>
            public virtual void invoke(object obj) {
                invoke((AudioFrame)obj);
            }
        }

        internal class RemoveSpeakerProcessFrame : java.lang.Object, IActionDelegate1, IAction1 {
            private readonly AecPipe pipe;

            internal RemoveSpeakerProcessFrame(AecPipe pipe) {
                this.pipe = pipe;
            }

            public virtual void invoke(AudioFrame frame) {
                pipe.speaker_ProcessFrame(frame);
            }

            public virtual string getId() {
                return "fm.mitavik.AecPipe.speaker_ProcessFrame";
            }

            public virtual void invoke(object obj) {
                invoke((AudioFrame)obj);
            }
        }

        internal class AddSpeakerProcessFrame : java.lang.Object, IActionDelegate1, IAction1 {
            private readonly AecPipe pipe;

            internal AddSpeakerProcessFrame(AecPipe pipe) {
                this.pipe = pipe;
            }

            public virtual void invoke(AudioFrame frame) {
                pipe.speaker_ProcessFrame(frame);
            }

            public virtual string getId() {
                return "fm.mitavik.AecPipe.speaker_ProcessFrame";
            }

            public virtual void invoke(object obj) {
                invoke((AudioFrame)obj);
            }
        }
    }
}
