/*
 * Builds an audio track from a chain of elements and applies a track-level gain and volume to the
 * PCM frames passing through it. addElement makes the first PCM-format input or output the gain
 * point and the newest PCM element the volume point, and subscribes nested handler objects to
 * their frame events; for a branch of child tracks it listens to each child's PCM-buffer event
 * instead. Each PCM buffer gets gain, goes to PCM-buffer listeners, has its level sent to level
 * listeners, then gets volume. The first element, if a source, drives the base track's started and
 * stopped events.
 */
using System;
using java.util;
using valmebex.mitavik;

namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("Lfm/mitavik/MediaTrack<Lfm/mitavik/IAudioOutput;Lfm/mitavik/IAudioOutputCollection;Lfm/mitavik/IAudioInput;Lfm/mitavik/IAudioInputCollection;Lfm/mitavik/IAudioElement;Lfm/mitavik/AudioSource;Lfm/mitavik/AudioSink;Lfm/mitavik/AudioPipe;Lfm/mitavik/AudioTrack;Lfm/mitavik/AudioBranch;Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;>;Lfm/mitavik/IAudioTrack;Lfm/mitavik/GardaRaTrack;")]
    [global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IAudioTrack", "fm.mitavik.GardaRaTrack" })]
    public class AudioTrack : valmebex.mitavik.MediaTrack, valmebex.mitavik.IAudioTrack, valmebex.mitavik.GardaRaTrack
    {
        // Listeners from addOnLevel; _onLevel fans out to them and is null whenever this list is
        // empty.
        protected global::java.util.ArrayList __onLevel;

        // Listeners from addOnPcmBuffer, which a parent track fills when this track is a child in
        // its branch.
        protected global::java.util.ArrayList __onPcmBuffer;

        // Set by addElement to the latest element whose output format is PCM; its raise-frame
        // handler applies volume.
        private global::valmebex.mitavik.IAudioOutput __pcmVolumeOutput;

        // Set by addElement to the latest element whose input format is PCM; its process-frame
        // handler applies volume.
        private global::valmebex.mitavik.IAudioInput __pcmVolumeInput;

        // Set only if the first PCM element added is an output; once either gain field is set,
        // neither changes again.
        private global::valmebex.mitavik.IAudioOutput __pcmGainOutput;

        // Set only if the first PCM element added is an input, which then takes precedence in
        // getConfig.
        private global::valmebex.mitavik.IAudioInput __pcmGainInput;

        // Every element passed to addElement, in order; its count decides whether a source's state
        // changes are watched.
        private global::java.util.ArrayList __elements;

        // Gain factor, kept at or above zero by setGain; starts at 1.0.
        protected double __gain;

        // Volume factor, kept between 0 and 1 by setVolume; starts at 1.0.
        protected double __volume;

        // Null while there are no level listeners, so raiseLevel skips computing the level;
        // otherwise a LevelDispatcher.
        protected global::valmebex.mitavik.IAction1 _onLevel;

        // Null while there are no PCM-buffer listeners, otherwise a PcmBufferDispatcher.
        protected global::valmebex.mitavik.IAction1 _onPcmBuffer;

        public AudioTrack(IAudioElement element)
        {
            // Each constructor sets the same defaults before initialize, so addElement starts with
            // empty lists and all hook fields null.
            __onLevel = new global::java.util.ArrayList();
            __onPcmBuffer = new global::java.util.ArrayList();
            _onLevel = null;
            _onPcmBuffer = null;
            __gain = 1.0;
            __volume = 1.0;
            __elements = new global::java.util.ArrayList();
            // A null element leaves the track empty.
            initialize(element);
        }

        public AudioTrack(AudioTrack[] tracks)
        {
            __onLevel = new global::java.util.ArrayList();
            __onPcmBuffer = new global::java.util.ArrayList();
            _onLevel = null;
            _onPcmBuffer = null;
            __gain = 1.0;
            __volume = 1.0;
            __elements = new global::java.util.ArrayList();
            // Wraps the tracks in one branch so addElement subscribes to every child; a null array
            // leaves the track empty.
            initialize(tracks != null ? new AudioBranch(tracks) : null);
        }

        public AudioTrack()
        {
            __onLevel = new global::java.util.ArrayList();
            __onPcmBuffer = new global::java.util.ArrayList();
            _onLevel = null;
            _onPcmBuffer = null;
            __gain = 1.0;
            __volume = 1.0;
            __elements = new global::java.util.ArrayList();
            initialize(null);
        }

        // Forwards the watched source's Started and Stopped states to the base track's events;
        // other states are ignored.
        private void source_OnStateChange(AudioSource source)
        {
            MediaSourceState state = source.getState();
            if (state == MediaSourceState.Started)
            {
                base.raiseOnStarted();
            }
            else if (state == MediaSourceState.Stopped)
            {
                base.raiseOnStopped();
            }
        }

        // Runs for frames at the volume element. The gain, buffer and level steps run here only
        // when neither gain field is set; otherwise the gain handler does them.
        private void pcmVolume_OnProcessFrame(AudioFrame frame)
        {
            // Every helper below skips a null buffer.
            AudioBuffer pcmBuffer = (AudioBuffer)frame.getBuffer(AudioFormat.getPcmName());
            if (__pcmGainInput == null && __pcmGainOutput == null)
            {
                applyGain(pcmBuffer);
                raisePcmBuffer(pcmBuffer);
                raiseLevel(pcmBuffer);
            }
            applyVolume(pcmBuffer);
        }

        // Runs for frames at the gain element: gain comes first, so PCM-buffer and level listeners
        // see gained samples, and volume is applied here only when neither volume field is set.
        private void pcmGain_OnProcessFrame(AudioFrame frame)
        {
            AudioBuffer pcmBuffer = (AudioBuffer)frame.getBuffer(AudioFormat.getPcmName());
            applyGain(pcmBuffer);
            raisePcmBuffer(pcmBuffer);
            raiseLevel(pcmBuffer);
            if (__pcmVolumeInput == null && __pcmVolumeOutput == null)
            {
                applyVolume(pcmBuffer);
            }
        }

        // Receives a child track's PCM buffer when this track wraps a branch; the child has
        // already applied its own gain. The full gain, buffer, level, volume sequence runs only if
        // this track hooked no PCM element of its own; otherwise the callback does nothing.
        private void track_OnPcmBuffer(AudioBuffer pcmBuffer)
        {
            if (__pcmVolumeInput == null && __pcmVolumeOutput == null && __pcmGainInput == null && __pcmGainOutput == null)
            {
                applyGain(pcmBuffer);
                raisePcmBuffer(pcmBuffer);
                raiseLevel(pcmBuffer);
                applyVolume(pcmBuffer);
            }
        }

        // Lets a parent track listen to this track's PCM buffers. Null is ignored, the first
        // listener installs the dispatcher, and the same value added twice is stored twice.
        internal virtual void addOnPcmBuffer(IAction1 value)
        {
            if (value != null)
            {
                if (_onPcmBuffer == null)
                {
                    _onPcmBuffer = new PcmBufferDispatcher(this);
                }
                __onPcmBuffer.add(value);
            }
        }

        public virtual double getGain()
        {
            return __gain;
        }

        public virtual double getVolume()
        {
            return __volume;
        }

        // Used by every constructor; a null element is skipped.
        private void initialize(IAudioElement element)
        {
            if (element != null)
            {
                addElement(element);
            }
        }

        // Assigns an element its role. A branch subscribes to each child's PCM buffers; any other
        // element is checked as input and as output, counting only non-null PCM formats. Every
        // element, branch or not, is then stored.
        protected internal virtual void addElement(IAudioElement element)
        {
            if (element is AudioBranch)
            {
                AudioBranch branch = (AudioBranch)element;
                // The cast requires the branch to return an AudioTrack array.
                AudioTrack[] tracks = (AudioTrack[])branch.getTracks();
                for (int i = 0; i < tracks.Length; i++)
                {
                    tracks[i].addOnPcmBuffer(new TrackPcmBufferHandler(this));
                }
            }
            else
            {
                if (element is IAudioInput)
                {
                    IAudioInput input = (IAudioInput)element;
                    AudioFormat inputFormat = (AudioFormat)input.getInputFormat();
                    if (inputFormat != null && inputFormat.getIsPcm())
                    {
                        // Only the first PCM element ever added takes the gain role.
                        if (__pcmGainInput == null && __pcmGainOutput == null)
                        {
                            __pcmGainInput = input;
                            __pcmGainInput.addOnProcessFrame(new InputPcmGainHandler(this));
                        }
                        // The volume role moves to the newest PCM element: both previous volume
                        // hooks are sent a remover carrying the pcmVolume_OnProcessFrame id before
                        // the new handler is attached.
                        if (__pcmVolumeInput != null)
                        {
                            __pcmVolumeInput.removeOnProcessFrame(new InputPcmVolumeInputRemover(this));
                        }
                        if (__pcmVolumeOutput != null)
                        {
                            __pcmVolumeOutput.removeOnRaiseFrame(new InputPcmVolumeOutputRemover(this));
                        }
                        __pcmVolumeInput = input;
                        __pcmVolumeInput.addOnProcessFrame(new InputPcmVolumeHandler(this));
                    }
                }
                // Not an else: an element that is both input and output with PCM formats is
                // handled twice and ends with the volume role on its output side.
                if (element is IAudioOutput)
                {
                    IAudioOutput output = (IAudioOutput)element;
                    AudioFormat outputFormat = (AudioFormat)output.getOutputFormat();
                    if (outputFormat != null && outputFormat.getIsPcm())
                    {
                        if (__pcmGainInput == null && __pcmGainOutput == null)
                        {
                            __pcmGainOutput = output;
                            __pcmGainOutput.addOnRaiseFrame(new OutputPcmGainHandler(this));
                        }
                        if (__pcmVolumeInput != null)
                        {
                            __pcmVolumeInput.removeOnProcessFrame(new OutputPcmVolumeInputRemover(this));
                        }
                        if (__pcmVolumeOutput != null)
                        {
                            __pcmVolumeOutput.removeOnRaiseFrame(new OutputPcmVolumeOutputRemover(this));
                        }
                        __pcmVolumeOutput = output;
                        __pcmVolumeOutput.addOnRaiseFrame(new OutputPcmVolumeHandler(this));
                    }
                }
            }
            // Only the first element, and only when it is a source, is watched; adding a sink and
            // then a source watches nothing.
            if (ArrayListExtensions.getCount(__elements) == 0 && element is AudioSource)
            {
                AudioSource source = (AudioSource)element;
                source.addOnStateChange(new SourceStateChangeHandler(this));
            }
            // A branch is stored as one element, so getElements lists the branch, not its child
            // tracks.
            __elements.add(element);
        }

        // Reads through the virtual getGain, so a subclass override of it is used.
        private void applyGain(AudioBuffer pcmBuffer)
        {
            if (pcmBuffer != null)
            {
                pcmBuffer.applyGain(getGain());
            }
        }

        // Reads the field once so the null check and the call use the same dispatcher.
        private void raisePcmBuffer(AudioBuffer pcmBuffer)
        {
            if (pcmBuffer != null)
            {
                IAction1 onPcmBuffer = _onPcmBuffer;
                if (onPcmBuffer != null)
                {
                    onPcmBuffer.invoke(pcmBuffer);
                }
            }
        }

        // The level is computed only while a level listener exists and is boxed as
        // java.lang.Double for the object-typed invoke.
        private void raiseLevel(AudioBuffer pcmBuffer)
        {
            if (pcmBuffer != null)
            {
                IAction1 onLevel = _onLevel;
                if (onLevel != null)
                {
                    onLevel.invoke(java.lang.Double.valueOf(pcmBuffer.calculateLevel()));
                }
            }
        }

        // Volume goes through the same buffer applyGain call as gain, using getVolume.
        private void applyVolume(AudioBuffer pcmBuffer)
        {
            if (pcmBuffer != null)
            {
                pcmBuffer.applyGain(getVolume());
            }
        }

        // The audio-typed checks here are what the base-typed overrides further down call.
        protected internal virtual bool isStream(IAudioElement element)
        {
            return element is AudioStream;
        }

        protected internal virtual bool isSource(IAudioElement element)
        {
            return element is AudioSource;
        }

        protected internal virtual bool isSink(IAudioElement element)
        {
            return element is AudioSink;
        }

        protected internal virtual bool isPipe(IAudioElement element)
        {
            return element is AudioPipe;
        }

        protected internal virtual bool isOutput(IAudioElement element)
        {
            return element is IAudioOutput;
        }

        protected internal virtual bool isInput(IAudioElement element)
        {
            return element is IAudioInput;
        }

        protected internal virtual bool isBranch(IAudioElement element)
        {
            return element is AudioBranch;
        }

        // Returns a new array each call; changing it does not touch the track's element list.
        public override GardaRaElement[] getElements()
        {
            return (IAudioElement[])__elements.toArray(new IAudioElement[0]);
        }

        protected internal virtual AudioBranch branchFromTracks(AudioTrack[] tracks)
        {
            return new AudioBranch(tracks);
        }

        // Passing an empty typed array to toArray yields an array of that element type, which the
        // cast needs.
        protected internal override MediaSink[] arrayFromSinks(global::java.util.ArrayList sinks)
        {
            return (AudioSink[])sinks.toArray(new AudioSink[0]);
        }

        protected internal override GardaRaOutput[] arrayFromOutputs(global::java.util.ArrayList outputs)
        {
            return (IAudioOutput[])outputs.toArray(new IAudioOutput[0]);
        }

        protected internal override GardaRaInput[] arrayFromInputs(global::java.util.ArrayList inputs)
        {
            return (IAudioInput[])inputs.toArray(new IAudioInput[0]);
        }

        // Null is ignored; the first listener installs a LevelDispatcher, so raiseLevel starts
        // computing levels.
        public virtual void addOnLevel(IAction1 value)
        {
            if (value != null)
            {
                if (_onLevel == null)
                {
                    _onLevel = new LevelDispatcher(this);
                }
                __onLevel.add(value);
            }
        }

        // Checks hooks in a fixed order: gain input, gain output, volume input, volume output;
        // returns null for a track with no PCM element, such as one built only from a branch.
        public virtual AudioConfig getConfig()
        {
            IAudioInput pcmGainInput = __pcmGainInput;
            if (pcmGainInput != null)
            {
                return pcmGainInput.getConfig();
            }
            IAudioOutput pcmGainOutput = __pcmGainOutput;
            if (pcmGainOutput != null)
            {
                return pcmGainOutput.getConfig();
            }
            IAudioInput pcmVolumeInput = __pcmVolumeInput;
            if (pcmVolumeInput != null)
            {
                return pcmVolumeInput.getConfig();
            }
            IAudioOutput pcmVolumeOutput = __pcmVolumeOutput;
            if (pcmVolumeOutput != null)
            {
                return pcmVolumeOutput.getConfig();
            }
            return null;
        }

        // Same label for every audio track.
        public override string getLabel()
        {
            return "Audio Track";
        }

        // For an id-carrying delegate the stored entry with the same id is removed, so a new
        // handler instance can remove one added earlier. An emptied list drops the dispatcher,
        // which stops level computation.
        public virtual void removeOnLevel(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(__onLevel, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            __onLevel.remove(value);
            if (__onLevel.size() == 0)
            {
                _onLevel = null;
            }
        }

        // Same id matching as removeOnLevel; an emptied list clears _onPcmBuffer so raisePcmBuffer
        // stops dispatching.
        internal virtual void removeOnPcmBuffer(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                IAction1 existing = Global.findIActionDelegate1WithId(__onPcmBuffer, ((IActionDelegate1)value).getId());
                if (existing != null)
                {
                    value = existing;
                }
            }
            __onPcmBuffer.remove(value);
            if (__onPcmBuffer.size() == 0)
            {
                _onPcmBuffer = null;
            }
        }

        // Only negative values are clamped, to zero: 2.5 stays 2.5 and -3 becomes 0.
        public virtual void setGain(double value)
        {
            __gain = MathAssistant.max(value, 0.0);
        }

        // Clamped to 0 to 1: 1.5 becomes 1.0 and -0.2 becomes 0.0.
        public virtual void setVolume(double value)
        {
            __volume = MathAssistant.min(MathAssistant.max(value, 0.0), 1.0);
        }

        // Base-typed overrides cast to IAudioElement and call the audio overload; a non-audio
        // element throws InvalidCastException.
        protected internal override bool isStream(GardaRaElement ime)
        {
            return isStream((IAudioElement)ime);
        }

        protected internal override bool isSource(GardaRaElement ime)
        {
            return isSource((IAudioElement)ime);
        }

        protected internal override bool isSink(GardaRaElement ime)
        {
            return isSink((IAudioElement)ime);
        }

        protected internal override bool isPipe(GardaRaElement ime)
        {
            return isPipe((IAudioElement)ime);
        }

        protected internal override bool isOutput(GardaRaElement ime)
        {
            return isOutput((IAudioElement)ime);
        }

        protected internal override bool isInput(GardaRaElement ime)
        {
            return isInput((IAudioElement)ime);
        }

        protected internal override bool isBranch(GardaRaElement ime)
        {
            return isBranch((IAudioElement)ime);
        }

        // The array must really be an AudioTrack array for this cast to succeed.
        protected internal override MediaBranch branchFromTracks(MediaTrack[] mtarr)
        {
            return branchFromTracks((AudioTrack[])mtarr);
        }

        // Routes base-class element additions through the audio addElement, so they get the same
        // role assignment.
        protected internal override void addElement(GardaRaElement ime)
        {
            addElement((IAudioElement)ime);
        }

        // Added to a child track's PCM-buffer list; its id is what the child's removeOnPcmBuffer
        // matches on.
        internal class TrackPcmBufferHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal TrackPcmBufferHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioBuffer pcmBuffer)
            {
                owner.track_OnPcmBuffer(pcmBuffer);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.track_OnPcmBuffer";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioBuffer)obj);
            }
        }

        // Subscribed only to the first element, and only when it is a source.
        internal class SourceStateChangeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal SourceStateChangeHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioSource source)
            {
                owner.source_OnStateChange(source);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.source_OnStateChange";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioSource)obj);
            }
        }

        // Installed as _onLevel while level listeners exist and passes each level to all of them.
        internal class LevelDispatcher : java.lang.Object, IAction1
        {
            private AudioTrack owner;

            internal LevelDispatcher(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(java.lang.Double p0)
            {
                // Iterates a copy: changing the live ArrayList during the loop would make the Java
                // iterator throw.
                global::java.util.Iterator it = new global::java.util.ArrayList(owner.__onLevel).iterator();
                while (it.hasNext())
                {
                    ((IAction1)it.next()).invoke(p0);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((java.lang.Double)obj);
            }
        }

        // Installed as _onPcmBuffer; fans each buffer out over a copy of the listener list in the
        // same way.
        internal class PcmBufferDispatcher : java.lang.Object, IAction1
        {
            private AudioTrack owner;

            internal PcmBufferDispatcher(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioBuffer p0)
            {
                global::java.util.Iterator it = new global::java.util.ArrayList(owner.__onPcmBuffer).iterator();
                while (it.hasNext())
                {
                    ((IAction1)it.next()).invoke(p0);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioBuffer)obj);
            }
        }

        // Attached to the gain element when it is a PCM input.
        internal class InputPcmGainHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal InputPcmGainHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmGain_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmGain_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Sent only to removeOnProcessFrame on the previous volume input, sharing the
        // pcmVolume_OnProcessFrame id of the volume handlers.
        internal class InputPcmVolumeInputRemover : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal InputPcmVolumeInputRemover(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Sent to removeOnRaiseFrame on the previous volume output when a PCM input takes over the
        // volume role.
        internal class InputPcmVolumeOutputRemover : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal InputPcmVolumeOutputRemover(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Attached to a PCM input when it takes the volume role.
        internal class InputPcmVolumeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal InputPcmVolumeHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Attached to the gain element when it is a PCM output.
        internal class OutputPcmGainHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal OutputPcmGainHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmGain_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmGain_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Sent to the previous volume input when a PCM output takes over the volume role.
        internal class OutputPcmVolumeInputRemover : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal OutputPcmVolumeInputRemover(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Sent to the previous volume output when a newer PCM output takes over the volume role.
        internal class OutputPcmVolumeOutputRemover : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal OutputPcmVolumeOutputRemover(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }

        // Attached to a PCM output when it takes the volume role.
        internal class OutputPcmVolumeHandler : java.lang.Object, IActionDelegate1, IAction1
        {
            private AudioTrack owner;

            internal OutputPcmVolumeHandler(AudioTrack owner)
            {
                this.owner = owner;
            }

            public virtual void invoke(AudioFrame frame)
            {
                owner.pcmVolume_OnProcessFrame(frame);
            }

            public virtual string getId()
            {
                return "fm.mitavik.AudioTrack.pcmVolume_OnProcessFrame";
            }

            public virtual void invoke(object obj)
            {
                invoke((AudioFrame)obj);
            }
        }
    }
}
