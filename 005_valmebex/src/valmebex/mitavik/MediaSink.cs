/*
 * Base class for a pipeline element that receives media frames from one or more upstream outputs
 * and passes each frame's buffer to a subclass through doProcessFrame. Frames enter through
 * processFrame. Under the synchronous policy they are handled on the caller's thread. Under the
 * asynchronous policy they are queued to a DispatchQueue that later runs the same synchronous
 * path. A state field guarded by a lock, together with two volatile in-progress flags, lets
 * destroy wait for any running frame or control-frame pass before it calls doDestroy. Control
 * frames travel the other way, from this sink to each enabled input. Each event keeps its
 * subscribers in a list, and one handler object per event passes each call on to a snapshot of
 * that list.
 */
using System;
using System.Collections.Generic;

namespace valmebex.mitavik
{
	using sdp;
	
	
	public abstract class MediaSink : MediaSinkBase, GardaRaInput, IInput, IElement, GardaRaElement {
		
		/// <summary>
		/// Changed only through setState, under __stateLock. The frame and control-frame paths read
		/// it without the lock and check it a second time after raising their in-progress flag.
		/// </summary>
		private MediaSinkState __state;
		
		private object __stateLock;
		
		/// <summary>
		/// __disabled changes only through setDisabled. _muted makes every buffer handled by
		/// processFrameSync be muted before the subclass sees it.
		/// </summary>
		private bool __disabled, _muted, _persistent;
		
		/// <summary>
		/// Each flag is set for the span of one processFrameSync or raiseControlFrames call.
		/// destroy polls both every 10 ms and does not call doDestroy while either is true.
		/// </summary>
		private volatile bool __processingFrame, __raisingControlFrames;
		
		/// <summary>
		/// Created by setProcessFramePolicy the first time the asynchronous policy is chosen. It is
		/// kept if the policy later changes back.
		/// </summary>
		private DispatchQueue __dispatchQueue;
		
		/// <summary>
		/// Each single handler field is null while its subscriber list is empty, so raising an
		/// event with no subscribers costs one null check. When it is set, it runs every entry of
		/// the matching list.
		/// </summary>
		private IAction0 _onDisabledChange;
		
		private IAction1 _onProcessedFrame, _onProcessFrame, _onRaiseControlFrames, _onStateChange;
		
		private IAction2 _onProcessFrameException;
		
		/// <summary>
		/// Holds the upstream outputs this sink reads from. The constructor fills it as its last
		/// step by calling createOutputCollection.
		/// </summary>
		private GardaRaOutputCollection __inputs;
		
		/// <summary>
		/// add appends without a duplicate check, so an action added twice runs twice, and one
		/// remove takes out one entry.
		/// </summary>
		private java.util.List __onDisabledChange;
		
		private SinkOutput __output;
		
		private java.util.List __onProcessedFrame, __onProcessFrame, __onRaiseControlFrames, __onStateChange;
		
		private java.util.List __onProcessFrameException;
		
		/// <summary>
		/// Set by the constructor. If it is null, it is taken from the first non-Stream input's
		/// output format, and every later non-Stream input must then have an equivalent format.
		/// </summary>
		private MediaFormat _inputFormat;
		
		/// <summary>
		/// Synchronous unless setProcessFramePolicy changes it.
		/// </summary>
		private ProcessFramePolicy __processPolicy;
		
		public abstract string getLabel();
		
		protected internal abstract void doDestroy();
		
		protected internal abstract GardaRaOutputCollection createOutputCollection(GardaRaInput owner);
		
		protected internal abstract void doProcessFrame(MediaFrame frame, MediaBuffer buffer);
		
		
		/// <summary>
		/// The default returns null, which means no error, for every SDP media description.
		/// Subclasses override it to inspect the description.
		/// </summary>
		protected internal virtual Error doProcessSdpMediaDescription(MediaDescription mediaDescription, bool isOffer, bool isLocalDescription) {
			
			
			return null;
			
		}
		
		
		/// <summary>
		/// Does nothing by default; processStatsFromInput forwards every stats report here for
		/// subclasses to handle.
		/// </summary>
		protected internal virtual void doProcessStatsFromInput(MediaTrackStats stats) {
			
			
			
		}
		
		
		/// <summary>
		/// Maps a .NET exception to its Java form through IKVM. A null result means it is not a
		/// java.lang.Exception, and callers then rethrow the original exception unchanged.
		/// </summary>
		private static java.lang.Exception asJavaException(System.Exception exception) {
			
			return ikvm.runtime.Util.mapException(exception) as java.lang.Exception;
			
		}
		
		
		/// <summary>
		/// Builds the shared field list for both JSON views, without braces: id, label, tag,
		/// disabled and inputFormat.
		/// </summary>
		private string getPipelineJsonBase() {
			
			
			return getPipelineJsonId() + ", " + getPipelineJsonLabel() + ", " + getPipelineJsonTag() + ", " + getPipelineJsonDisabled() + ", " + getPipelineJsonInput();
			
		}
		
		
		/// <summary>
		/// Each input renders itself with getPipelineJsonFromOutput, so the result nests the
		/// upstream chain. With no inputs the result is "inputs": [].
		/// </summary>
		private string getPipelineJsonInputs() {
			
			
			var array = new List<string>();
			
			var objectInputs = this.getInputs();
			
			foreach(var objectInput in objectInputs)
			
			array.Add(objectInput.getPipelineJsonFromOutput());
			
			return "\"inputs\": [" + "" + string.Join(", ", array.ToArray()) + "" + "]";
			
		}
		
		
		/// <summary>
		/// Returns true if the sink was Initialized and processing finished, including when the
		/// frame had no buffer in the input format. Returns false if the sink was not Initialized
		/// or a Java exception was caught; other exceptions propagate. The state is checked, the
		/// busy flag is raised behind a full barrier, and the state is checked again. As a result,
		/// a destroy that starts between the two checks either sees the flag and waits, or is seen
		/// here and the frame is skipped.
		/// </summary>
		private bool processFrameSync(MediaFrame frame) {
			
			
			if(__state.Equals(MediaSinkState.Initialized)){
				
				__processingFrame = true;
				System.Threading.Thread.MemoryBarrier();
				
				try{
					
					if(__state.Equals(MediaSinkState.Initialized)){
						
						// Picks the buffer that matches the sink's input format. A frame without
						// one is passed over quietly and still returns true.
						var buffer = frame.getBuffer((MediaFormat)getInputFormat());
						
						if(buffer != null){
							
							// Stamps this sink's id only on buffers that have no source id yet, so
							// an id set upstream is kept.
							if(String.IsNullOrEmpty(buffer.getSourceId())){
								
								buffer.setSourceId(this.getId());
								
							}
							
							if(this.getMuted()){
								
								buffer.mute();
								
							}
							
							// Subscribers see the frame before the subclass does; the
							// processed-frame event below follows it.
							var objectOnProcessFrame = _onProcessFrame;
							
							if(objectOnProcessFrame != null){
								
								objectOnProcessFrame.invoke(frame);
								
							}
							
							// The finally makes the processed-frame event fire even when
							// doProcessFrame throws. The outer catch then logs the error.
							try{
								
								doProcessFrame(frame, buffer);
								
							}
							finally{
								
								var objectOnProcessedFrame = _onProcessedFrame;
								
								if(objectOnProcessedFrame != null){
									
									objectOnProcessedFrame.invoke(frame);
									
								}
								
							}
							
						}
						
					}
					
					return true;
					
				}
				catch(System.Exception exception){
					
					var ex = asJavaException(exception);
					
					// Exceptions that IKVM cannot map to a java.lang.Exception propagate
					// unchanged. The finally still clears the busy flag.
					if(ex == null){
						
						throw;
						
					}
					
					Log.error(StringExtensions.format("Media sink ({0}) could not process frame.", getLabel()), ex);
					
					var objectOnProcessFrameException = _onProcessFrameException;
					
					if(objectOnProcessFrameException != null){
						
						objectOnProcessFrameException.invoke(frame, ex);
						
					}
					
				}
				finally{
					
					__processingFrame = false;
					System.Threading.Thread.MemoryBarrier();
					
				}
				
			}
			
			return false;
			
		}
		
		
		/// <summary>
		/// Stream inputs skip the format checks. For any other input, a sink built with no format
		/// adopts a clone of the first such input's output format. After that, every non-Stream
		/// input must report an equivalent format, or a RuntimeException is thrown before the input
		/// is added.
		/// </summary>
		private void validateInput(GardaRaOutput input) {
			
			
			if(!(input is Stream)){
				
				if(getInputFormat() == null){
					
					setInputFormat(input.getOutputFormat().clone());
					
				}
				
				if(!input.getOutputFormat().isEquivalent(getInputFormat())){
					
					throw new java.lang.RuntimeException(new java.lang.Exception("Output format [" + input.getOutputFormat().toString() + "] of input (" + input.getLabel() + ") does not match input format [" + getInputFormat().toString() + "] of self (" + getLabel() + ")."));
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Both branches hand the work to ManagedThread.dispatch. If the requested output already
		/// equals the current one by Global.equals, only the promise is resolved. Otherwise
		/// ChangeOutputAction assigns the output and then resolves the promise.
		/// </summary>
		private Future doChangeOutput(Promise promise, SinkOutput output) {
			
			
			if(Global.equals(output, __output)){
				
				ManagedThread.dispatch(new ResolveOutputAction(promise));
				
			}
			else{
				
				ManagedThread.dispatch(new ChangeOutputAction(this, output, promise));
				
			}
			
			return promise;
			
		}
		
		
		/// <summary>
		/// The state-change event runs while __stateLock is held, so handlers run under the lock
		/// and see the new state. Setting the current state again raises nothing. The C# lock is
		/// reentrant, which lets destroy call this from inside its own lock block.
		/// </summary>
		private void setState(MediaSinkState value) {
			
			
			lock(__stateLock){
				
				if(!__state.Equals(value)){
					
					__state = value;
					
					var objectOnStateChange = _onStateChange;
					
					if(objectOnStateChange != null){
						
						objectOnStateChange.invoke(this);
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Uses the same check, flag and recheck sequence as processFrameSync, with
		/// __raisingControlFrames. Subscribers see the frames first, then each input that is not
		/// disabled gets them through processControlFrames. A Java exception from one input stops
		/// delivery to the inputs after it and is logged.
		/// </summary>
		protected internal virtual void raiseControlFrames(MediaControlFrame[] controlFrames) {
			
			
			if(__state.Equals(MediaSinkState.Initialized)){
				
				__raisingControlFrames = true;
				System.Threading.Thread.MemoryBarrier();
				
				try{
					
					if(__state.Equals(MediaSinkState.Initialized)){
						
						var objectOnRaiseControlFrames = _onRaiseControlFrames;
						
						if(objectOnRaiseControlFrames != null){
							
							objectOnRaiseControlFrames.invoke(controlFrames);
							
						}
						
						var inputs = getInputs();
						
						foreach(var input in inputs)
						
						if(!input.getDisabled()){
							
							input.processControlFrames(controlFrames);
							
						}
						
					}
					
				}
				catch(System.Exception exception){
					
					var ex = asJavaException(exception);
					
					if(ex == null){
						
						throw;
						
					}
					
					Log.error(StringExtensions.format("Media sink ({0}) could not raise control frames.", getLabel()), ex);
					
				}
				finally{
					
					__raisingControlFrames = false;
					System.Threading.Thread.MemoryBarrier();
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Validation runs first, so a format mismatch throws before the collection changes.
		/// </summary>
		public virtual void addInput(GardaRaOutput input) {
			
			
			if(input == null){
				
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot add null input to " + getLabel() + "."));
				
			}
			
			if(input != null){
				
				validateInput(input);
				__inputs.add(input);
				
			}
			
		}
		
		
		/// <summary>
		/// Inputs are added one at a time. If one fails validation, the inputs before it stay added
		/// and the ones after it are not added.
		/// </summary>
		public virtual void addInputs(GardaRaOutput[] inputs) {
			
			
			if(inputs == null){
				
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot add null inputs to " + getLabel() + "."));
				
			}
			
			var outputs = inputs;
			
			foreach(var output in outputs)
			
			addInput(output);
			
		}
		
		
		/// <summary>
		/// A null input throws. Otherwise the result is whatever the collection's remove reports.
		/// </summary>
		public virtual bool removeInput(GardaRaOutput input) {
			
			if(input == null){
				
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot remove null input from " + getLabel() + "."));
				
			}
			
			return __inputs.remove(input);
			
		}
		
		
		public virtual void removeInputs(GardaRaOutput[] inputs) {
			
			if(inputs == null){
				
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot remove null inputs from " + getLabel() + "."));
				
			}
			
			var outputs = inputs;
			
			foreach(var output in outputs)
			
			removeInput(output);
			
		}
		
		
		/// <summary>
		/// Takes the current inputs as an array first, then removes each one through removeInput.
		/// </summary>
		public virtual void removeInputs() {
			
			
			removeInputs(getInputs());
			
		}
		
		
		public virtual GardaRaOutput[] getInputs() {
			
			return (GardaRaOutput[])__inputs.getValues();
			
		}
		
		
		public virtual GardaRaOutput getInput() {
			
			return (GardaRaOutput)__inputs.getValue();
			
		}
		
		
		/// <summary>
		/// These overloads cast to GardaRaOutput, so a non-media IOutput fails with
		/// InvalidCastException.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void removeInputs(IOutput[] ioarr){ removeInputs((GardaRaOutput[])ioarr); }
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual bool removeInput(IOutput io){ return removeInput((GardaRaOutput)io); }
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void addInputs(IOutput[] ioarr){ addInputs((GardaRaOutput[])ioarr); }
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void addInput(IOutput io){ addInput((GardaRaOutput)io); }
		IOutput IInput.getInput() { return getInput(); }
		IOutput[] IInput.getInputs() { return getInputs(); }
		
		
		/// <summary>
		/// The returned Future resolves with null once the dispatched action has run.
		/// </summary>
		public virtual Future changeOutput(SinkOutput output) {
			
			
			return doChangeOutput(new Promise(), output);
			
		}
		
		
		/// <summary>
		/// The Destroying check and the switch to Destroying happen under one lock, so a second
		/// concurrent caller throws instead of running doDestroy twice. A call after Destroyed
		/// returns true at once. While the state is Destroying, the state checks turn away new
		/// frames and control frames, and the loop waits for the ones already running. If doDestroy
		/// throws a Java exception, the earlier state is restored and false is returned, so destroy
		/// can be tried again. Other exceptions propagate and leave the state at Destroying.
		/// </summary>
		public virtual bool destroy() {
			
			
			MediaSinkState oldState;
			
			lock(__stateLock){
				
				if(getState().Equals(MediaSinkState.Destroying)){
					
					throw new java.lang.RuntimeException(new java.lang.Exception("A media sink cannot be destroyed while it is being destroyed on a different thread."));
					
				}
				
				if(getState().Equals(MediaSinkState.Destroyed)){
					
					return true;
					
				}
				
				oldState = getState();
				
				setState(MediaSinkState.Destroying);
				
			}
			
			Log.debug(StringExtensions.format("Media sink ({0}) is being destroyed.", getLabel()));
			
			while(__processingFrame || __raisingControlFrames){
				
				ManagedThread.sleep(10);
				
			}
			
			try{
				
				doDestroy();
				
				lock(__stateLock){
					
					setState(MediaSinkState.Destroyed);
					
				}
				
				// The input collection is destroyed only after the state has become Destroyed.
				__inputs.destroy();
				
				return true;
				
			}
			catch(System.Exception exception){
				
				if(asJavaException(exception) == null){
					
					throw;
					
				}
				
				lock(__stateLock){
					
					setState(oldState);
					
				}
				
			}
			
			return false;
			
		}
		
		
		/// <summary>
		/// The base class returns -1; subclasses override it.
		/// </summary>
		public virtual int getMaxInputBitrate() {
			
			
			return -1;
			
		}
		
		
		public virtual SinkOutput getOutput() {
			
			return __output;
			
		}
		
		
		/// <summary>
		/// Always returns a promise that is already resolved with an empty array, whatever __output
		/// holds.
		/// </summary>
		public virtual Future getOutputs() {
			
			
			var promise = new Promise();
			
			promise.resolve(new SinkOutput[0]);
			
			return promise;
			
		}
		
		
		/// <summary>
		/// Full view: the base fields plus the nested inputs array. getPipelineJsonFromInput below
		/// gives the same fields without the inputs.
		/// </summary>
		public virtual string getPipelineJson() {
			
			
			return "{ " + getPipelineJsonBase() + ", " + getPipelineJsonInputs() + " }";
			
		}
		
		
		public virtual string getPipelineJsonFromInput() {
			
			
			return "{ " + getPipelineJsonBase() + " }";
			
		}
		
		
		/// <summary>
		/// Compares by reference, not by equals.
		/// </summary>
		public virtual bool hasInput(GardaRaOutput input) {
			
			
			var results = getInputs();
			
			foreach(var result in results)
			
			if(result == input){
				
				return true;
				
			}
			
			return false;
			
		}
		
		
		protected internal virtual void raiseControlFrame(MediaControlFrame controlFrame) {
			
			
			raiseControlFrames(new MediaControlFrame[]{ controlFrame });
			
		}
		
		
		/// <summary>
		/// Synchronous runs processFrameSync on the caller's thread and returns its result.
		/// Asynchronous calls keep on every buffer, queues the frame and returns true at once.
		/// DispatchFrameAction later processes the frame and frees each buffer, which balances the
		/// keep. Any other policy returns false and leaves the frame untouched.
		/// </summary>
		public virtual bool processFrame(MediaFrame frame) {
			
			
			if(getProcessFramePolicy().Equals(ProcessFramePolicy.Synchronous)){
				
				return processFrameSync(frame);
				
			}
			
			if(getProcessFramePolicy().Equals(ProcessFramePolicy.Asynchronous)){
				
				var buffers = frame.getBuffers();
				
				foreach(var buffer in buffers)
				
				buffer.keep();
				
				__dispatchQueue.enqueue(frame);
				
				return true;
				
			}
			
			return false;
			
		}
		
		
		public virtual Error processSdpMediaDescriptionFromInput(MediaDescription mediaDescription, bool isOffer, bool isLocalDescription) {
			
			
			var objectDoProcessSdpMediaDescription = doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
			
			return objectDoProcessSdpMediaDescription;
			
		}
		
		
		public virtual void processStatsFromInput(MediaTrackStats stats) {
			
			
			doProcessStatsFromInput(stats);
			
		}
		
		
		/// <summary>
		/// An IActionDelegate0 is matched by id against the list, so a different wrapper with the
		/// same id still removes the registered entry. When the list empties, the handler field
		/// becomes null and raising stops.
		/// </summary>
		public virtual void removeOnDisabledChange(IAction0 value) {
			
			
			if(value is IActionDelegate0){
				
				var valueById = Global.findIActionDelegate0WithId(__onDisabledChange, ((IActionDelegate0)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onDisabledChange.remove(value);
			
			if(__onDisabledChange.size() == 0){
				
				_onDisabledChange = null;
				
			}
			
		}
		
		
		/// <summary>
		/// Uses the same id lookup and clearing rule as removeOnDisabledChange.
		/// </summary>
		public virtual void removeOnProcessedFrame(IAction1 value) {
			
			
			if(value is IActionDelegate1){
				
				var valueById = Global.findIActionDelegate1WithId(__onProcessedFrame, ((IActionDelegate1)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onProcessedFrame.remove(value);
			
			if(__onProcessedFrame.size() == 0){
				
				_onProcessedFrame = null;
				
			}
			
		}
		
		
		public virtual void removeOnProcessFrame(IAction1 value) {
			
			
			if(value is IActionDelegate1){
				
				var valueById = Global.findIActionDelegate1WithId(__onProcessFrame, ((IActionDelegate1)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onProcessFrame.remove(value);
			
			if(__onProcessFrame.size() == 0){
				
				_onProcessFrame = null;
				
			}
			
		}
		
		
		/// <summary>
		/// Uses the same id lookup as the other remove methods; the handler is dropped only when no
		/// exception subscribers remain.
		/// </summary>
		public virtual void removeOnProcessFrameException(IAction2 value) {
			
			
			if(value is IActionDelegate2){
				
				var valueById = Global.findIActionDelegate2WithId(__onProcessFrameException, ((IActionDelegate2)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onProcessFrameException.remove(value);
			
			if(__onProcessFrameException.size() == 0){
				
				_onProcessFrameException = null;
				
			}
			
		}
		
		
		public virtual void removeOnRaiseControlFrames(IAction1 value) {
			
			
			if(value is IActionDelegate1){
				
				var valueById = Global.findIActionDelegate1WithId(__onRaiseControlFrames, ((IActionDelegate1)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onRaiseControlFrames.remove(value);
			
			if(__onRaiseControlFrames.size() == 0){
				
				_onRaiseControlFrames = null;
				
			}
			
		}
		
		
		public virtual void removeOnStateChange(IAction1 value) {
			
			
			if(value is IActionDelegate1){
				
				var valueById = Global.findIActionDelegate1WithId(__onStateChange, ((IActionDelegate1)value).getId());
				
				if(valueById != null){
					
					value = valueById;
					
				}
				
			}
			
			__onStateChange.remove(value);
			
			if(__onStateChange.size() == 0){
				
				_onStateChange = null;
				
			}
			
		}
		
		
		/// <summary>
		/// Null values are ignored. The handler object is created on the first subscription and
		/// reused after that.
		/// </summary>
		public virtual void addOnDisabledChange(IAction0 value) {
			
			
			if(value != null){
				
				if(_onDisabledChange == null){
					
					_onDisabledChange = new DisabledChangeHandler(this);
					
				}
				
				__onDisabledChange.add(value);
				
			}
			
		}
		
		
		protected internal virtual void raiseDisabledChange() {
			
			
			var objectOnDisabledChange = _onDisabledChange;
			
			if(objectOnDisabledChange != null){
				
				objectOnDisabledChange.invoke();
				
			}
			
		}
		
		
		/// <summary>
		/// The event fires only on a real change, so setting true twice raises it once.
		/// </summary>
		public virtual void setDisabled(bool value) {
			
			
			var valueAsBool = (bool)value;
			
			if(__disabled != valueAsBool){
				
				__disabled = valueAsBool;
				raiseDisabledChange();
				
			}
			
		}
		
		
		/// <summary>
		/// All inputs are cleared first, so if the new input fails validation the sink is left with
		/// no inputs. Removing inputs does not reset the input format, so the new input must still
		/// match the format fixed earlier.
		/// </summary>
		public virtual void setInput(GardaRaOutput value) {
			
			
			removeInputs();
			addInput((GardaRaOutput)value);
			
		}
		
		
		public virtual void setInputs(GardaRaOutput[] value) {
			
			
			removeInputs();
			addInputs((GardaRaOutput[])value);
			
		}
		
		
		/// <summary>
		/// Muting is applied per buffer in processFrameSync, so a change takes effect from the next
		/// frame processed.
		/// </summary>
		public virtual void setMuted(bool value) {
			
			
			var valueAsBool = (bool)value;
			
			_muted = valueAsBool;
			
		}
		
		
		public virtual void setOutput(SinkOutput value) {
			
			
			__output = value;
			
		}
		
		
		public virtual void setPersistent(bool value) {
			
			
			var valueAsBool = (bool)value;
			
			_persistent = valueAsBool;
			
		}
		
		
		/// <summary>
		/// The queue is created once, with a DispatchFrameAction bound to this sink, and reused on
		/// any later switch to Asynchronous.
		/// </summary>
		public virtual void setProcessFramePolicy(ProcessFramePolicy value) {
			
			
			if(value.Equals(ProcessFramePolicy.Asynchronous) && __dispatchQueue == null){
				
				__dispatchQueue = new DispatchQueue(new DispatchFrameAction(this));
				
			}
			
			__processPolicy = value;
			
		}
		
		
		private void setInputFormat(MediaFormat value) {
			
			
			_inputFormat = value;
			
		}
		
		
		public virtual MediaSinkState getState() {
			
			return __state;
			
		}
		
		
		public virtual MediaFormat getInputFormat() {
			
			return _inputFormat;
			
		}
		
		
		public virtual ProcessFramePolicy getProcessFramePolicy() {
			
			return __processPolicy;
			
		}
		
		
		public virtual bool getMuted() {
			
			return _muted;
			
		}
		
		
		public virtual bool getPersistent() {
			
			return _persistent;
			
		}
		
		
		public virtual bool getDisabled() {
			
			return __disabled;
			
		}
		
		
		/// <summary>
		/// The parameterless form passes a null format, which lets the first non-Stream input set
		/// it.
		/// </summary>
		public MediaSink() : this((MediaFormat)null){}
		public MediaSink(MediaFormat inputFormat){
			
			__onDisabledChange = new java.util.ArrayList();
			__onProcessedFrame = new java.util.ArrayList();
			__onProcessFrame = new java.util.ArrayList();
			__onProcessFrameException = new java.util.ArrayList();
			__onRaiseControlFrames = new java.util.ArrayList();
			__onStateChange = new java.util.ArrayList();
			_onDisabledChange = null;
			_onProcessedFrame = null;
			_onProcessFrame = null;
			_onProcessFrameException = null;
			_onRaiseControlFrames = null;
			_onStateChange = null;
			__output = null;
			__state = MediaSinkState.Initialized;
			__stateLock = new object();
			__processingFrame = false;
			__raisingControlFrames = false;
			System.Threading.Thread.MemoryBarrier();
			License.checkKey();
			__processPolicy = ProcessFramePolicy.Synchronous;
			setInputFormat(inputFormat);
			// Called last, with this sink as owner, after the lists, lock, state and input format
			// above are in place.
			__inputs = createOutputCollection(this);
			
		}
		
		
		private string getPipelineJsonId() {
			
			return "\"id\": " + JsonSerializer.serializeString(this.getId());
			
		}
		
		
		private string getPipelineJsonLabel() {
			
			return "\"label\": " + JsonSerializer.serializeString(this.getLabel());
			
		}
		
		
		private string getPipelineJsonTag() {
			
			return "\"tag\": " + JsonSerializer.serializeString(this.getTag());
			
		}
		
		
		private string getPipelineJsonDisabled() {
			
			// Writes the flag as a bare JSON literal, true or false.
			return "\"disabled\": " + (!this.getDisabled() == true ? "false" : "true");
			
		}
		
		
		private string getPipelineJsonInput() {
			
			// Written as a JSON string from the format's toString, or as the literal null when no
			// format is set.
			return "\"inputFormat\": " + (this.getInputFormat() != null ? JsonSerializer.serializeString(this.getInputFormat().toString()) : "null");
			
		}
		
		
		public virtual void addOnProcessFrame(IAction1 value) {
			
			
			if(value != null){
				
				if(_onProcessFrame == null){
					
					_onProcessFrame = new ProcessFrameHandler(this);
					
				}
				
				__onProcessFrame.add(value);
				
			}
			
		}
		
		
		public virtual void addOnProcessedFrame(IAction1 value) {
			
			
			if(value != null){
				
				if(_onProcessedFrame == null){
					
					_onProcessedFrame = new ProcessedFrameHandler(this);
					
				}
				
				__onProcessedFrame.add(value);
				
			}
			
		}
		
		
		public virtual void addOnRaiseControlFrames(IAction1 value) {
			
			
			if(value != null){
				
				if(_onRaiseControlFrames == null){
					
					_onRaiseControlFrames = new RaiseControlFramesHandler(this);
					
				}
				
				__onRaiseControlFrames.add(value);
				
			}
			
		}
		
		
		public virtual void addOnStateChange(IAction1 value) {
			
			
			if(value != null){
				
				if(_onStateChange == null){
					
					_onStateChange = new StateChangeHandler(this);
					
				}
				
				__onStateChange.add(value);
				
			}
			
		}
		
		
		public virtual void addOnProcessFrameException(IAction2 value) {
			
			
			if(value != null){
				
				if(_onProcessFrameException == null){
					
					_onProcessFrameException = new ProcessFrameExceptionHandler(this);
					
				}
				
				__onProcessFrameException.add(value);
				
			}
			
		}
		
		
		public override string toString() {
			
			// For example, a label X with no input format gives "X (null)".
			return StringExtensions.format("{0} ({1})", getLabel(), (getInputFormat() != null ? getInputFormat().getName() : "null"));
			
		}
		
		
		/// <summary>
		/// Each handler loops over a toArray snapshot, so a subscriber that adds or removes
		/// subscribers during a call does not change the current pass. An exception from one
		/// subscriber stops the ones after it.
		/// </summary>
		private sealed class DisabledChangeHandler : IAction0 {
			
			private readonly MediaSink _sink;
			
			internal DisabledChangeHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke() {
				
				foreach(var item in _sink.__onDisabledChange.toArray())
				
				((IAction0)item).invoke();
				
			}
			
		}
		
		
		/// <summary>
		/// Uses the same snapshot fan-out as DisabledChangeHandler and passes the frame to each
		/// subscriber.
		/// </summary>
		private sealed class ProcessedFrameHandler : IAction1 {
			
			private readonly MediaSink _sink;
			
			internal ProcessedFrameHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object p0) {
				
				foreach(var item in _sink.__onProcessedFrame.toArray())
				
				((IAction1)item).invoke(p0);
				
			}
			
		}
		
		
		private sealed class ProcessFrameHandler : IAction1 {
			
			private readonly MediaSink _sink;
			
			internal ProcessFrameHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object p0) {
				
				foreach(var item in _sink.__onProcessFrame.toArray())
				
				((IAction1)item).invoke(p0);
				
			}
			
		}
		
		
		/// <summary>
		/// Passes both the frame and the mapped Java exception to each subscriber in the snapshot.
		/// </summary>
		private sealed class ProcessFrameExceptionHandler : IAction2 {
			
			private readonly MediaSink _sink;
			
			internal ProcessFrameExceptionHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object p0, object p1) {
				
				foreach(var item in _sink.__onProcessFrameException.toArray())
				
				((IAction2)item).invoke(p0, p1);
				
			}
			
		}
		
		
		private sealed class RaiseControlFramesHandler : IAction1 {
			
			private readonly MediaSink _sink;
			
			internal RaiseControlFramesHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object p0) {
				
				foreach(var item in _sink.__onRaiseControlFrames.toArray())
				
				((IAction1)item).invoke(p0);
				
			}
			
		}
		
		
		/// <summary>
		/// Receives the sink itself as its argument and runs inside setState's lock.
		/// </summary>
		private sealed class StateChangeHandler : IAction1 {
			
			private readonly MediaSink _sink;
			
			internal StateChangeHandler(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object p0) {
				
				foreach(var item in _sink.__onStateChange.toArray())
				
				((IAction1)item).invoke(p0);
				
			}
			
		}
		
		
		/// <summary>
		/// Resolves with null and leaves the output unchanged; used when the requested output is
		/// already current.
		/// </summary>
		private sealed class ResolveOutputAction : IAction0 {
			
			private readonly Promise _promise;
			
			internal ResolveOutputAction(Promise promise) {
				
				_promise = promise;
				
			}
			
			public void invoke() {
				
				_promise.resolve(null);
				
			}
			
		}
		
		
		/// <summary>
		/// Assigns the output field directly rather than through setOutput, then resolves with
		/// null.
		/// </summary>
		private sealed class ChangeOutputAction : IAction0 {
			
			private readonly MediaSink _sink;
			
			private readonly SinkOutput _output;
			
			private readonly Promise _promise;
			
			internal ChangeOutputAction(MediaSink sink, SinkOutput output, Promise promise) {
				
				_sink = sink;
				_output = output;
				_promise = promise;
				
			}
			
			public void invoke() {
				
				_sink.__output = _output;
				_promise.resolve(null);
				
			}
			
		}
		
		
		/// <summary>
		/// Invoked by the DispatchQueue with each queued frame. The finally frees every buffer
		/// whether or not processing succeeded, matching the keep done in processFrame.
		/// </summary>
		private sealed class DispatchFrameAction : IAction1 {
			
			private readonly MediaSink _sink;
			
			internal DispatchFrameAction(MediaSink sink) {
				
				_sink = sink;
				
			}
			
			public void invoke(object obj) {
				
				var frame = (MediaFrame)obj;
				
				try{
					
					_sink.processFrameSync(frame);
					
				}
				finally{
					
					foreach(var buffer in frame.getBuffers())
					
					buffer.free();
					
				}
				
			}
			
		}
		
	}
	
}
