/*
 * Keeps a video track as an ordered list of video elements and turns the raw frames passing
 * through it into events. Each constructor fills the fields and then passes its optional element
 * to initialize and addElement. addElement records the element and wires it in: the tracks of a
 * branch forward their raw buffers to this track, the first raw-format input or output becomes the
 * track's frame tap, and a source added as the first element reports start and stop. Frames from
 * the tap, or from branch tracks when no tap exists, go through raiseRawBuffer and raiseSize.
 * Those two methods resolve a pending grabFrame promise, update the stored size and notify
 * handlers. The handler lists are reached through dispatcher fields that exist only while the list
 * is non-empty, and the single pending grab promise is guarded by a lock object.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    
    
    /// <summary>
    /// <para>
    /// Represents a video track. Encapsulates a collection of video elements that pass 
    /// video buffers to one another.
    /// </para>
    /// <h1>Text Explanation</h1>
    /// <code>
    /// SOURCE-&gt;PIPE-&gt;SINK
    /// </code>
    /// <p/>
    /// </summary>
    [Implements(new string[] {
            "fm.mitavik.IVideoTrack",
            "fm.mitavik.GardaRaTrack"})]
    public partial class VideoTrack : MediaTrack, IVideoTrack, GardaRaTrack
    {
		// Elements in the order they were added. Whether a source gets the state-change hook
		// depends on whether this list is empty when the source is added.
		internal java.util.ArrayList __elements;
		// Lock object guarding __grabFramePromise, so that grabFrame and raiseRawBuffer cannot
		// both claim or replace the pending promise.
		internal java.lang.Object __grabFrameLock;
		// The one outstanding grabFrame request, or null when none is waiting. It is cleared as
		// soon as a raw buffer is delivered to it.
		internal valmebex.mitavik.Promise __grabFramePromise;
		// The first added input whose input format is raw, used as the frame tap. It stays null if
		// a raw output was chosen first.
		internal valmebex.mitavik.IVideoInput __rawSizeInput;
		// The first added output whose output format is raw, used as the frame tap. It is set only
		// when __rawSizeInput is still null, so at most one of the two is ever non-null.
		internal valmebex.mitavik.IVideoOutput __rawSizeOutput;
		// Registered raw-buffer handlers. Duplicates are allowed, and each copy is invoked once
		// per buffer.
		internal java.util.ArrayList __onRawBuffer;
		// Registered size handlers, with the same duplicate rules as __onRawBuffer.
		internal java.util.ArrayList __onSize;
		// Width and height of the last raw buffer seen. It starts at 0 by 0 until the first buffer
		// arrives.
		internal valmebex.mitavik.Size __size;
		// Non-null only while __onRawBuffer has handlers. raiseRawBuffer checks this field rather
		// than the list to decide whether to dispatch.
		internal IAction1 _onRawBuffer;
		// Non-null only while __onSize has handlers. raiseSize checks this field to decide whether
		// to dispatch.
		internal VideoTrack.SizeDispatcher _onSize;

        
        /// <summary>
        /// <para>
        /// Add event handler for size events. The event returns the size of the current 
        /// frame of video.
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="value">
        /// The event handler. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 116, 130, 100, 105, 237, 72, 142})]
        public virtual void addOnSize(valmebex.mitavik.IAction1 value)
        {
            // A null handler is ignored silently rather than stored, so the dispatcher never meets
            // a null entry.
            if ((value != null))
            {
                if ((this._onSize == null))
                {
                    // The dispatcher is created lazily, so raiseSize skips dispatch entirely while
                    // nobody is listening.
                    this._onSize = new VideoTrack.SizeDispatcher(this);
                }
                // No duplicate check is made: adding the same handler twice makes it fire twice
                // per size event.
                this.__onSize.add(value);
            }
        }
        
        /// <summary>
        /// The most recent size of the frame output by the track.
        /// </summary>
        /// <returns>
        /// See description.
        /// </returns>
        [LineNumberTable(184)]
        public virtual valmebex.mitavik.Size getSize()
        {
            // Returns the stored instance, which raiseSize replaces with a new Size for every
            // buffer rather than changing it in place.
            return this.__size;
        }
        
        /// <summary>
        /// <para>
        /// Grab the next available video frame as a raw video buffer. 
        /// </para>
        /// <p/>
        /// </summary>
        /// <returns>
        /// A future containing the next raw video buffer. 
        /// </returns>
        [LineNumberTable(new byte[] {
                159, 94, 98, 103, 110, 105, 104, 139, 114, 120})]
        public virtual valmebex.mitavik.Future grabFrame()
        {
            // The promise is created before the lock is taken, so every call returns a promise
            // whether it is accepted or rejected.
            valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
            lock (this.__grabFrameLock)
            {
                // Only one grab may be pending. A second call made before a raw buffer arrives
                // fails, and the first request is kept.
                if ((this.__grabFramePromise == null))
                {
                    this.__grabFramePromise = promise;
                    return promise;
                }
                else
                {
                    // The rejected promise is returned right away, so a caller sees the failure
                    // through the future instead of an exception.
                    promise.reject(new java.lang.Exception("Please wait for the previous frame to be grabbed before attempting another."));
                }
            }
            // Reached only on the rejection path, because the accepted path returns from inside
            // the lock.
            return promise;
        }
        
        /// <summary>
        /// <para>
        /// Remove event handler for size events. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="value">
        /// The event handler. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 58, 130, 105, 120, 100, 164, 110, 110, 136})]
        public virtual void removeOnSize(valmebex.mitavik.IAction1 value)
        {
            // Wrapper delegates are compared by id. A new wrapper built for the same target can
            // therefore remove the one that was registered, even though it is a different object.
            if ((value is valmebex.mitavik.IActionDelegate1))
            {
                // If no stored handler carries that id, the given object itself is used for
                // removal.
                valmebex.mitavik.IAction1 valueById = Global.findIActionDelegate1WithId(this.__onSize, ((valmebex.mitavik.IActionDelegate1)(value)).getId());
                if ((valueById != null))
                {
                    value = valueById;
                }
            }
            // ArrayList.remove drops only the first matching entry. Removing a handler that was
            // never added changes nothing.
            this.__onSize.remove(value);
            // When the list becomes empty, the dispatcher is dropped, so the raise methods stop
            // dispatching.
            if ((this.__onSize.size() == 0))
            {
                this._onSize = null;
            }
        }
        
        /// <summary>
        /// <para>
        /// Create a new instance of the VideoTrack class. Optionally passing in a video element. 
        /// </para>
        /// <p/>
        /// </summary>
        /// <param name="element">
        /// An optional video element. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 44, 66, 233, 158, 132, 108, 204, 104, 232,
                161, 119, 110, 108, 108, 106})]
        public VideoTrack(valmebex.mitavik.IVideoElement element) : 
                base()
        {
            // Every field must be set before initialize runs, because addElement reads __elements
            // and the raw-tap fields.
            this.__onRawBuffer = new java.util.ArrayList();
            this.__onSize = new java.util.ArrayList();
            this._onRawBuffer = null;
            this._onSize = null;
            // Until the first raw buffer arrives, getSize reports 0 by 0.
            this.__size = new valmebex.mitavik.Size(0, 0);
            this.__elements = new java.util.ArrayList();
            this.__grabFrameLock = new java.lang.Object();
            // A null element leaves the track empty. initialize skips addElement in that case.
            this.initialize(element);
        }
        
        /// <summary>
        /// <para>
        /// Create a new instance of the VideoTrack class without any elements. 
        /// </para>
        /// <p/>
        /// </summary>
        [LineNumberTable(new byte[] {
                159, 48, 130, 233, 158, 146, 108, 204, 104, 232,
                161, 105, 110, 108, 108, 106})]
        public VideoTrack() : 
                base()
        {
            // Same setup as the element constructor. All collections exist before initialize is
            // called.
            this.__onRawBuffer = new java.util.ArrayList();
            this.__onSize = new java.util.ArrayList();
            this._onRawBuffer = null;
            this._onSize = null;
            this.__size = new valmebex.mitavik.Size(0, 0);
            this.__elements = new java.util.ArrayList();
            this.__grabFrameLock = new java.lang.Object();
            // Passing null makes initialize a no-op, so the track starts with no elements and no
            // hooks.
            this.initialize(null);
        }
        
        // Handles state changes from the source that was the first element added. addElement
        // attaches it through SourceStateChangeDelegate.
        [LineNumberTable(new byte[] {
                159, 55, 162, 104, 137, 103, 131, 137, 201})]
        private void source_OnStateChange(valmebex.mitavik.VideoSource source)
        {
            valmebex.mitavik.MediaSourceState state = source.getState();
            // Only Started and Stopped are reported, so the events fire once the source has
            // finished starting or stopping. Every other state is ignored.
            if ((state == valmebex.mitavik.MediaSourceState.Started))
            {
                this.raiseOnStarted();
            }
            else
            {
                if ((state == valmebex.mitavik.MediaSourceState.Stopped))
                {
                    this.raiseOnStopped();
                }
            }
        }
        
        // Handles frames from the raw-format input or output chosen in addElement. Both tap kinds
        // end up here.
        [LineNumberTable(new byte[] {
                159, 64, 130, 109, 104, 106})]
        private void rawSize_OnProcessFrame(valmebex.mitavik.VideoFrame frame)
        {
            // Only the frame's last buffer is used, and it is cast to VideoBuffer. raiseRawBuffer
            // and raiseSize both ignore a null buffer.
            valmebex.mitavik.VideoBuffer buffer = ((valmebex.mitavik.VideoBuffer)(frame.getLastBuffer()));
            // Order matters here: the grab promise and raw-buffer handlers run first, and only
            // then are the size updated and size handlers called.
            this.raiseRawBuffer(buffer);
            this.raiseSize(buffer);
        }
        
        // Receives raw buffers from the tracks inside a branch that was added to this track.
        [LineNumberTable(new byte[] {
                159, 51, 130, 113, 104, 138})]
        private void track_OnRawBuffer(valmebex.mitavik.VideoBuffer rawBuffer)
        {
            // A local raw tap takes priority. Branch buffers are forwarded only when neither
            // __rawSizeInput nor __rawSizeOutput is set, so the same frame is not reported twice.
            if (((this.__rawSizeInput == null) 
                        && (this.__rawSizeOutput == null)))
            {
                this.raiseRawBuffer(rawBuffer);
                this.raiseSize(rawBuffer);
            }
        }
        
        /// <summary>
        /// <para>
        /// Add event handler for raw buffer events. The event returns the raw buffer for the current 
        /// frame of video. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="value">
        /// The event handler. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 121, 130, 100, 105, 237, 72, 142})]
        internal virtual void addOnRawBuffer(valmebex.mitavik.IAction1 value)
        {
            // Works the same way as addOnSize, but for the raw-buffer list and its dispatcher.
            if ((value != null))
            {
                if ((this._onRawBuffer == null))
                {
                    this._onRawBuffer = new VideoTrack.RawBufferDispatcher(this);
                }
                this.__onRawBuffer.add(value);
            }
        }
        
        // Appends an element and hooks up its events. It is reached from initialize and from the
        // override that takes the wider element type. The type checks decide which events this
        // track listens to, and the element is always stored at the end.
        [LineNumberTable(new byte[] {
                159, 136, 162, 105, 109, 123, 46, 231, 74, 102,
                105, 110, 111, 126, 105, 242, 74, 105, 110, 111,
                126, 105, 242, 75, 118, 110, 238, 73, 110})]
        protected internal virtual void addElement(valmebex.mitavik.IVideoElement element)
        {
            // A branch is not checked for input, output or source roles. Only its tracks' raw
            // buffers are hooked.
            if ((element is valmebex.mitavik.VideoBranch))
            {
                valmebex.mitavik.VideoBranch branch = ((valmebex.mitavik.VideoBranch)(element));
                // The cast assumes getTracks returns an actual VideoTrack array. Any other array
                // type fails the cast.
                valmebex.mitavik.VideoTrack[] tracks = ((valmebex.mitavik.VideoTrack[])(branch.getTracks()));
                int trackCount = tracks.Length;
                int index = 0;
                while (true)
                {
                    if ((index >= trackCount))
                    {
                        break;
                    }
                    valmebex.mitavik.VideoTrack track = tracks[index];
                    // Each branch track gets a new delegate, so a branch of three tracks adds
                    // three handlers. Each of them forwards to track_OnRawBuffer on this track.
                    track.addOnRawBuffer(new VideoTrack.TrackRawBufferDelegate(this));
                    index++;
                }
            }
            else
            {
                // An element may be both an input and an output. Both checks run, but only the
                // first raw match is kept.
                if ((element is valmebex.mitavik.IVideoInput))
                {
                    valmebex.mitavik.IVideoInput input = ((valmebex.mitavik.IVideoInput)(((valmebex.mitavik.IVideoInput)(element))));
                    valmebex.mitavik.VideoFormat inputFormat = ((valmebex.mitavik.VideoFormat)(input.getInputFormat()));
                    // Formats that are missing or not raw are skipped. Once either tap field is
                    // set, later raw elements are ignored.
                    if ((((inputFormat != null) 
                                && inputFormat.getIsRaw()) 
                                && ((this.__rawSizeInput == null) 
                                && (this.__rawSizeOutput == null))))
                    {
                        this.__rawSizeInput = input;
                        this.__rawSizeInput.addOnProcessFrame(new VideoTrack.RawSizeProcessFrameDelegate(this));
                    }
                }
                // For an element that is both an input and an output with raw formats on both
                // sides, the input check has already set __rawSizeInput, so this branch does not
                // take the output.
                if ((element is valmebex.mitavik.IVideoOutput))
                {
                    valmebex.mitavik.IVideoOutput output = ((valmebex.mitavik.IVideoOutput)(((valmebex.mitavik.IVideoOutput)(element))));
                    valmebex.mitavik.VideoFormat outputFormat = ((valmebex.mitavik.VideoFormat)(output.getOutputFormat()));
                    // The same single-tap rule applies: a raw output becomes the tap only if no
                    // input or output was chosen before.
                    if ((((outputFormat != null) 
                                && outputFormat.getIsRaw()) 
                                && ((this.__rawSizeInput == null) 
                                && (this.__rawSizeOutput == null))))
                    {
                        this.__rawSizeOutput = output;
                        this.__rawSizeOutput.addOnRaiseFrame(new VideoTrack.RawSizeRaiseFrameDelegate(this));
                    }
                }
            }
            // The count is read before the add below. Only a source that is the very first element
            // gets the state hook, so a source added later raises no started or stopped events.
            if (((ArrayListExtensions.getCount(this.__elements) == 0) 
                        && (element is valmebex.mitavik.VideoSource)))
            {
                valmebex.mitavik.VideoSource source = ((valmebex.mitavik.VideoSource)(((valmebex.mitavik.VideoSource)(element))));
                source.addOnStateChange(new VideoTrack.SourceStateChangeDelegate(this));
            }
            // The add comes last, so the empty-list test above sees the track as it was before
            // this element.
            this.__elements.add(element);
        }
        
        // Hands a raw buffer first to a pending grabFrame request and then to the raw-buffer
        // handlers. A null buffer is ignored.
        [LineNumberTable(new byte[] {
                159, 72, 162, 103, 105, 99, 110, 105, 104, 136,
                112, 100, 169, 104, 100, 168})]
        private void raiseRawBuffer(valmebex.mitavik.VideoBuffer rawBuffer)
        {
            if ((rawBuffer != null))
            {
                // This read outside the lock only avoids taking the lock when no grab is pending.
                // The read inside the lock decides whether a grab is claimed.
                if ((this.__grabFramePromise != null))
                {
                    valmebex.mitavik.Promise promise = null;
                    // Claiming and clearing the promise under the lock means only one buffer can
                    // resolve it, even if two frames arrive at once.
                    lock (this.__grabFrameLock)
                    {
                        if ((this.__grabFramePromise != null))
                        {
                            promise = this.__grabFramePromise;
                            this.__grabFramePromise = null;
                        }
                    }
                    // The promise is resolved outside the lock, so its continuations cannot run
                    // while the lock is held. They may call grabFrame again without deadlocking.
                    if ((promise != null))
                    {
                        promise.resolve(rawBuffer);
                    }
                }
                // The field is copied to a local first, so a removal that sets it to null at the
                // same moment cannot cause a null call between the check and the invoke.
                valmebex.mitavik.IAction1 onRawBuffer = this._onRawBuffer;
                if ((onRawBuffer != null))
                {
                    onRawBuffer.invoke(rawBuffer);
                }
            }
        }
        
        // Records the buffer's dimensions as the current size and reports it. A null buffer leaves
        // the size unchanged.
        [LineNumberTable(new byte[] {
                159, 66, 66, 100, 120, 104, 100, 175})]
        private void raiseSize(valmebex.mitavik.VideoBuffer rawBuffer)
        {
            if ((rawBuffer != null))
            {
                // A new Size is stored for every buffer, even when the dimensions match the
                // previous frame. Size handlers therefore fire once per frame, not only when the
                // size changes.
                this.__size = new valmebex.mitavik.Size(rawBuffer.getWidth(), rawBuffer.getHeight());
                // Copied to a local for the same reason as in raiseRawBuffer.
                valmebex.mitavik.IAction1 onSize = this._onSize;
                if ((onSize != null))
                {
                    onSize.invoke(this.__size);
                }
            }
        }
        
        // Shared tail of all three constructors. It only forwards a non-null element to
        // addElement.
        [LineNumberTable(new byte[] {
                159, 91, 98, 100, 138})]
        private void initialize(valmebex.mitavik.IVideoElement element)
        {
            if ((element != null))
            {
                this.addElement(element);
            }
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video stream. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is a stream, false otherwise. 
        /// </returns>
        [LineNumberTable(279)]
        protected internal virtual bool isStream(valmebex.mitavik.IVideoElement element)
        {
            // A null element is not a VideoStream, so all of these type tests return false for
            // null.
            return (element is valmebex.mitavik.VideoStream);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video source. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is a source, false otherwise. 
        /// </returns>
        [LineNumberTable(269)]
        protected internal virtual bool isSource(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.VideoSource);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video sink. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is a sink, false otherwise. 
        /// </returns>
        [LineNumberTable(259)]
        protected internal virtual bool isSink(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.VideoSink);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video pipe. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is a pipe, false otherwise. 
        /// </returns>
        [LineNumberTable(249)]
        protected internal virtual bool isPipe(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.VideoPipe);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video output. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is an output, false otherwise. 
        /// </returns>
        [LineNumberTable(239)]
        protected internal virtual bool isOutput(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.IVideoOutput);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video input. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is an input, false otherwise. 
        /// </returns>
        [LineNumberTable(228)]
        protected internal virtual bool isInput(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.IVideoInput);
        }
        
        /// <summary>
        /// <para>
        /// Determines whether an element is a video branch. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="element">
        /// The input object. 
        /// </param>
        /// <returns>
        /// True if it is a branch, false otherwise. 
        /// </returns>
        [LineNumberTable(217)]
        protected internal virtual bool isBranch(valmebex.mitavik.IVideoElement element)
        {
            return (element is valmebex.mitavik.VideoBranch);
        }
        
        /// <summary>
        /// A collection of elements that compose the track.
        /// </summary>
        /// <returns>
        /// See description.
        /// </returns>
        [LineNumberTable(166)]
        public override GardaRaElement[] getElements()
        {
            // The zero-length typed array makes toArray return an IVideoElement array, which is
            // why the cast below succeeds. An empty list gives an empty array.
            object[] objArray = this.__elements.toArray(new valmebex.mitavik.IVideoElement[0]);
            return ((valmebex.mitavik.IVideoElement[])(objArray));
        }
        
        /// <summary>
        /// <para>
        /// Create a VideoBranch object from a VideoTrack array. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="tracks">
        /// The input tracks. 
        /// </param>
        /// <returns>
        /// A new branch. 
        /// </returns>
        [LineNumberTable(157)]
        protected internal virtual valmebex.mitavik.VideoBranch branchFromTracks(valmebex.mitavik.VideoTrack[] tracks)
        {
            return new valmebex.mitavik.VideoBranch(tracks);
        }
        
        // Copies a list of sinks into a VideoSink array. The typed array passed to toArray fixes
        // the array's element type, so the downcast on return holds.
        [LineNumberTable(147)]
        protected internal override MediaSink[] arrayFromSinks(java.util.ArrayList sinks)
        {
            valmebex.mitavik.VideoSink[] arrayFromSinks;
            // If the list holds anything that is not a VideoSink, the typed toArray fails when
            // storing that entry.
            object[] objArray = sinks.toArray(new valmebex.mitavik.VideoSink[0]);
            arrayFromSinks = ((valmebex.mitavik.VideoSink[])(objArray));
            return arrayFromSinks;
        }
        
        // Works the same as arrayFromSinks, but for outputs typed as IVideoOutput.
        [LineNumberTable(137)]
        protected internal override GardaRaOutput[] arrayFromOutputs(java.util.ArrayList outputs)
        {
            valmebex.mitavik.IVideoOutput[] arrayFromOutputs;
            object[] objArray = outputs.toArray(new valmebex.mitavik.IVideoOutput[0]);
            arrayFromOutputs = ((valmebex.mitavik.IVideoOutput[])(objArray));
            return arrayFromOutputs;
        }
        
        // Works the same as arrayFromSinks, but for inputs typed as IVideoInput.
        [LineNumberTable(127)]
        protected internal override GardaRaInput[] arrayFromInputs(java.util.ArrayList inputs)
        {
            valmebex.mitavik.IVideoInput[] arrayFromInputs;
            object[] objArray = inputs.toArray(new valmebex.mitavik.IVideoInput[0]);
            arrayFromInputs = ((valmebex.mitavik.IVideoInput[])(objArray));
            return arrayFromInputs;
        }
        
        /// <summary>
        /// <para>
        /// Get the readable name for this object. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <returns>
        /// The name. 
        /// </returns>
        [LineNumberTable(175)]
        public override string getLabel()
        {
            // A fixed label that is the same for every video track instance.
            return "Video Track";
        }
        
        /// <summary>
        /// <para>
        /// Remove event handler for raw buffer events. 
        /// </para>
        /// <p/> 
        /// </summary>
        /// <param name="value">
        /// The event handler. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 62, 66, 105, 120, 100, 164, 110, 110, 136})]
        internal virtual void removeOnRawBuffer(valmebex.mitavik.IAction1 value)
        {
            // Works the same as removeOnSize: a delegate passed in is replaced by the stored
            // handler with the same id, if there is one.
            if ((value is valmebex.mitavik.IActionDelegate1))
            {
                valmebex.mitavik.IAction1 valueById = Global.findIActionDelegate1WithId(this.__onRawBuffer, ((valmebex.mitavik.IActionDelegate1)(value)).getId());
                if ((valueById != null))
                {
                    value = valueById;
                }
            }
            // Only the first matching entry is removed, so a handler added twice needs two
            // removals.
            this.__onRawBuffer.remove(value);
            if ((this.__onRawBuffer.size() == 0))
            {
                // With no handlers left, raiseRawBuffer skips dispatch, although a pending grab
                // promise is still resolved.
                this._onRawBuffer = null;
            }
        }
        
        /// <summary>
        /// <para>
        /// Create a new instance of the VideoTrack class. Optionally passing in a set of video tracks, 
        /// which are wrapped in a single video branch. 
        /// </para>
        /// <p/>
        /// </summary>
        /// <param name="tracks">
        /// An array of video tracks. 
        /// </param>
        [LineNumberTable(new byte[] {
                159, 41, 130, 233, 158, 118, 108, 204, 104, 232,
                161, 133, 110, 108, 108, 117})]
        public VideoTrack(valmebex.mitavik.VideoTrack[] tracks) : 
                base()
        {
            // Same field setup as the other constructors, finished before initialize runs.
            this.__onRawBuffer = new java.util.ArrayList();
            this.__onSize = new java.util.ArrayList();
            this._onRawBuffer = null;
            this._onSize = null;
            this.__size = new valmebex.mitavik.Size(0, 0);
            this.__elements = new java.util.ArrayList();
            this.__grabFrameLock = new java.lang.Object();
            // A non-null array, even an empty one, is wrapped in one VideoBranch, so the track
            // holds that single branch element. A null array leaves the track empty.
            this.initialize(((tracks != null) 
                            ? new valmebex.mitavik.VideoBranch(tracks) : null));
        }
        
        // The overrides below narrow the wider element type to IVideoElement and defer to the
        // typed versions. An element that is not a video element fails the cast, while null passes
        // through and tests false.
        protected internal override bool isStream(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isStream(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isSource(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isSource(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isSink(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isSink(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isPipe(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isPipe(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isOutput(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isOutput(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isInput(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isInput(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        protected internal override bool isBranch(valmebex.mitavik.GardaRaElement ime)
        {
            return this.isBranch(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        // Returns the same array as getElements.
        public virtual valmebex.mitavik.GardaRaElement[] __n55a11d929ccc33340bcd6493()
        {
            return this.getElements();
        }
        
        // The cast needs an actual VideoTrack array. An array created as the wider MediaTrack type
        // fails here even if every item in it is a video track.
        protected internal override valmebex.mitavik.MediaBranch branchFromTracks(valmebex.mitavik.MediaTrack[] mtarr)
        {
            return this.branchFromTracks(((valmebex.mitavik.VideoTrack[])(mtarr)));
        }
        
        // These three methods simply pass the list to the matching arrayFrom method.
        protected internal virtual valmebex.mitavik.MediaSink[] __nec17985027b6d70935ddd6dc(java.util.ArrayList al)
        {
            return this.arrayFromSinks(al);
        }
        
        protected internal virtual valmebex.mitavik.GardaRaOutput[] __nd67d64738f19bd44e84cbb63(java.util.ArrayList al)
        {
            return this.arrayFromOutputs(al);
        }
        
        protected internal virtual valmebex.mitavik.GardaRaInput[] __n940868f92167e7dc97da1311(java.util.ArrayList al)
        {
            return this.arrayFromInputs(al);
        }
        
        // Routes the wider element type to the typed addElement. A non-video element fails the
        // cast before anything is recorded.
        protected internal override void addElement(valmebex.mitavik.GardaRaElement ime)
        {
            this.addElement(((valmebex.mitavik.IVideoElement)(ime)));
        }
        
        // The static methods below let the nested delegate and dispatcher classes reach this
        // track's private handlers and handler lists.
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static void forwardTrackOnRawBuffer(valmebex.mitavik.VideoTrack x0, valmebex.mitavik.VideoBuffer x1)
        {
            x0.track_OnRawBuffer(x1);
        }
        
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static void forwardRawSizeOnProcessFrame(valmebex.mitavik.VideoTrack x0, valmebex.mitavik.VideoFrame x1)
        {
            x0.rawSize_OnProcessFrame(x1);
        }
        
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static void forwardSourceOnStateChange(valmebex.mitavik.VideoTrack x0, valmebex.mitavik.VideoSource x1)
        {
            x0.source_OnStateChange(x1);
        }
        
        // Returns the live list, not a copy. The dispatchers copy it themselves before iterating.
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static java.util.List onRawBufferHandlers(valmebex.mitavik.VideoTrack x0)
        {
            return x0.__onRawBuffer;
        }
        
        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        internal static java.util.List onSizeHandlers(valmebex.mitavik.VideoTrack x0)
        {
            return x0.__onSize;
        }
        
        // Adapter that one branch track calls with each raw buffer. It passes the buffer to
        // track_OnRawBuffer on the owning track.
        [EnclosingMethod(null, "addElement", "(Lfm.mitavik.IVideoElement;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoBuffer;>;")]
        [Implements(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class TrackRawBufferDelegate : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(new byte[] {
                    159, 134, 162, 111})]
            public virtual void invoke(valmebex.mitavik.VideoBuffer rawBuffer)
            {
                valmebex.mitavik.VideoTrack.forwardTrackOnRawBuffer(this.track, rawBuffer);
            }
            
            [LineNumberTable(30)]
            internal TrackRawBufferDelegate(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            // Fixed id that removeOnRawBuffer uses, through Global.findIActionDelegate1WithId, to
            // find this handler in a branch track's list.
            [LineNumberTable(32)]
            public virtual string getId()
            {
                return "fm.mitavik.VideoTrack.track_OnRawBuffer";
            }
            
            // The untyped invoke casts its argument to VideoBuffer. Passing any other type fails
            // the cast.
            [LineNumberTable(30)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.VideoBuffer)(obj)));
            }
        }
        
        // Adapter attached to the raw input's process-frame event. Each frame goes to
        // rawSize_OnProcessFrame.
        [EnclosingMethod(null, "addElement", "(Lfm.mitavik.IVideoElement;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
        [Implements(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class RawSizeProcessFrameDelegate : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(45)]
            internal RawSizeProcessFrameDelegate(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            [LineNumberTable(new byte[] {
                    159, 130, 130, 111})]
            public virtual void invoke(valmebex.mitavik.VideoFrame frame)
            {
                valmebex.mitavik.VideoTrack.forwardRawSizeOnProcessFrame(this.track, frame);
            }
            
            [LineNumberTable(47)]
            public virtual string getId()
            {
                return "fm.mitavik.VideoTrack.rawSize_OnProcessFrame";
            }
            
            [LineNumberTable(45)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.VideoFrame)(obj)));
            }
        }
        
        // Adapter attached to the raw output's raise-frame event.
        [EnclosingMethod(null, "addElement", "(Lfm.mitavik.IVideoElement;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoFrame;>;")]
        [Implements(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class RawSizeRaiseFrameDelegate : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(60)]
            internal RawSizeRaiseFrameDelegate(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            [LineNumberTable(new byte[] {
                    159, 126, 98, 111})]
            public virtual void invoke(valmebex.mitavik.VideoFrame frame)
            {
                // Output frames use the same handler as input frames, so whichever element is the
                // tap, buffers and sizes are reported the same way.
                valmebex.mitavik.VideoTrack.forwardRawSizeOnProcessFrame(this.track, frame);
            }
            
            // Carries the same id as RawSizeProcessFrameDelegate, matching the shared target
            // method.
            [LineNumberTable(62)]
            public virtual string getId()
            {
                return "fm.mitavik.VideoTrack.rawSize_OnProcessFrame";
            }
            
            [LineNumberTable(60)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.VideoFrame)(obj)));
            }
        }
        
        // Adapter attached to the first source's state-change event. It forwards the source to
        // source_OnStateChange.
        [EnclosingMethod(null, "addElement", "(Lfm.mitavik.IVideoElement;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Lfm/mitavik/VideoSource;>;")]
        [Implements(new string[] {
                "fm.mitavik.IActionDelegate1"})]
        internal class SourceStateChangeDelegate : java.lang.Object, valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(73)]
            internal SourceStateChangeDelegate(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            [LineNumberTable(new byte[] {
                    159, 123, 130, 111})]
            public virtual void invoke(valmebex.mitavik.VideoSource source)
            {
                valmebex.mitavik.VideoTrack.forwardSourceOnStateChange(this.track, source);
            }
            
            [LineNumberTable(75)]
            public virtual string getId()
            {
                return "fm.mitavik.VideoTrack.source_OnStateChange";
            }
            
            [LineNumberTable(73)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.VideoSource)(obj)));
            }
        }
        
        // Fans one raw buffer out to every handler in the owning track's raw-buffer list. It is
        // stored in _onRawBuffer while that list is non-empty.
        [EnclosingMethod(null, "addOnRawBuffer", "(Lfm.mitavik.IAction1;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/VideoBuffer;>;")]
        internal class RawBufferDispatcher : java.lang.Object, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(88)]
            internal RawBufferDispatcher(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            [LineNumberTable(new byte[] {
                    159, 120, 130, 127, 17, 104, 99})]
            public virtual void invoke(valmebex.mitavik.VideoBuffer p0)
            {
                java.util.ArrayList.__n3f1040d18b54b1c2cd1e4b5e();
                // The handlers are copied into a new list before iterating. A handler that adds or
                // removes handlers during dispatch does not disturb this pass; the change takes
                // effect from the next buffer.
                java.util.Iterator it = new java.util.ArrayList(((java.util.Collection)(valmebex.mitavik.VideoTrack.onRawBufferHandlers(this.track)))).iterator();
                while (it.hasNext())
                {
                    valmebex.mitavik.IAction1 n = ((valmebex.mitavik.IAction1)(it.next()));
                    n.invoke(p0);
                }
            }
            
            [LineNumberTable(88)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.VideoBuffer)(obj)));
            }
        }
        
        // Fans one Size out to every handler in the owning track's size list. It is stored in
        // _onSize while that list is non-empty.
        [EnclosingMethod(null, "addOnSize", "(Lfm.mitavik.IAction1;)V")]
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction1<Lfm/mitavik/Size;>;")]
        internal class SizeDispatcher : java.lang.Object, valmebex.mitavik.IAction1
        {
            
            private valmebex.mitavik.VideoTrack track;
            
            [LineNumberTable(108)]
            internal SizeDispatcher(valmebex.mitavik.VideoTrack a)
            {
                this.track = a;
            }
            
            [LineNumberTable(new byte[] {
                    159, 115, 130, 127, 17, 104, 99})]
            public virtual void invoke(valmebex.mitavik.Size p0)
            {
                java.util.ArrayList.__n3f1040d18b54b1c2cd1e4b5e();
                // The same copy-before-iterate step as RawBufferDispatcher. Handlers run in the
                // order they were added, and a duplicate entry runs once for each time it was
                // added.
                java.util.Iterator it = new java.util.ArrayList(((java.util.Collection)(valmebex.mitavik.VideoTrack.onSizeHandlers(this.track)))).iterator();
                while (it.hasNext())
                {
                    valmebex.mitavik.IAction1 n = ((valmebex.mitavik.IAction1)(it.next()));
                    n.invoke(p0);
                }
            }
            
            [LineNumberTable(108)]
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            public virtual void invoke(object obj)
            {
                this.invoke(((valmebex.mitavik.Size)(obj)));
            }
        }
    }
}
