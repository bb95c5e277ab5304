/*
 * Implements the shared lifecycle and fan-out logic for a media source that pushes frames into a
 * set of downstream inputs. Subclasses supply the label, the output collection and the
 * doStart/doStop work, and call raiseFrame to hand each frame to the base class. raiseFrame stamps
 * the frame and passes it to every enabled output whose input format matches. The state (New,
 * Starting, Started, Stopping, Stopped, Destroying, Destroyed) changes only under __stateLock, and
 * start, stop and destroy check it before doing any work. stop waits for in-flight frame and
 * control-frame delivery before calling doStop. Each event has a handler list and a lazily created
 * invoker that runs a snapshot of that list.
 */
using System;
using valmebex.mitavik.sdp;
using valmebex.mitavik.diagnostics;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a media source.
	/// </summary>
	public abstract class MediaSource : MediaSourceBase, valmebex.mitavik.GardaRaOutput, valmebex.mitavik.IOutput, valmebex.mitavik.IElement, valmebex.mitavik.GardaRaElement
	{
		/// <summary>
		/// Looked up by label in the constructor, ticked once per frame that gets past the first
		/// Started check in raiseFrame, and destroyed and nulled in destroy.
		/// </summary>
		private valmebex.mitavik.diagnostics.RateTimer __diagnosticTimer;

		/// <summary>
		/// Last value computed by updateDisabled; starts true so that the first computation that
		/// finds a usable output fires onDisabledChange.
		/// </summary>
		private bool __disabled;

		/// <summary>
		/// Written by setInput, ChangeInputSetter and RestartWithInputFunction; read by getInput
		/// and compared in doChangeInput.
		/// </summary>
		private valmebex.mitavik.SourceInput __input;

		/// <summary>
		/// This and the next three lists hold the registered handlers for each event, in
		/// registration order, and may contain duplicates.
		/// </summary>
		private java.util.List __onDisabledChange;

		private java.util.List __onProcessControlFrames;

		private java.util.List __onRaisedFrame;

		private java.util.List __onRaiseFrame;

		private java.util.List __onStateChange;

		/// <summary>
		/// Created by the subclass in the constructor; add and remove report whether membership
		/// changed, which gates the disabled-change wiring.
		/// </summary>
		private valmebex.mitavik.GardaRaInputCollection __outputs;

		/// <summary>
		/// Set by processControlFrames for the duration of a call; stopInternal polls it so doStop
		/// never runs mid-call.
		/// </summary>
		private volatile bool __processingControlFrames;

		/// <summary>
		/// Set by raiseFrame for the duration of a delivery; stopInternal polls it so doStop never
		/// runs while a frame is being pushed to outputs.
		/// </summary>
		private volatile bool __raisingFrame;

		private valmebex.mitavik.MediaSourceState __state;

		/// <summary>
		/// Guards every state transition; setState runs state-change handlers while holding it.
		/// </summary>
		private object __stateLock;

		/// <summary>
		/// Read once per buffer in raiseFrame; when true, every buffer of every raised frame is
		/// muted before outputs see it.
		/// </summary>
		private bool _muted;

		/// <summary>
		/// This and the next four invoker fields stay null while their handler list is empty, so
		/// the hot paths pay only a null check when nothing is registered.
		/// </summary>
		private valmebex.mitavik.IAction0 _onDisabledChange;

		private valmebex.mitavik.IAction1 _onProcessControlFrames;

		private valmebex.mitavik.IAction1 _onRaisedFrame;

		private valmebex.mitavik.IAction1 _onRaiseFrame;

		private valmebex.mitavik.IAction1 _onStateChange;

		private valmebex.mitavik.MediaFormat _outputFormat;

		private bool _persistent;

		/// <summary>
		/// Stamped onto every raised frame and used for the SSRC attribute added to local SDP
		/// descriptions.
		/// </summary>
		private long _synchronizationSource;

		/// <summary>
		/// Get the media source label.
		/// </summary>
		public abstract string getLabel();

		/// <summary>
		/// Called from the constructor with this source as owner, before the subclass constructor
		/// body has run, so overrides must not depend on subclass fields set there.
		/// </summary>
		protected internal abstract valmebex.mitavik.GardaRaInputCollection createInputCollection(valmebex.mitavik.GardaRaOutput imo);

		/// <summary>
		/// Runs outside __stateLock after the state is Starting; its outcome is routed to
		/// StartSuccessHandler or StartFailureHandler.
		/// </summary>
		protected internal abstract valmebex.mitavik.Future doStart();

		/// <summary>
		/// Runs only after no frame or control-frame delivery is in flight; its outcome is routed
		/// to StopSuccessHandler or StopFailureHandler.
		/// </summary>
		protected internal abstract valmebex.mitavik.Future doStop();

		public MediaSource(valmebex.mitavik.MediaFormat outputFormat)
		{
			__onDisabledChange = new java.util.ArrayList();
			__onProcessControlFrames = new java.util.ArrayList();
			__onRaisedFrame = new java.util.ArrayList();
			__onRaiseFrame = new java.util.ArrayList();
			__onStateChange = new java.util.ArrayList();
			_onDisabledChange = null;
			_onProcessControlFrames = null;
			_onRaisedFrame = null;
			_onRaiseFrame = null;
			_onStateChange = null;
			// Starts disabled; updateDisabled only fires onDisabledChange when the computed value
			// differs from this one.
			__disabled = true;
			__input = null;
			__state = MediaSourceState.New;
			__stateLock = new java.lang.Object();
			__raisingFrame = false;
			__processingControlFrames = false;
			// Publishes the initial values of the volatile flags and the lock before any virtual
			// hook below can hand this instance to another thread.
			System.Threading.Thread.MemoryBarrier();
			License.checkKey();
			// The output format must be set before createInputCollection and any addOutput,
			// because validateOutput and updateDisabled read it.
			setOutputFormat(outputFormat);
			// Each instance gets its own generated synchronization source; callers can replace it
			// later with setSynchronizationSource.
			setSynchronizationSource(Utility.generateSynchronizationSource());
			__outputs = createInputCollection(this);
			// getLabel is an abstract override called here before the subclass constructor body,
			// so it must return a usable label at that point.
			__diagnosticTimer = valmebex.mitavik.diagnostics.Timers.getRateTimer(getLabel());
		}

		/// <summary>
		/// Only an actual change fires onStateChange, so setting the current state again is silent.
		/// Handlers run while __stateLock is held. Because C# locks are reentrant, a handler on the
		/// same thread can call start or stop, and those calls see the new state.
		/// </summary>
		private void setState(valmebex.mitavik.MediaSourceState value)
		{
			lock (__stateLock)
			{
				if (!Global.equals(__state, value))
				{
					__state = value;
					valmebex.mitavik.IAction1 onStateChange = _onStateChange;
					if (onStateChange != null)
					{
						onStateChange.invoke(this);
					}
				}
			}
		}

		/// <summary>
		/// Target of the per-output disabled-change delegates: any output toggling its disabled
		/// flag makes this source re-evaluate its own.
		/// </summary>
		private void outputDisabledChanged()
		{
			updateDisabled();
		}

		/// <summary>
		/// Stream outputs and outputs with no input format yet are accepted without a check. Any
		/// other output whose input format isn't equivalent to this source's output format is
		/// rejected by throwing, before it is added.
		/// </summary>
		private void validateOutput(valmebex.mitavik.GardaRaInput output)
		{
			if (!(output is Stream) && output.getInputFormat() != null && !output.getInputFormat().isEquivalent(getOutputFormat()))
			{
				throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.concat(new string[]{"Input format [", output.getInputFormat().toString(), "] of output (", output.getLabel(), ") does not match output format [", getOutputFormat().toString(), "] of self (", getLabel(), ")."})));
			}
		}

		/// <summary>
		/// Returns true unless the output format is injected or at least one output is enabled and
		/// has an equivalent input format. For example, with no outputs it stays true. With two
		/// outputs where only the disabled one matches, it is still true. Fires onDisabledChange
		/// only on a transition.
		/// </summary>
		private bool updateDisabled()
		{
			bool disabled = true;
			// An injected output format makes the source enabled whatever outputs are attached.
			if (getOutputFormat().getIsInjected())
			{
				disabled = false;
			}
			else
			{
				valmebex.mitavik.GardaRaInput[] outputs = getOutputs();
				for (int i = 0; i < outputs.Length; i++)
				{
					valmebex.mitavik.GardaRaInput output = outputs[i];
					valmebex.mitavik.MediaFormat inputFormat = output.getInputFormat();
					if (!output.getDisabled() && inputFormat != null && inputFormat.isEquivalent(getOutputFormat()))
					{
						disabled = false;
						break;
					}
				}
			}
			if (__disabled != disabled)
			{
				__disabled = disabled;
				valmebex.mitavik.IAction0 onDisabledChange = _onDisabledChange;
				if (onDisabledChange != null)
				{
					onDisabledChange.invoke();
				}
			}
			return disabled;
		}

		/// <summary>
		/// Null throws. A mismatched format throws from validateOutput before the collection is
		/// touched. A duplicate, where add returns false, is ignored without wiring a second
		/// disabled-change delegate.
		/// </summary>
		public virtual void addOutput(valmebex.mitavik.GardaRaInput output)
		{
			if (output == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot add null output to {0}.", getLabel())));
			}
			validateOutput(output);
			if (__outputs.add(output))
			{
				output.addOnDisabledChange(new OutputDisabledChangedAddDelegate(this));
				updateDisabled();
			}
		}

		/// <summary>
		/// Three paths. If the input is the same, the promise is resolved on a dispatched thread.
		/// If the source is Started, it stops, swaps the input, starts again and then resolves. In
		/// every other state, the input is swapped on a dispatched thread. The caller always gets
		/// the same promise back.
		/// </summary>
		private valmebex.mitavik.Future doChangeInput(valmebex.mitavik.Promise promise, valmebex.mitavik.SourceInput input)
		{
			if (Global.equals(input, __input))
			{
				ManagedThread.dispatch(new SameInputResolver(this, promise));
			}
			else if (Global.equals(getState(), MediaSourceState.Started))
			{
				RestartWithInputFunction restartWithInput = new RestartWithInputFunction(this, input);
				ChangeInputStopRejecter stopRejecter = new ChangeInputStopRejecter(this, promise);
				ChangeInputResolver resolver = new ChangeInputResolver(this, promise);
				ChangeInputRejecter rejecter = new ChangeInputRejecter(this, promise);
				// A failed stop goes to ChangeInputStopRejecter and skips the restart. The second
				// then receives what the restart step returns, which is the future from start().
				// ChangeInputResolver resolves with null and ChangeInputRejecter passes on any
				// failure.
				stop().then(restartWithInput, stopRejecter).then(resolver, rejecter);
			}
			else
			{
				// Covers every state other than Started, including Starting and Stopping, in which
				// the input is replaced without any restart.
				ManagedThread.dispatch(new ChangeInputSetter(this, input, promise));
			}
			return promise;
		}

		/// <summary>
		/// Read without the lock; the value can be stale by the time the caller acts on it.
		/// </summary>
		public virtual valmebex.mitavik.MediaSourceState getState()
		{
			return __state;
		}

		protected internal virtual void doDestroy()
		{
		}

		public override valmebex.mitavik.Future stop()
		{
			return stopInternal(new valmebex.mitavik.Promise());
		}

		public virtual long getSynchronizationSource()
		{
			return _synchronizationSource;
		}

		private string getPipelineJsonBase()
		{
			// Produces the shared JSON members, e.g. "id": "...", "label": "...", "tag": "...",
			// "outputFormat": "..." joined by ", ", without braces, so both pipeline JSON methods
			// can wrap it.
			return StringExtensions.concat(new string[]{getPipelineJsonId(), ", ", getPipelineJsonLabel(), ", ", getPipelineJsonTag(), ", ", getPipelineJsonOutput()});
		}

		/// <summary>
		/// Collects each output's own JSON fragment in collection order; with no outputs the result
		/// is "outputs": [].
		/// </summary>
		private string getPipelineJsonOutputs()
		{
			java.util.ArrayList array = new java.util.ArrayList();
			valmebex.mitavik.GardaRaInput[] outputs = getOutputs();
			for (int i = 0; i < outputs.Length; i++)
			{
				valmebex.mitavik.GardaRaInput output = outputs[i];
				array.add(output.getPipelineJsonFromInput());
			}
			return StringExtensions.concat("\"outputs\": [", StringExtensions.join(", ", (string[]) array.toArray(new string[0])), "]");
		}

		private string getPipelineJsonId()
		{
			return StringExtensions.concat("\"id\": ", JsonSerializer.serializeString(getId()));
		}

		private string getPipelineJsonLabel()
		{
			return StringExtensions.concat("\"label\": ", JsonSerializer.serializeString(getLabel()));
		}

		private string getPipelineJsonTag()
		{
			return StringExtensions.concat("\"tag\": ", JsonSerializer.serializeString(getTag()));
		}

		private string getPipelineJsonOutput()
		{
			// A missing output format is written as the bare JSON literal null rather than a
			// quoted string.
			return StringExtensions.concat("\"outputFormat\": ", getOutputFormat() != null ? JsonSerializer.serializeString(getOutputFormat().toString()) : "null");
		}

		public virtual valmebex.mitavik.MediaFormat getOutputFormat()
		{
			return _outputFormat;
		}

		public virtual valmebex.mitavik.GardaRaInput[] getOutputs()
		{
			return (valmebex.mitavik.GardaRaInput[]) __outputs.getValues();
		}

		private void setOutputFormat(valmebex.mitavik.MediaFormat value)
		{
			_outputFormat = value;
		}

		public virtual void setSynchronizationSource(long value)
		{
			_synchronizationSource = value;
		}

		protected internal virtual void doProcessControlFrames(valmebex.mitavik.MediaControlFrame[] controlFrames)
		{
		}

		public virtual bool getMuted()
		{
			return _muted;
		}

		/// <summary>
		/// For a local description only, adds an SSRC attribute with this source's synchronization
		/// source and the CName attribute name. It does this only when the description has no such
		/// attribute for that SSRC, so repeated processing does not duplicate it. It never returns
		/// an error.
		/// </summary>
		protected internal virtual Error doProcessSdpMediaDescription(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
		{
			if (isLocalDescription && ArrayExtensions.getLength(mediaDescription.getSsrcAttributes(getSynchronizationSource(), valmebex.mitavik.sdp.rtp.SsrcAttributeName.getCName())) == 0)
			{
				mediaDescription.addMediaAttribute(new valmebex.mitavik.sdp.rtp.SsrcAttribute(getSynchronizationSource(), valmebex.mitavik.sdp.rtp.SsrcAttributeName.getCName()));
			}
			return null;
		}

		public virtual void setMuted(bool value)
		{
			_muted = value;
		}

		protected internal virtual void doProcessStatsFromOutput(valmebex.mitavik.MediaTrackStats stats)
		{
		}

		/// <summary>
		/// Returns false, without unhooking anything, when the output was not in the collection.
		/// </summary>
		public virtual bool removeOutput(valmebex.mitavik.GardaRaInput output)
		{
			if (output == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null output from {0}.", getLabel())));
			}
			if (__outputs.remove(output))
			{
				// A new delegate instance is passed. It carries the same id string as the one
				// added in addOutput, which is what lets a removal that matches by id, as this
				// class's own remove methods do, find the original.
				output.removeOnDisabledChange(new OutputDisabledChangedRemoveDelegate(this));
				updateDisabled();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each element goes through removeOutput, so a null element throws partway through and
		/// leaves the earlier elements removed.
		/// </summary>
		public virtual void removeOutputs(valmebex.mitavik.GardaRaInput[] outputs)
		{
			if (outputs == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot remove null outputs from {0}.", getLabel())));
			}
			for (int i = 0; i < outputs.Length; i++)
			{
				removeOutput(outputs[i]);
			}
		}

		public virtual void removeOutputs()
		{
			// getOutputs returns an array that is then walked while each removal changes the
			// collection.
			removeOutputs(getOutputs());
		}

		/// <summary>
		/// Each element is added in turn; a null or mismatched element throws and leaves the
		/// earlier ones attached.
		/// </summary>
		public virtual void addOutputs(valmebex.mitavik.GardaRaInput[] outputs)
		{
			if (outputs == null)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception(StringExtensions.format("Cannot add null outputs to {0}.", getLabel())));
			}
			for (int i = 0; i < outputs.Length; i++)
			{
				addOutput(outputs[i]);
			}
		}

		/// <summary>
		/// The state check and the move to Starting happen atomically under the lock, so only one
		/// caller proceeds. Started resolves at once. Starting, Stopping, Destroying and Destroyed
		/// reject. Any other state, such as New or Stopped, falls through and starts.
		/// </summary>
		private valmebex.mitavik.Future startInternal(valmebex.mitavik.Promise promise)
		{
			lock (__stateLock)
			{
				valmebex.mitavik.MediaSourceState state = getState();
				if (Global.equals(state, MediaSourceState.Starting))
				{
					promise.reject(new java.lang.Exception("A media source cannot be started while it is being started on a different thread."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Started))
				{
					promise.resolve(null);
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Stopping))
				{
					promise.reject(new java.lang.Exception("A media source cannot be started while it is being stopped."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Destroying))
				{
					promise.reject(new java.lang.Exception("A media source cannot be started while it is being destroyed."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Destroyed))
				{
					promise.reject(new java.lang.Exception("A media source cannot be started while it is destroyed."));
					return promise;
				}
				setState(MediaSourceState.Starting);
			}
			Log.debug(StringExtensions.format("Media source ({0}) is being started.", getLabel()));
			// doStart runs outside the lock, so a slow start does not block getState readers or
			// frame raising, which both read __state without locking.
			doStart().then(new StartSuccessHandler(this, promise), new StartFailureHandler(this, promise));
			return promise;
		}

		/// <summary>
		/// Stopping from New or Stopped resolves at once, and Starting, Stopping, Destroying and
		/// Destroyed reject. Only the remaining states, in practice Started, reach doStop.
		/// </summary>
		private valmebex.mitavik.Future stopInternal(valmebex.mitavik.Promise promise)
		{
			lock (__stateLock)
			{
				valmebex.mitavik.MediaSourceState state = getState();
				if (Global.equals(state, MediaSourceState.New))
				{
					promise.resolve(null);
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Starting))
				{
					promise.reject(new java.lang.Exception("A media source cannot be stopped while it is being started."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Stopping))
				{
					promise.reject(new java.lang.Exception("A media source cannot be stopped while it is being stopped on a different thread."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Stopped))
				{
					promise.resolve(null);
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Destroying))
				{
					promise.reject(new java.lang.Exception("A media source cannot be stopped while it is being destroyed."));
					return promise;
				}
				else if (Global.equals(state, MediaSourceState.Destroyed))
				{
					promise.reject(new java.lang.Exception("A media source cannot be stopped while it is destroyed."));
					return promise;
				}
				setState(MediaSourceState.Stopping);
			}
			Log.debug(StringExtensions.format("Media source ({0}) is being stopped.", getLabel()));
			// Once the state is Stopping, new raiseFrame and processControlFrames calls exit
			// early. This loop waits for calls already past their check, polling every 10 ms; a 25
			// ms delivery in flight costs about three sleeps.
			while (__raisingFrame || __processingControlFrames)
			{
				ManagedThread.sleep(10);
			}
			doStop().then(new StopSuccessHandler(this, promise), new StopFailureHandler(this, promise));
			return promise;
		}

		public virtual valmebex.mitavik.GardaRaInput getOutput()
		{
			// Returns a single output from the collection as getValue supplies it.
			return (valmebex.mitavik.GardaRaInput) __outputs.getValue();
		}

		/// <summary>
		/// The invoker is created on first registration and reused; the same handler added twice is
		/// stored twice and invoked twice.
		/// </summary>
		public virtual void addOnDisabledChange(valmebex.mitavik.IAction0 value)
		{
			if (value != null)
			{
				if (_onDisabledChange == null)
				{
					_onDisabledChange = new DisabledChangeInvoker(this);
				}
				__onDisabledChange.add(value);
			}
		}

		public virtual void addOnProcessControlFrames(valmebex.mitavik.IAction1 value)
		{
			if (value != null)
			{
				if (_onProcessControlFrames == null)
				{
					_onProcessControlFrames = new ProcessControlFramesInvoker(this);
				}
				__onProcessControlFrames.add(value);
			}
		}

		public virtual void addOnRaisedFrame(valmebex.mitavik.IAction1 value)
		{
			if (value != null)
			{
				if (_onRaisedFrame == null)
				{
					_onRaisedFrame = new RaisedFrameInvoker(this);
				}
				__onRaisedFrame.add(value);
			}
		}

		public virtual void addOnRaiseFrame(valmebex.mitavik.IAction1 value)
		{
			if (value != null)
			{
				if (_onRaiseFrame == null)
				{
					_onRaiseFrame = new RaiseFrameInvoker(this);
				}
				__onRaiseFrame.add(value);
			}
		}

		public virtual void addOnStateChange(valmebex.mitavik.IAction1 value)
		{
			if (value != null)
			{
				if (_onStateChange == null)
				{
					_onStateChange = new StateChangeInvoker(this);
				}
				__onStateChange.add(value);
			}
		}

		public virtual valmebex.mitavik.Future changeInput(valmebex.mitavik.SourceInput input)
		{
			return doChangeInput(new valmebex.mitavik.Promise(), input);
		}

		/// <summary>
		/// Destroyed returns true again without repeating work. Starting, Started, Stopping and
		/// Destroying throw. Any other state, such as New or Stopped, is recorded so a failed
		/// destroy can roll back to it.
		/// </summary>
		public virtual bool destroy()
		{
			valmebex.mitavik.MediaSourceState previousState;
			lock (__stateLock)
			{
				valmebex.mitavik.MediaSourceState state = getState();
				if (Global.equals(state, MediaSourceState.Starting))
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("A media source cannot be destroyed while it is being started."));
				}
				else if (Global.equals(state, MediaSourceState.Started))
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("A media source cannot be destroyed while it is started. (Stop the media source first.)"));
				}
				else if (Global.equals(state, MediaSourceState.Stopping))
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("A media source cannot be destroyed while it is being stopped."));
				}
				else if (Global.equals(state, MediaSourceState.Destroying))
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("A media source cannot be destroyed while it is being destroyed on a different thread."));
				}
				else if (Global.equals(state, MediaSourceState.Destroyed))
				{
					return true;
				}
				previousState = getState();
				setState(MediaSourceState.Destroying);
			}
			Log.debug(StringExtensions.format("Media source ({0}) is being destroyed.", getLabel()));
			try
			{
				// Subclass cleanup runs before the timer is released and the state becomes
				// Destroyed; if it throws, the state is rolled back and the outputs are kept.
				doDestroy();
				if (__diagnosticTimer != null)
				{
					__diagnosticTimer.destroy();
					__diagnosticTimer = null;
				}
				lock (__stateLock)
				{
					setState(MediaSourceState.Destroyed);
				}
				// Outputs are destroyed only after the state is Destroyed, so a late raiseFrame
				// sees a non-Started state and delivers nothing.
				__outputs.destroy();
				return true;
			}
			catch (global::System.Exception exception)
			{
				// Exceptions that do not map to a java.lang.Exception are rethrown unchanged.
				// Mapped ones roll the state back and make destroy return false instead of
				// throwing.
				java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				lock (__stateLock)
				{
					setState(previousState);
				}
				return false;
			}
		}

		/// <summary>
		/// Not a plain getter: it recomputes the value and can fire onDisabledChange if outputs
		/// changed since the last computation.
		/// </summary>
		public virtual bool getDisabled()
		{
			return updateDisabled();
		}

		public virtual int getFirSequenceNumber()
		{
			return 0;
		}

		public virtual valmebex.mitavik.SourceInput getInput()
		{
			return __input;
		}

		/// <summary>
		/// Base sources expose no selectable inputs and resolve immediately with an empty array.
		/// </summary>
		public virtual valmebex.mitavik.Future getInputs()
		{
			valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
			promise.resolve(new valmebex.mitavik.SourceInput[0]);
			return promise;
		}

		/// <summary>
		/// -1 is returned as the base value for the maximum output bitrate.
		/// </summary>
		public virtual int getMaxOutputBitrate()
		{
			return -1;
		}

		public virtual bool getPersistent()
		{
			return _persistent;
		}

		/// <summary>
		/// Full form, including the outputs array. getPipelineJsonFromOutput below omits it, so
		/// that an output describing its upstream source does not recurse back through the outputs.
		/// </summary>
		public virtual string getPipelineJson()
		{
			return StringExtensions.concat(new string[]{"{ ", getPipelineJsonBase(), ", ", getPipelineJsonOutputs(), " }"});
		}

		public virtual string getPipelineJsonFromOutput()
		{
			return StringExtensions.concat("{ ", getPipelineJsonBase(), " }");
		}

		/// <summary>
		/// Compares by reference, so an equal but distinct input object is not found.
		/// </summary>
		public virtual bool hasOutput(valmebex.mitavik.GardaRaInput output)
		{
			valmebex.mitavik.GardaRaInput[] outputs = getOutputs();
			for (int i = 0; i < outputs.Length; i++)
			{
				if (outputs[i] == output)
				{
					return true;
				}
			}
			return false;
		}

		public virtual void incrementFirSequenceNumber()
		{
		}

		/// <summary>
		/// Checked once to skip the flag when not Started, and again after the flag is published. A
		/// stop that switched to Stopping in between makes the call do nothing, while stopInternal
		/// still waits for the flag to clear.
		/// </summary>
		public virtual void processControlFrames(valmebex.mitavik.MediaControlFrame[] controlFrames)
		{
			if (Global.equals(__state, MediaSourceState.Started))
			{
				__processingControlFrames = true;
				System.Threading.Thread.MemoryBarrier();
				try
				{
					if (Global.equals(__state, MediaSourceState.Started))
					{
						valmebex.mitavik.IAction1 onProcessControlFrames = _onProcessControlFrames;
						if (onProcessControlFrames != null)
						{
							// Registered handlers see the control frames before the subclass hook
							// does.
							onProcessControlFrames.invoke(controlFrames);
						}
						doProcessControlFrames(controlFrames);
					}
				}
				catch (global::System.Exception exception)
				{
					java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					// Mapped failures from handlers or the subclass are logged and swallowed; the
					// finally block still clears the in-flight flag.
					Log.error(StringExtensions.format("Media source ({0}) could not process control frames.", getLabel()), mapped);
				}
				finally
				{
					__processingControlFrames = false;
					System.Threading.Thread.MemoryBarrier();
				}
			}
		}

		public virtual bool processGetMuteFromStream()
		{
			return getMuted();
		}

		public virtual Error processSdpMediaDescriptionFromOutput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
		{
			return doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
		}

		public virtual void processSetMuteFromStream(bool mute)
		{
			setMuted(mute);
		}

		public virtual void processStatsFromOutput(valmebex.mitavik.MediaTrackStats stats)
		{
			// Only the Stopped state reports stopped; New, Starting and the other states report
			// false.
			stats.setStopped(Global.equals(getState(), MediaSourceState.Stopped));
			doProcessStatsFromOutput(stats);
		}

		/// <summary>
		/// Same double Started check as processControlFrames. Before fan-out, each buffer lacking a
		/// source id gets this source's id, each buffer is muted if the source is muted, and the
		/// frame gets this source's synchronization source.
		/// </summary>
		protected internal virtual void raiseFrame(valmebex.mitavik.MediaFrame frame)
		{
			if (Global.equals(__state, MediaSourceState.Started))
			{
				__raisingFrame = true;
				System.Threading.Thread.MemoryBarrier();
				if (__diagnosticTimer != null)
				{
					__diagnosticTimer.addTick();
				}
				try
				{
					if (Global.equals(__state, MediaSourceState.Started))
					{
						valmebex.mitavik.MediaBuffer[] buffers = frame.getBuffers();
						for (int i = 0; i < buffers.Length; i++)
						{
							valmebex.mitavik.MediaBuffer buffer = buffers[i];
							if (StringExtensions.isNullOrEmpty(buffer.getSourceId()))
							{
								buffer.setSourceId(getId());
							}
							if (getMuted())
							{
								buffer.mute();
							}
						}
						frame.setSynchronizationSource(getSynchronizationSource());
						// onRaiseFrame handlers see the stamped frame before any output does.
						valmebex.mitavik.IAction1 onRaiseFrame = _onRaiseFrame;
						if (onRaiseFrame != null)
						{
							onRaiseFrame.invoke(frame);
						}
						try
						{
							valmebex.mitavik.GardaRaInput[] outputs = getOutputs();
							// Outputs are snapshotted once; an output added during delivery sees
							// the next frame, not this one.
							if (ArrayExtensions.getLength(outputs) > 0)
							{
								for (int i = 0; i < ArrayExtensions.getLength(outputs); i++)
								{
									valmebex.mitavik.GardaRaInput output = outputs[i];
									valmebex.mitavik.MediaFormat outputFormat = getOutputFormat();
									// The output must be enabled. Its input format must be
									// equivalent to this source's output format, unless that
									// format is injected, in which case it only has to be
									// non-null.
									if (!output.getDisabled() && outputFormat != null && (getOutputFormat().getIsInjected() || outputFormat.isEquivalent(output.getInputFormat())))
									{
										// The count covers all outputs, not just matching ones.
										// With three outputs, each matching output gets its own
										// clone. With exactly one, the original frame is passed.
										// With two outputs where one is disabled, the enabled one
										// still gets a clone.
										if (ArrayExtensions.getLength(outputs) > 1)
										{
											output.processFrame(frame.clone());
										}
										else
										{
											output.processFrame(frame);
										}
									}
								}
							}
						}
						finally
						{
							// Runs in finally, so onRaisedFrame handlers fire even when an output
							// throws, before the outer catch logs the error.
							valmebex.mitavik.IAction1 onRaisedFrame = _onRaisedFrame;
							if (onRaisedFrame != null)
							{
								onRaisedFrame.invoke(frame);
							}
						}
					}
				}
				catch (global::System.Exception exception)
				{
					java.lang.Exception mapped = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (mapped == null)
					{
						throw;
					}
					Log.error(StringExtensions.format("Media source ({0}) could not raise frame.", getLabel()), mapped);
				}
				finally
				{
					__raisingFrame = false;
					System.Threading.Thread.MemoryBarrier();
				}
			}
		}

		/// <summary>
		/// If the argument is an id-carrying delegate, the stored handler with the same id is
		/// removed instead, so a fresh delegate instance can unregister one added earlier. Only one
		/// occurrence is removed; the invoker is dropped once the list is empty.
		/// </summary>
		public virtual void removeOnDisabledChange(valmebex.mitavik.IAction0 value)
		{
			valmebex.mitavik.IActionDelegate0 actionDelegate = value as IActionDelegate0;
			if (actionDelegate != null)
			{
				valmebex.mitavik.IAction0 existing = Global.findIActionDelegate0WithId(__onDisabledChange, actionDelegate.getId());
				if (existing != null)
				{
					value = existing;
				}
			}
			__onDisabledChange.remove(value);
			if (__onDisabledChange.size() == 0)
			{
				_onDisabledChange = null;
			}
		}

		/// <summary>
		/// Same id-matching removal as removeOnDisabledChange, applied to the control-frame
		/// handlers.
		/// </summary>
		public virtual void removeOnProcessControlFrames(valmebex.mitavik.IAction1 value)
		{
			valmebex.mitavik.IActionDelegate1 actionDelegate = value as IActionDelegate1;
			if (actionDelegate != null)
			{
				valmebex.mitavik.IAction1 existing = Global.findIActionDelegate1WithId(__onProcessControlFrames, actionDelegate.getId());
				if (existing != null)
				{
					value = existing;
				}
			}
			__onProcessControlFrames.remove(value);
			if (__onProcessControlFrames.size() == 0)
			{
				_onProcessControlFrames = null;
			}
		}

		/// <summary>
		/// Same id-matching removal, applied to handlers run after a frame has been delivered.
		/// </summary>
		public virtual void removeOnRaisedFrame(valmebex.mitavik.IAction1 value)
		{
			valmebex.mitavik.IActionDelegate1 actionDelegate = value as IActionDelegate1;
			if (actionDelegate != null)
			{
				valmebex.mitavik.IAction1 existing = Global.findIActionDelegate1WithId(__onRaisedFrame, actionDelegate.getId());
				if (existing != null)
				{
					value = existing;
				}
			}
			__onRaisedFrame.remove(value);
			if (__onRaisedFrame.size() == 0)
			{
				_onRaisedFrame = null;
			}
		}

		/// <summary>
		/// Same id-matching removal, applied to handlers run before a frame is delivered.
		/// </summary>
		public virtual void removeOnRaiseFrame(valmebex.mitavik.IAction1 value)
		{
			valmebex.mitavik.IActionDelegate1 actionDelegate = value as IActionDelegate1;
			if (actionDelegate != null)
			{
				valmebex.mitavik.IAction1 existing = Global.findIActionDelegate1WithId(__onRaiseFrame, actionDelegate.getId());
				if (existing != null)
				{
					value = existing;
				}
			}
			__onRaiseFrame.remove(value);
			if (__onRaiseFrame.size() == 0)
			{
				_onRaiseFrame = null;
			}
		}

		/// <summary>
		/// Same id-matching removal, applied to state-change handlers.
		/// </summary>
		public virtual void removeOnStateChange(valmebex.mitavik.IAction1 value)
		{
			valmebex.mitavik.IActionDelegate1 actionDelegate = value as IActionDelegate1;
			if (actionDelegate != null)
			{
				valmebex.mitavik.IAction1 existing = Global.findIActionDelegate1WithId(__onStateChange, actionDelegate.getId());
				if (existing != null)
				{
					value = existing;
				}
			}
			__onStateChange.remove(value);
			if (__onStateChange.size() == 0)
			{
				_onStateChange = null;
			}
		}

		/// <summary>
		/// Throws only in Started; in every other state, including Starting and Stopping, the input
		/// is replaced directly. changeInput handles the Started case by restarting.
		/// </summary>
		public virtual void setInput(valmebex.mitavik.SourceInput value)
		{
			if (Global.equals(getState(), MediaSourceState.Started))
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Cannot set input while the source is started. Use ChangeInput instead or stop the source first."));
			}
			__input = value;
		}

		/// <summary>
		/// Removes every current output first. If the new value then fails validation or is null,
		/// the source is left with no outputs.
		/// </summary>
		public virtual void setOutput(valmebex.mitavik.GardaRaInput value)
		{
			removeOutputs();
			addOutput(value);
		}

		/// <summary>
		/// Same replace-all behaviour as setOutput; a failing element leaves only the elements
		/// before it attached.
		/// </summary>
		public virtual void setOutputs(valmebex.mitavik.GardaRaInput[] value)
		{
			removeOutputs();
			addOutputs(value);
		}

		public virtual void setPersistent(bool value)
		{
			_persistent = value;
		}

		public override valmebex.mitavik.Future start()
		{
			return startInternal(new valmebex.mitavik.Promise());
		}

		public override string toString()
		{
			return getLabel();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void removeOutputs(valmebex.mitavik.IInput[] iiarr)
		{
			// This array cast succeeds only when the runtime array type is GardaRaInput[] or a
			// derived type. An IInput[] holding media inputs still throws InvalidCastException.
			removeOutputs((valmebex.mitavik.GardaRaInput[]) iiarr);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual bool removeOutput(valmebex.mitavik.IInput ii)
		{
			// A null argument passes the cast and then hits the null check in removeOutput. A
			// non-null argument that is not a GardaRaInput fails the cast with
			// InvalidCastException.
			return removeOutput((valmebex.mitavik.GardaRaInput) ii);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void addOutputs(valmebex.mitavik.IInput[] iiarr)
		{
			// Subject to the same array-type rule as the removeOutputs overload above.
			addOutputs((valmebex.mitavik.GardaRaInput[]) iiarr);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void addOutput(valmebex.mitavik.IInput ii)
		{
			// A null argument reaches the null check in addOutput; a non-GardaRaInput argument
			// fails the cast.
			addOutput((valmebex.mitavik.GardaRaInput) ii);
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual valmebex.mitavik.IInput __nee07185859e25bb90ec94c7f()
		{
			return getOutput();
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual valmebex.mitavik.IInput[] __n9eb9a8aa9991e2dd4872d08a()
		{
			return getOutputs();
		}

		valmebex.mitavik.IInput valmebex.mitavik.IOutput.getOutput()
		{
			return getOutput();
		}

		valmebex.mitavik.IInput[] valmebex.mitavik.IOutput.getOutputs()
		{
			return getOutputs();
		}

		/// <summary>
		/// Invokes a copy of the handler list, so a handler can add or remove handlers during
		/// dispatch without disturbing the current pass. A throwing handler stops the remaining
		/// ones.
		/// </summary>
		internal class DisabledChangeInvoker : valmebex.mitavik.IAction0
		{
			internal MediaSource source;

			internal DisabledChangeInvoker(MediaSource source)
			{
				this.source = source;
			}

			public virtual void invoke()
			{
				java.util.Iterator iterator = new java.util.ArrayList(source.__onDisabledChange).iterator();
				while (iterator.hasNext())
				{
					valmebex.mitavik.IAction0 action = (valmebex.mitavik.IAction0) iterator.next();
					action.invoke();
				}
			}
		}

		/// <summary>
		/// Resolves with null whatever the restarted start produced, so changeInput callers get no
		/// result value.
		/// </summary>
		internal class ChangeInputResolver : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal ChangeInputResolver(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			public virtual void invoke(object result)
			{
				promise.resolve(null);
			}
		}

		/// <summary>
		/// Receives failures from the restart step and passes them to the changeInput promise
		/// unchanged.
		/// </summary>
		internal class ChangeInputRejecter : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal ChangeInputRejecter(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			public virtual void invoke(java.lang.Exception exception)
			{
				promise.reject(exception);
			}

			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception) obj);
			}
		}

		/// <summary>
		/// Used when the source is not Started: the input is swapped on the dispatched thread, then
		/// the promise is resolved.
		/// </summary>
		internal class ChangeInputSetter : valmebex.mitavik.IAction0
		{
			internal valmebex.mitavik.SourceInput input;
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal ChangeInputSetter(MediaSource source, valmebex.mitavik.SourceInput input, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.input = input;
				this.promise = promise;
			}

			public virtual void invoke()
			{
				source.__input = input;
				promise.resolve(null);
			}
		}

		/// <summary>
		/// Built fresh on each removal; matching relies on getId returning the same string as
		/// OutputDisabledChangedAddDelegate.
		/// </summary>
		internal class OutputDisabledChangedRemoveDelegate : valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
		{
			internal MediaSource source;

			internal OutputDisabledChangedRemoveDelegate(MediaSource source)
			{
				this.source = source;
			}

			public virtual string getId()
			{
				return "fm.mitavik.MediaSource<TIOutput,TIInput,TIInputCollection,TSource,TFrame,TBuffer,TBufferCollection,TFormat>.outputDisabledChanged";
			}

			public virtual void invoke()
			{
				source.outputDisabledChanged();
			}
		}

		internal class StartSuccessHandler : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal StartSuccessHandler(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			/// <summary>
			/// The state changes to Started and the promise is resolved under the same lock, so a
			/// continuation that checks the state after resolution sees Started.
			/// </summary>
			public virtual void invoke(object result)
			{
				Log.debug(StringExtensions.format("Media source ({0}) has successfully started.", source.getLabel()));
				lock (source.__stateLock)
				{
					source.setState(MediaSourceState.Started);
					promise.resolve(result);
				}
			}
		}

		internal class StartFailureHandler : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal StartFailureHandler(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			/// <summary>
			/// A failed start leaves the source Stopped, not New, so a later start is allowed and a
			/// stop resolves at once.
			/// </summary>
			public virtual void invoke(java.lang.Exception exception)
			{
				Log.debug(StringExtensions.format("Media source ({0}) did not start successfully.", source.getLabel()));
				lock (source.__stateLock)
				{
					source.setState(MediaSourceState.Stopped);
					promise.reject(exception);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception) obj);
			}
		}

		internal class StopSuccessHandler : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal StopSuccessHandler(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			public virtual void invoke(object result)
			{
				Log.debug(StringExtensions.format("Media source ({0}) has successfully stopped.", source.getLabel()));
				lock (source.__stateLock)
				{
					source.setState(MediaSourceState.Stopped);
					promise.resolve(result);
				}
			}
		}

		internal class StopFailureHandler : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal StopFailureHandler(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			/// <summary>
			/// A failed stop puts the source back to Started, so frames flow again and stop or
			/// changeInput can be retried.
			/// </summary>
			public virtual void invoke(java.lang.Exception exception)
			{
				Log.debug(StringExtensions.format("Media source ({0}) did not stop successfully.", source.getLabel()));
				lock (source.__stateLock)
				{
					source.setState(MediaSourceState.Started);
					promise.reject(exception);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception) obj);
			}
		}

		internal class ProcessControlFramesInvoker : valmebex.mitavik.IAction1
		{
			internal MediaSource source;

			internal ProcessControlFramesInvoker(MediaSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// Dispatches to a snapshot of the control-frame handlers, in registration order.
			/// </summary>
			public virtual void invoke(valmebex.mitavik.MediaControlFrame[] controlFrames)
			{
				java.util.Iterator iterator = new java.util.ArrayList(source.__onProcessControlFrames).iterator();
				while (iterator.hasNext())
				{
					valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1) iterator.next();
					action.invoke(controlFrames);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((valmebex.mitavik.MediaControlFrame[]) obj);
			}
		}

		internal class RaisedFrameInvoker : valmebex.mitavik.IAction1
		{
			internal MediaSource source;

			internal RaisedFrameInvoker(MediaSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// Dispatches the frame to a snapshot of the after-delivery handlers.
			/// </summary>
			public virtual void invoke(valmebex.mitavik.MediaFrame frame)
			{
				java.util.Iterator iterator = new java.util.ArrayList(source.__onRaisedFrame).iterator();
				while (iterator.hasNext())
				{
					valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1) iterator.next();
					action.invoke(frame);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((valmebex.mitavik.MediaFrame) obj);
			}
		}

		internal class RaiseFrameInvoker : valmebex.mitavik.IAction1
		{
			internal MediaSource source;

			internal RaiseFrameInvoker(MediaSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// Dispatches the frame to a snapshot of the before-delivery handlers.
			/// </summary>
			public virtual void invoke(valmebex.mitavik.MediaFrame frame)
			{
				java.util.Iterator iterator = new java.util.ArrayList(source.__onRaiseFrame).iterator();
				while (iterator.hasNext())
				{
					valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1) iterator.next();
					action.invoke(frame);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((valmebex.mitavik.MediaFrame) obj);
			}
		}

		internal class StateChangeInvoker : valmebex.mitavik.IAction1
		{
			internal MediaSource source;

			internal StateChangeInvoker(MediaSource source)
			{
				this.source = source;
			}

			/// <summary>
			/// Passes along the source that setState supplied, which is this same instance.
			/// </summary>
			public virtual void invoke(valmebex.mitavik.MediaSource mediaSource)
			{
				java.util.Iterator iterator = new java.util.ArrayList(source.__onStateChange).iterator();
				while (iterator.hasNext())
				{
					valmebex.mitavik.IAction1 action = (valmebex.mitavik.IAction1) iterator.next();
					action.invoke(mediaSource);
				}
			}

			public virtual void invoke(object obj)
			{
				invoke((valmebex.mitavik.MediaSource) obj);
			}
		}

		/// <summary>
		/// Registered on each added output; when the output reports a disabled change, the source
		/// recomputes its own disabled state.
		/// </summary>
		internal class OutputDisabledChangedAddDelegate : valmebex.mitavik.IActionDelegate0, valmebex.mitavik.IAction0
		{
			internal MediaSource source;

			internal OutputDisabledChangedAddDelegate(MediaSource source)
			{
				this.source = source;
			}

			public virtual string getId()
			{
				return "fm.mitavik.MediaSource<TIOutput,TIInput,TIInputCollection,TSource,TFrame,TBuffer,TBufferCollection,TFormat>.outputDisabledChanged";
			}

			public virtual void invoke()
			{
				source.outputDisabledChanged();
			}
		}

		/// <summary>
		/// Dispatched rather than resolved inline, so the promise settles on another thread even
		/// when nothing changes.
		/// </summary>
		internal class SameInputResolver : valmebex.mitavik.IAction0
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal SameInputResolver(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			public virtual void invoke()
			{
				promise.resolve(null);
			}
		}

		internal class RestartWithInputFunction : valmebex.mitavik.IFunction1
		{
			internal valmebex.mitavik.SourceInput input;
			internal MediaSource source;

			internal RestartWithInputFunction(MediaSource source, valmebex.mitavik.SourceInput input)
			{
				this.source = source;
				this.input = input;
			}

			/// <summary>
			/// Runs after a successful stop. The input is swapped while the source is Stopped, and
			/// the future from start is returned for the next step of the chain.
			/// </summary>
			public virtual object invoke(object result)
			{
				source.__input = input;
				return source.start();
			}
		}

		internal class ChangeInputStopRejecter : valmebex.mitavik.IAction1
		{
			internal valmebex.mitavik.Promise promise;
			internal MediaSource source;

			internal ChangeInputStopRejecter(MediaSource source, valmebex.mitavik.Promise promise)
			{
				this.source = source;
				this.promise = promise;
			}

			/// <summary>
			/// A failed stop never reaches the restart step; its error rejects the changeInput
			/// promise directly.
			/// </summary>
			public virtual void invoke(java.lang.Exception exception)
			{
				promise.reject(exception);
			}

			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception) obj);
			}
		}
	}
}
