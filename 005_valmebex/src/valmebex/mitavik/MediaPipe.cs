using System;
using java.util;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents a piece of functionality that can read in media frames from inputs and write out media frames to outputs.
	/// </summary>
	/// <typeparam name="GardaRaOutput">WebRTC output type.</typeparam>
	/// <typeparam name="GardaRaOutputCollection">WebRTC output collection type.</typeparam>
	/// <typeparam name="GardaRaInput">WebRTC input type.</typeparam>
	/// <typeparam name="GardaRaInputCollection">WebRTC type input collection.</typeparam>
	/// <typeparam name="MediaPipe">Pipe type.</typeparam>
	/// <typeparam name="MediaFrame">Frame type.</typeparam>
	/// <typeparam name="MediaBuffer">Buffer type.</typeparam>
	/// <typeparam name="MediaBufferCollection">Buffer collection type.</typeparam>
	/// <typeparam name="MediaFormat">Format type.</typeparam>
	public abstract class MediaPipe :
		Dynamic,
		GardaRaOutput,
		GardaRaInput
	{
		#region Properties

		/// <summary>
		/// Null means any format. The first input or the first processBuffer call may fill it in.
		/// </summary>
		private MediaFormat _inputFormat;
		/// <summary>
		/// Gets the media format that this element accepts as input. If this element accepts all types of input, null is returned.
		/// </summary>
		public virtual MediaFormat getInputFormat()
		{
			return _inputFormat;
		}
		private void setInputFormat(MediaFormat value)
		{
			_inputFormat = value;
		}

		private MediaFormat _outputFormat;
		/// <summary>
		/// Gets the media format that this element produces as output. If this element produces all types of output, null is returned.
		/// </summary>
		public virtual MediaFormat getOutputFormat()
		{
			return _outputFormat;
		}
		private void setOutputFormat(MediaFormat value)
		{
			_outputFormat = value;
		}

		private DispatchQueue __dispatchQueue;

		private ProcessFramePolicy __processPolicy;
		/// <summary>
		/// Gets the process frame policy. 
		/// </summary>
		public virtual ProcessFramePolicy getProcessFramePolicy()
		{
			return __processPolicy;
		}
		/// <summary>
		/// Sets the process frame policy.
		/// </summary>
		public virtual void setProcessFramePolicy(ProcessFramePolicy value)
		{
			// The queue is created once, the first time Dispatch is chosen, and it is kept if the
			// policy goes back to Sync. It is assigned before the policy so that, on this thread,
			// processFrame never sees Dispatch with no queue.
			if (value == ProcessFramePolicy.Asynchronous && __dispatchQueue == null)
			{
				__dispatchQueue = new DispatchQueue(new DispatchFrameAction(this));
			}
			__processPolicy = value;
		}

		private bool __disabled;

		private LinkedList __processBufferPromises;
		private Object __processBufferPromisesLock;

		private string __id;
		/// <summary>
		/// Gets the unique identity of this element.
		/// </summary>
		/// <value>A string containing the identifier.</value>
		public virtual String getId()
		{
			return __id;
		}

		private String _tag;
		/// <summary>
		/// Gets an string that will be associated with this element. 
		/// </summary>
		public virtual String getTag()
		{
			return _tag;
		}
		/// <summary>
		/// Sets an object that will be associated with this element. 
		/// </summary>
		public virtual void setTag(String value)
		{
			_tag = value;
		}

		private GardaRaInputCollection __outputs;
		/// <summary>
		/// Gets the collection of inputs that are connected to this element's output. 
		/// </summary>
		public virtual GardaRaInput[] getOutputs()
		{
			return (GardaRaInput[])__outputs.getValues();
		}
		/// <summary>
		/// Gets the current input connected to this element's output. If here are multiple inputs, the first input is returned. Null is returned of there are no inputs.
		/// </summary>
		public virtual GardaRaInput getOutput()
		{
			return (GardaRaInput)__outputs.getValue();
		}
		/// <summary>
		/// Sets an input that this element should be connected to, replacing all other inputs.
		/// </summary>
		/// <param name="value">An input to set as this element's output.</param>
		public virtual void setOutput(GardaRaInput value)
		{
			removeOutputs();
			addOutput(value);
		}
		/// <summary>
		/// Sets the inputs that this element should be connected to, replacing all other inputs.
		/// </summary>
		/// <param name="value">The inputs to set as this element's outputs.</param>
		public virtual void setOutputs(GardaRaInput[] value)
		{
			removeOutputs();
			addOutputs(value);
		}

		private GardaRaOutputCollection __inputs;
		/// <summary>
		/// Gets the collection of objects that are connected to this element's input. 
		/// </summary>
		public virtual GardaRaOutput[] getInputs()
		{
			return (GardaRaOutput[])__inputs.getValues();
		}
		/// <summary>
		/// Gets the current input connected to this element's input. If here are multiple inputs, the first input is returned. Null is returned of there are no inputs.
		/// </summary>
		public virtual GardaRaOutput getInput()
		{
			return (GardaRaOutput)__inputs.getValue();
		}
		/// <summary>
		/// Sets an element that this element should be connected to, replacing all other inputs.
		/// </summary>
		/// <param name="value">An input to set as this element's input.</param>
		public virtual void setInput(GardaRaOutput value)
		{
			removeInputs();
			addInput(value);
		}
		/// <summary>
		/// Sets the inputs that this element should be connected to, replacing all other inputs.
		/// </summary>
		/// <param name="value">The elements to set as this element's inputs.</param>
		public virtual void setInputs(GardaRaOutput[] value)
		{
			removeInputs();
			addInputs(value);
		}

		private List __onDisabledChange;
		/// <summary>
		/// Adds a callback that occurs when the disabled state of this media pipe changes.
		/// </summary>
		public virtual void addOnDisabledChange(IAction0 value)
		{
			if (value != null)
			{
				// Every callback list exists from construction. The dispatcher is created on the
				// first add and wraps the same list, so later adds are seen. It is cleared when
				// the list empties, so invocation sites skip the call entirely when there are no
				// listeners.
				if (_onDisabledChange == null)
				{
					_onDisabledChange = new ActionDispatcher0(__onDisabledChange);
				}
				__onDisabledChange.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when the disabled state of this media pipe changes.
		/// </summary>
		public virtual void removeOnDisabledChange(IAction0 value)
		{
			// Actions built by the pipe, such as OutputDisabledChangedAction, are recreated on
			// removal. The registered instance is therefore looked up by id, since a new instance
			// would not match by reference.
			if (value is IActionDelegate0)
			{
				IAction0 removeValue = Global.findIActionDelegate0WithId(__onDisabledChange, ((IActionDelegate0)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onDisabledChange.remove(value);
			if (__onDisabledChange.size() == 0)
			{
				_onDisabledChange = null;
			}
		}
		private IAction0 _onDisabledChange = null;
		/// <summary>
		/// Occurs on disabled change.
		/// </summary>
		private void outputDisabledChanged()
		{
			this.updateDisabled();
		}

		private List __onProcessControlFrames;
		/// <summary>
		/// Adds a callback that occurs when control frames are about to be processed.
		/// </summary>
		public virtual void addOnProcessControlFrames(IAction1 value)
		{
			if (value != null)
			{
				if (_onProcessControlFrames == null)
				{
					_onProcessControlFrames = new ActionDispatcher1<MediaControlFrame[]>(__onProcessControlFrames);
				}
				__onProcessControlFrames.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when control frames are about to be processed.
		/// </summary>
		public virtual void removeOnProcessControlFrames(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onProcessControlFrames, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onProcessControlFrames.remove(value);
			if (__onProcessControlFrames.size() == 0)
			{
				_onProcessControlFrames = null;
			}
		}
		private IAction1 _onProcessControlFrames = null;

		private List __onProcessedFrame;
		/// <summary>
		/// Adds a callback that occurs after frames are processed.
		/// </summary>
		public virtual void addOnProcessedFrame(IAction1 value)
		{
			if (value != null)
			{
				if (_onProcessedFrame == null)
				{
					_onProcessedFrame = new ActionDispatcher1<MediaFrame>(__onProcessedFrame);
				}
				__onProcessedFrame.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs after frames are processed.
		/// </summary>
		public virtual void removeOnProcessedFrame(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onProcessedFrame, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onProcessedFrame.remove(value);
			if (__onProcessedFrame.size() == 0)
			{
				_onProcessedFrame = null;
			}
		}
		private IAction1 _onProcessedFrame = null;

		private List __onProcessFrame;
		/// <summary>
		/// Adds a callback that occurs when frames are about to be processed.
		/// </summary>
		public virtual void addOnProcessFrame(IAction1 value)
		{
			if (value != null)
			{
				if (_onProcessFrame == null)
				{
					_onProcessFrame = new ActionDispatcher1<MediaFrame>(__onProcessFrame);
				}
				__onProcessFrame.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when frames are about to be processed.
		/// </summary>
		public virtual void removeOnProcessFrame(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onProcessFrame, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onProcessFrame.remove(value);
			if (__onProcessFrame.size() == 0)
			{
				_onProcessFrame = null;
			}
		}
		private IAction1 _onProcessFrame = null;

		private List __onProcessFrameException;
		/// <summary>
		/// Adds a callback that occurs when something goes wrong while processing a frame. The frame may or may not be considered invalid.
		/// </summary>
		public virtual void addOnProcessFrameException(IAction2 value)
		{
			if (value != null)
			{
				if (_onProcessFrameException == null)
				{
					_onProcessFrameException = new ActionDispatcher2<MediaFrame, Exception>(__onProcessFrameException);
				}
				__onProcessFrameException.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when something goes wrong while processing a frame.
		/// </summary>
		public virtual void removeOnProcessFrameException(IAction2 value)
		{
			if (value is IActionDelegate2)
			{
				IAction2 removeValue = Global.findIActionDelegate2WithId(__onProcessFrameException, ((IActionDelegate2)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onProcessFrameException.remove(value);
			if (__onProcessFrameException.size() == 0)
			{
				_onProcessFrameException = null;
			}
		}
		private IAction2 _onProcessFrameException = null;

		private List __onRaiseControlFrames;
		/// <summary>
		/// Adds a callback that occurs when control frames are about to be raised.
		/// </summary>
		public virtual void addOnRaiseControlFrames(IAction1 value)
		{
			if (value != null)
			{
				if (_onRaiseControlFrames == null)
				{
					_onRaiseControlFrames = new ActionDispatcher1<MediaControlFrame[]>(__onRaiseControlFrames);
				}
				__onRaiseControlFrames.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when control frames are about to be raised.
		/// </summary>
		public virtual void removeOnRaiseControlFrames(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onRaiseControlFrames, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onRaiseControlFrames.remove(value);
			if (__onRaiseControlFrames.size() == 0)
			{
				_onRaiseControlFrames = null;
			}
		}
		private IAction1 _onRaiseControlFrames = null;

		private List __onRaisedFrame;
		/// <summary>
		/// Adds a callback that occurs after frames are raised.
		/// </summary>
		public virtual void addOnRaisedFrame(IAction1 value)
		{
			if (value != null)
			{
				if (_onRaisedFrame == null)
				{
					_onRaisedFrame = new ActionDispatcher1<MediaFrame>(__onRaisedFrame);
				}
				__onRaisedFrame.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs after frames are raised.
		/// </summary>
		public virtual void removeOnRaisedFrame(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onRaisedFrame, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onRaisedFrame.remove(value);
			if (__onRaisedFrame.size() == 0)
			{
				_onRaisedFrame = null;
			}
		}
		private IAction1 _onRaisedFrame = null;

		private List __onRaiseFrame;
		/// <summary>
		/// Adds a callback that occurs when frames are about to be raised.
		/// </summary>
		public virtual void addOnRaiseFrame(IAction1 value)
		{
			if (value != null)
			{
				if (_onRaiseFrame == null)
				{
					_onRaiseFrame = new ActionDispatcher1<MediaFrame>(__onRaiseFrame);
				}
				__onRaiseFrame.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when frames are about to be raised.
		/// </summary>
		public virtual void removeOnRaiseFrame(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onRaiseFrame, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onRaiseFrame.remove(value);
			if (__onRaiseFrame.size() == 0)
			{
				_onRaiseFrame = null;
			}
		}
		private IAction1 _onRaiseFrame = null;

		private List __onStateChange;
		/// <summary>
		/// Adds a callback that occurs when the state changes.
		/// </summary>
		public virtual void addOnStateChange(IAction1 value)
		{
			if (value != null)
			{
				if (_onStateChange == null)
				{
					_onStateChange = new ActionDispatcher1<MediaPipe>(__onStateChange);
				}
				__onStateChange.add(value);
			}
		}
		/// <summary>
		/// Removes a callback that occurs when the state changes.
		/// </summary>
		public virtual void removeOnStateChange(IAction1 value)
		{
			if (value is IActionDelegate1)
			{
				IAction1 removeValue = Global.findIActionDelegate1WithId(__onStateChange, ((IActionDelegate1)value).getId());
				if (removeValue != null)
				{
					value = removeValue;
				}
			}
			__onStateChange.remove(value);
			if (__onStateChange.size() == 0)
			{
				_onStateChange = null;
			}
		}
		private IAction1 _onStateChange = null;

		/// <summary>
		/// Gets a string that describes this element.
		/// </summary>
		public abstract String getLabel();

		private MediaPipeState __state;

		private Object __stateLock;

		#endregion

		#region Constructors

		public MediaPipe(MediaFormat outputFormat)
			: this(null, outputFormat)
		{
		}

		public MediaPipe(MediaFormat inputFormat, MediaFormat outputFormat)
		{
			__onDisabledChange = new ArrayList();
			__onProcessControlFrames = new ArrayList();
			__onProcessedFrame = new ArrayList();
			__onProcessFrame = new ArrayList();
			__onProcessFrameException = new ArrayList();
			__onRaiseControlFrames = new ArrayList();
			__onRaisedFrame = new ArrayList();
			__onRaiseFrame = new ArrayList();
			__onStateChange = new ArrayList();

			_onDisabledChange = null;
			_onProcessControlFrames = null;
			_onProcessedFrame = null;
			_onProcessFrame = null;
			_onProcessFrameException = null;
			_onRaiseControlFrames = null;
			_onRaisedFrame = null;
			_onRaiseFrame = null;
			_onStateChange = null;

			// Yields 32 hex characters with no hyphens.
			this.__id = Guid.newGuid().toString().Replace("-", "");
			// A new pipe starts disabled until an output with a matching format is added or its
			// output format is injected.
			__disabled = true;
			__state = MediaPipeState.Initialized;
			__stateLock = new Object();
			__processBufferPromises = null;
			__processBufferPromisesLock = new Object();

			License.checkKey();

			__processPolicy = ProcessFramePolicy.Synchronous;

			setInputFormat(inputFormat);
			setOutputFormat(outputFormat);

			// The pipe itself owns both collections, cast through object because it implements
			// both interfaces. getLabel, createInputCollection and createOutputCollection are
			// called from this base constructor before any subclass constructor body runs.
			// Overrides must not rely on the subclass's own fields.
			__outputs = this.createInputCollection((GardaRaOutput)(object)this);
			__inputs = this.createOutputCollection((GardaRaInput)(object)this);

			// This override also runs before the subclass constructor body.
			if (this.getAllowDiagnosticTimer())
			{
				__diagnosticTimer = valmebex.mitavik.diagnostics.Timers.getDurationTimer(StringExtensions.format("{0} ({1}, {2})",
					this.getLabel(),
					getInputFormat() == null ? "null" : getInputFormat().getName(),
					getOutputFormat() == null ? "null" : getOutputFormat().getName()));
			}
		}

		#endregion

		#region Methods

		protected internal virtual bool getAllowDiagnosticTimer()
		{
			return true;
		}

		/// <summary>
		/// Gets the next forced-update sequence number.
		/// </summary>
		public virtual int getFirSequenceNumber()
		{
			// The value comes from the first input only; without an input it is 0.
			GardaRaOutput input = this.getInput();
			if (input != null)
			{
				return input.getFirSequenceNumber();
			}
			return 0;
		}

		private valmebex.mitavik.diagnostics.DurationTimer __diagnosticTimer;

		/// <summary>
		/// Tells elements in the pipeline to increment their internal forced-update sequence numbers.
		/// </summary>
		public virtual void incrementFirSequenceNumber()
		{
			 GardaRaOutput input = this.getInput();
			 if (input != null)
			 {
				 input.incrementFirSequenceNumber();
			 }
		}

		/// <summary>
		/// Gets the maximum bitrate that this element should produce in the worst case.
		/// </summary>
		public virtual int getMaxInputBitrate()
		{
			// By default this pipe accepts whatever its outputs accept.
			return this.getMaxOutputBitrate();
		}

		/// <summary>
		/// Gets the lowest maximum bitrate accepted by the connected outputs, or -1 if there is no limit.
		/// </summary>
		public virtual int getMaxOutputBitrate()
		{
			// -1 means no limit, and a limit of -1 from an output is ignored once a real limit is
			// known. Example: outputs reporting 500, -1 and 300 give 300. Outputs reporting -1 and
			// 800 give 800.
			int maxBitrate = -1;
			foreach (GardaRaInput output in this.getOutputs())
			{
				if (maxBitrate < 0)
				{
					maxBitrate = output.getMaxInputBitrate();
				}
				else if (output.getMaxInputBitrate() >= 0)
				{
					maxBitrate = MathAssistant.min(output.getMaxInputBitrate(), maxBitrate);
				}
			}
			return maxBitrate;
		}

		private bool _persistent;
		/// <summary>
		/// Gets whether or not the pipe is persistent.
		/// </summary>
		public virtual bool getPersistent()
		{
			return _persistent;
		}
		/// <summary>
		/// Sets whether or not the pipe is persistent.
		/// </summary>
		public virtual void setPersistent(bool value)
		{
			_persistent = value;
		}

		/// <summary>
		/// Gets parameters that are relevant to this element's transformation function in a JSON string format.
		/// </summary>
		public virtual string getPipelineJson()
		{
			// Outputs are asked for their view from the input side and inputs from the output
			// side. Each neighbour then prints only the far side, so walking the chain never loops
			// back.
			return "{ " + this.getPipelineJsonBase() + ", " + 
					this.getPipelineJsonInputs() + ", " + 
					this.getPipelineJsonOutputs() + " }";
		}

		/// <summary>
		/// Gets parameters that are relevant to this element's transformation function in a JSON string format.
		/// </summary>
		public virtual string getPipelineJsonFromInput()
		{
			return "{ " + this.getPipelineJsonBase() + ", " + 
					this.getPipelineJsonOutputs() + " }";
		}

		/// <summary>
		/// Gets parameters that are relevant to this element's transformation function in a JSON string format.
		/// </summary>
		public virtual string getPipelineJsonFromOutput()
		{
			return "{ " + this.getPipelineJsonBase() + ", " + 
					this.getPipelineJsonInputs() + " }";
		}

		protected internal virtual String getPipelineJsonBase()
		{
			return this.getPipelineJsonId() + ", " +
					this.getPipelineJsonLabel() + ", " +
					this.getPipelineJsonTag() + ", " +
					this.getPipelineJsonDisabled() + ", " +
					this.getPipelineJsonInput() + ", " +
					this.getPipelineJsonOutput();
		}

		protected internal virtual string getPipelineJsonInputs()
		{
			ArrayList items = new ArrayList();
			foreach (GardaRaOutput input in this.getInputs())
			{
				string item = input.getPipelineJsonFromOutput();
				items.add(item);
			}
			return "\"inputs\": [" + StringExtensions.join(", ", (string[])items.toArray(new string[0])) + "]";
		}

		protected internal virtual String getPipelineJsonOutputs()
		{
			ArrayList items = new ArrayList();
			foreach (GardaRaInput output in this.getOutputs())
			{
				string item = output.getPipelineJsonFromInput();
				items.add(item);
			}
			return "\"outputs\": [" + StringExtensions.join(", ", (string[])items.toArray(new string[0])) + "]";
		}

		private String getPipelineJsonId()
		{
			return "\"id\": " + JsonSerializer.serializeString(this.getId());
		}

		private String getPipelineJsonLabel()
		{
			return "\"label\": " + JsonSerializer.serializeString(this.getLabel());
		}

		private String getPipelineJsonTag()
		{
			return "\"tag\": " + JsonSerializer.serializeString(this.getTag());
		}

		private String getPipelineJsonDisabled()
		{
			// Because getDisabled() recomputes the state, serialising can raise the
			// disabled-change callback.
			return "\"disabled\": " + (getDisabled() ? "true" : "false");
		}

		private String getPipelineJsonInput()
		{
			return "\"inputFormat\": " + (getInputFormat() != null ? JsonSerializer.serializeString(getInputFormat().toString()) : "null");
		}

		private String getPipelineJsonOutput()
		{
			return "\"outputFormat\": " + (getOutputFormat() != null ? JsonSerializer.serializeString(getOutputFormat().toString()) : "null");
		}

		/// <summary>
		/// Gets whether or not this element is disabled.
		/// </summary>
		/// <returns>True if disabled, false if not.</returns>
		public virtual bool getDisabled()
		{
			// The state is recomputed on every call rather than cached, so reading it can fire the
			// disabled-change callback.
			return this.updateDisabled();
		}

		/// <summary>
		/// Gets whether or not this element has the specified input.
		/// </summary>
		/// <returns>True if there, false if not.</returns>
		public virtual bool hasInput(GardaRaOutput input)
		{
			foreach (GardaRaOutput mediaInput in this.getInputs())
			{
				if ((object)mediaInput == (object)input)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets whether or not this element has the specified output.
		/// </summary>
		/// <returns>True if there, false if not.</returns>
		public virtual bool hasOutput(GardaRaInput output)
		{
			foreach (GardaRaInput mediaOutput in this.getOutputs())
			{
				if ((object)mediaOutput == (object)output)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes an input that this element may be connected to.
		/// </summary>
		/// <param name="output">The input to disconnect from this element's output.</param>
		public virtual bool removeOutput(GardaRaInput output)
		{
			if (output == null)
			{
				throw new Exception(StringExtensions.format("Cannot remove null output from {0}.", this.getLabel()));
			}
			// The output is unsubscribed and the state recomputed only when it was really
			// connected.
			if (__outputs.remove((GardaRaInput)output))
			{
				// A new action is passed here; removeOnDisabledChange on the output finds the
				// registered one by id.
				output.removeOnDisabledChange(new OutputDisabledChangedAction(this));
				this.updateDisabled();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removes all inputs that this element may be connected to.
		/// </summary>
		public virtual void removeOutputs()
		{
			this.removeOutputs(getOutputs());
		}

		/// <summary>
		/// Removes an input that this element may be connected to.
		/// </summary>
		/// <param name="outputs">The inputs to disconnect from this element's output.</param>
		public virtual void removeOutputs(GardaRaInput[] outputs)
		{
			if (outputs == null)
			{
				throw new Exception(StringExtensions.format("Cannot remove null outputs from {0}.", this.getLabel()));
			}
			foreach (GardaRaInput output in outputs)
			{
				this.removeOutput(output);
			}
		}

		/// <summary>
		/// Adds an input that this element should be connected to. If this element does not support multiple inputs, this method throws an exception.
		/// </summary>
		/// <param name="input">The input to connect to this element's output.</param>
		public virtual void addInput(GardaRaOutput input)
		{
			if (input == null)
			{
				throw new Exception(StringExtensions.format("Cannot add null input to {0}.", this.getLabel()));
			}
			if (input != null)
			{
				this.validateInput(input);
				__inputs.add(input);
			}
		}

		/// <summary>
		/// Adds inputs that this element should be connected to. If this element does not support multiple inputs, this method throws an exception.
		/// </summary>
		/// <param name="inputs">The inputs to connect to this element's output.</param>
		public virtual void addInputs(GardaRaOutput[] inputs)
		{
			if (inputs == null)
			{
				throw new Exception(StringExtensions.format("Cannot add null inputs to {0}.", this.getLabel()));
			}
			foreach (GardaRaOutput input in inputs)
			{
				this.addInput(input);
			}
		}

		/// <summary>
		/// Adds an output that this element should be connected to. If this element does not support multiple outputs, this method throws an exception.
		/// </summary>
		/// <param name="output">The output to connect to this element's input.</param>
		public virtual void addOutput(GardaRaInput output)
		{
			if (output == null)
			{
				throw new Exception(StringExtensions.format("Cannot add null output to {0}.", this.getLabel()));
			}
			this.validateOutput(output);

			// The output is subscribed only when the add actually happened, so adding the same
			// output twice does not register the callback twice.
			if (__outputs.add(output))
			{
				output.addOnDisabledChange(new OutputDisabledChangedAction(this));
				this.updateDisabled();
			}
		}

		/// <summary>
		/// Adds an input that this element should be connected to. If this element does not support multiple inputs, this method throws an exception.
		/// </summary>
		/// <param name="outputs">The outputs to connect to this element's input.</param>
		public virtual void addOutputs(GardaRaInput[] outputs)
		{
			if (outputs == null)
			{
				throw new Exception(StringExtensions.format("Cannot add null outputs to {0}.", this.getLabel()));
			}
			foreach (GardaRaInput output in outputs)
			{
				this.addOutput(output);
			}
		}

		/// <summary>
		/// Removes an input that this element may be connected to.
		/// </summary>
		/// <param name="input">The input to disconnect from this element's output.</param>
		public virtual bool removeInput(GardaRaOutput input)
		{
			if (input == null)
			{
				throw new Exception(StringExtensions.format("Cannot remove null input from {0}.", this.getLabel()));
			}
			// The disabled state depends only on outputs, so removing an input needs no recompute.
			return __inputs.remove(input);
		}

		/// <summary>
		/// Removes all inputs that this element may be connected to.
		/// </summary>
		public virtual void removeInputs()
		{
			this.removeInputs(this.getInputs());
		}

		/// <summary>
		/// Removes an input that this element may be connected to.
		/// </summary>
		/// <param name="inputs">The inputs to disconnect from this element's output.</param>
		public virtual void removeInputs(GardaRaOutput[] inputs)
		{
			if (inputs == null)
			{
				throw new Exception(StringExtensions.format("Cannot remove null inputs from {0}.", this.getLabel()));
			}
			foreach (var input in inputs)
			{
				this.removeInput(input);
			}
		}

		/// <summary>
		/// Gets the state of this element.
		/// </summary>
		public virtual MediaPipeState getState()
		{
			return __state;
		}

		/// <summary>
		/// The change callback is invoked while the state lock is held, and only when the value
		/// actually changes.
		/// </summary>
		private void setState(MediaPipeState value)
		{
			lock(__stateLock)
			{
				if (__state != value)
				{
					__state = value;
					if (_onStateChange != null)
					{
						_onStateChange.invoke((MediaPipe)(object)this);
					}
				}
			}
		}

		/// <summary>
		/// Processes an object into this element and subsequently returns the object for output.
		/// </summary>
		/// <param name="frame">Object from the source.</param>
		/// <returns>Object for the destination.</returns>
		public virtual bool processFrame(MediaFrame frame)
		{
			// Policies other than Sync and Dispatch are refused by returning false.
			if (this.getProcessFramePolicy() == ProcessFramePolicy.Synchronous)
			{
				return this.processFrameSync(frame);
			}
			else if (this.getProcessFramePolicy() == ProcessFramePolicy.Asynchronous)
			{
				// Each buffer is kept before queueing and freed by DispatchFrameAction after
				// processing, so the buffers survive past the caller's own release. Returning true
				// means queued, not processed.
				foreach (MediaBuffer buffer in frame.getBuffers())
				{
					buffer.keep();
				}
				__dispatchQueue.enqueue(frame);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Process a prebuilt frame.
		/// </summary>
		/// <param name="frame">The frame to process.</param>
		/// <returns>True if successful, false if not.</returns>
		private bool processFrameSync(MediaFrame frame)
		{
			// The state is checked, then the busy flag is set behind a memory barrier, then the
			// state is checked again. destroy() sets Destroying first and then waits for the flag
			// to clear. Either it sees the flag and waits, or this thread sees the new state and
			// skips the frame. Dropping the second check would let a frame run during doDestroy.
			if (__state == MediaPipeState.Initialized)
			{
				this.__processingFrame = true;
				System.Threading.Thread.MemoryBarrier();
				try
				{
					if (__state == MediaPipeState.Initialized)
					{
						// When the frame has no buffer in the input format, it is skipped yet
						// still counts as success.
						MediaBuffer buffer = (MediaBuffer)frame.getBuffer(getInputFormat());
						if (buffer != null)
						{
							// The source id is stamped only when empty, so the first pipe that
							// handles a buffer keeps ownership of it.
							if (StringExtensions.isNullOrEmpty(buffer.getSourceId()))
							{
								buffer.setSourceId(this.getId());
							}
							// Mute is applied before the onProcessFrame listeners see the frame.
							if (getMuted())
							{
								buffer.mute();
							}
							if (this._onProcessFrame != null)
							{
								this._onProcessFrame.invoke(frame);
							}
							try
							{
								// This sample is ended in raiseFrame, so it measures the time from
								// processing to raising.
								if (__diagnosticTimer != null)
								{
									__diagnosticTimer.beginSample();
								}
								doProcessFrame(frame, buffer);
							}
							finally
							{
								// This runs even when doProcessFrame throws. The exception then
								// reaches the outer catch, which logs it, notifies the exception
								// listeners and returns false.
								if (this._onProcessedFrame != null)
								{
									this._onProcessedFrame.invoke(frame);
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.error(StringExtensions.format("Media pipe ({0}) could not process frame.", this.getLabel()), ex as java.lang.Exception ?? new java.lang.Exception(ex));
					if (_onProcessFrameException != null)
					{
						this._onProcessFrameException.invoke(frame, ex);
					}
					return false;
				}
				finally
				{
					this.__processingFrame = false;
					System.Threading.Thread.MemoryBarrier();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// These flags are read by destroy() on another thread while it waits for work in progress
		/// to finish.
		/// </summary>
		private volatile bool __processingFrame;
		private volatile bool __processingControlFrames;
		private volatile bool __raisingFrame;
		private volatile bool __raisingControlFrames;

		/// <summary>
		/// Matches the pending promise for this exact frame by reference. On success, every earlier
		/// pending promise is removed and rejected as discarded, because its frame produced no
		/// output of its own. On failure, only the matching promise is settled. Promises are
		/// settled after the lock is released so their continuations never run while holding it.
		/// </summary>
		private void processBufferPromise(MediaFrame frame, MediaBuffer buffer, Exception ex)
		{
			Promise promise = null;
			ArrayList promises = null;
			lock (__processBufferPromisesLock)
			{
				LinkedListNode nextNode = __processBufferPromises.getFirst();
				while (nextNode != null)
				{
					MediaFrame nodeFrame = (MediaFrame)((Pair)nextNode.getValue()).getItem1();
					Promise nodeValue = (Promise)((Pair)nextNode.getValue()).getItem2();
					LinkedListNode nextNext = nextNode.getNext();
					if ((object)nodeFrame == (object)frame)
					{
						promise = nodeValue;
						__processBufferPromises.removeNode(nextNode);
						break;
					}
					else
					{
						if (buffer != null)
						{
							if (promises == null)
							{
								promises = new ArrayList();
							}
							promises.add(nodeValue);
							__processBufferPromises.removeNode(nextNode);
						}
					}
					nextNode = nextNext;
				}
			}
			if (promises != null)
			{
				foreach (Promise nextPromise in promises)
				{
					nextPromise.reject(new java.lang.Exception("Buffer was discarded."));
				}
			}
			if (promise != null)
			{
				if (buffer != null)
				{
					promise.resolve(buffer);
				}
				else
				{
					promise.reject(ex as java.lang.Exception ?? new java.lang.Exception(ex));
				}
			}
		}

		/// <summary>
		/// Processes an object into this element and subsequently returns the object for output.
		/// </summary>
		/// <param name="buffer">Object from the source.</param>
		public virtual Future processBuffer(MediaBuffer buffer)
		{
			IAction1 actionProcessed = null;
			Promise promise = new Promise();
			try
			{
				if (buffer == null)
				{
					throw new Exception("Cannot process null buffer.");
				}
				if (buffer.getFormat() == null)
				{
					throw new Exception("Cannot process buffer with null format.");
				}
				// The first call does the setup. It adopts the buffer's format when no input
				// format is set, and it subscribes to raised frames so each output frame can
				// settle its promise. The format has to be set before the equivalence check below.
				if (__processBufferPromises == null)
				{
					if (getInputFormat() == null)
					{
						setInputFormat((MediaFormat)buffer.getFormat());
					}
					__processBufferPromises = new LinkedList();
					actionProcessed = new ProcessBufferAction(this);
					addOnRaiseFrame(actionProcessed);
				}
				if (!buffer.getFormat().isEquivalent(getInputFormat()))
				{
					throw new Exception(StringExtensions.format("Buffer input format '{0}' does not match required input format '{1}'.",
						buffer.getFormat().getFullName(), getInputFormat().getFullName()));
				}
				MediaFrame frame = this.createFrame((MediaBuffer)buffer);
				lock (__processBufferPromisesLock)
				{
					__processBufferPromises.addLast(new Pair(frame,
						promise));
				}
				try
				{
					// Under Dispatch this returns once the frame is queued. Under Sync, failures
					// inside processing are caught and logged there. In both cases the promise is
					// normally settled later, when the frame is raised.
					processFrame((MediaFrame)frame);
				}
				catch (Exception ex)
				{
					processBufferPromise(frame, null, ex);
				}
			}
			catch (Exception ex)
			{
				// Validation errors reject the returned promise rather than throw, so callers
				// always get a future back.
				promise.reject(ex as java.lang.Exception ?? new java.lang.Exception(ex));
			}
			return promise;
		}

		/// <summary>
		/// Process control frames coming from media objects attached to this chain.
		/// </summary>
		/// <param name="controlFrames">Generated control frame.</param>
		public virtual void processControlFrames(MediaControlFrame[] controlFrames)
		{
			if (__state == MediaPipeState.Initialized)
			{
				__processingControlFrames = true;
				System.Threading.Thread.MemoryBarrier();
				try
				{
					if (__state == MediaPipeState.Initialized)
					{
						if (_onProcessControlFrames != null)
						{
							_onProcessControlFrames.invoke(controlFrames);
						}
						doProcessControlFrames(controlFrames);
					}
				}
				catch (Exception ex)
				{
					// Errors are logged and swallowed; the caller gets no signal.
					Log.error(StringExtensions.format("Media pipe ({0}) could not process control frames.", getLabel()), ex as java.lang.Exception ?? new java.lang.Exception(ex));
				}
				finally
				{
					__processingControlFrames = false;
					System.Threading.Thread.MemoryBarrier();
				}
			}
		}

		/// <summary>
		/// Handles control frames. By default, they are raised to the inputs.
		/// </summary>
		/// <param name="controlFrames">The control frames.</param>
		protected internal virtual void doProcessControlFrames(MediaControlFrame[] controlFrames)
		{
			this.raiseControlFrames(controlFrames);
		}

		/// <summary>
		/// Raise a prebuilt control frames.
		/// </summary>
		/// <param name="controlFrames">The control frames to raise.</param>
		protected internal virtual void raiseControlFrames(MediaControlFrame[] controlFrames)
		{
			if (__state == MediaPipeState.Initialized)
			{
				__raisingControlFrames = true;
				System.Threading.Thread.MemoryBarrier();
				try
				{
					if (__state == MediaPipeState.Initialized)
					{
						if (_onRaiseControlFrames != null)
						{
							_onRaiseControlFrames.invoke(controlFrames);
						}
						// Control frames travel upstream to the inputs, skipping disabled ones.
						GardaRaOutput[] tios = (GardaRaOutput[])this.getInputs();
						foreach (GardaRaOutput tio in tios)
						{
							if (!tio.getDisabled())
							{
								tio.processControlFrames(controlFrames);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.error(StringExtensions.format("Media pipe ({0}) could not raise control frames.", getLabel()), ex as java.lang.Exception ?? new java.lang.Exception(ex));
				}
				finally
				{
					__raisingControlFrames = false;
					System.Threading.Thread.MemoryBarrier();
				}
			}
		}

		/// <summary>
		/// Raises a control frame into the chain.
		/// </summary>
		/// <param name="controlFrame">The control frame to raise.</param>
		protected internal virtual void raiseControlFrame(MediaControlFrame controlFrame)
		{
			this.raiseControlFrames(new MediaControlFrame[] { controlFrame });
		}

		/// <summary>
		/// Raise a prebuilt frame.
		/// </summary>
		/// <param name="frame">The frame to raise.</param>
		protected internal virtual void raiseFrame(MediaFrame frame)
		{
			if (__state == MediaPipeState.Initialized)
			{
				// This ends the sample begun in processFrameSync and runs before the busy flag is
				// set.
				if (__diagnosticTimer != null)
				{
					__diagnosticTimer.endSample();
				}
				__raisingFrame = true;
				System.Threading.Thread.MemoryBarrier();
				try
				{
					if (__state == MediaPipeState.Initialized)
					{
						MediaBuffer[] buffers = frame.getBuffers();
						foreach (MediaBuffer buffer in buffers)
						{
							// This repeats the stamping and muting for buffers that this pipe
							// created itself.
							if (StringExtensions.isNullOrEmpty(buffer.getSourceId()))
							{
								buffer.setSourceId(this.getId());
							}
							if (getMuted())
							{
								buffer.mute();
							}
						}
						if (this._onRaiseFrame != null)
						{
							this._onRaiseFrame.invoke(frame);
						}
						try
						{
							GardaRaInput[] tios = this.getOutputs();
							if (ArrayExtensions.getLength(tios) > 0)
							{
								MediaFrame nextFrame = (MediaFrame)frame;
								for (var i = 0; i < ArrayExtensions.getLength(tios); i++)
								{
									GardaRaInput tio = tios[i];
									MediaFormat tof = (MediaFormat)getOutputFormat();
									// Disabled outputs are skipped, and nothing is forwarded while
									// this pipe's output format is null. An injected output format
									// bypasses the equivalence test.
									if (!tio.getDisabled() && tof != null)
									{
										if (getOutputFormat().getIsInjected() || tof.isEquivalent(tio.getInputFormat()))
										{
											// The count is of all outputs, not just matching ones.
											// With two or more outputs, every recipient gets its
											// own clone of the original frame so that one branch
											// cannot alter another's copy. A single output
											// receives the frame itself.
											if (ArrayExtensions.getLength(tios) > 1)
												tio.processFrame((MediaFrame)nextFrame.clone());
											else
												tio.processFrame((MediaFrame)frame);
										}
									}
								}
							}
						}
						finally
						{
							// This runs even when a downstream pipe throws. The exception is
							// logged here and not rethrown.
							if (this._onRaisedFrame != null)
							{
								this._onRaisedFrame.invoke(frame);
							}
						}
					}
				}
				catch (Exception ex)
				{
					Log.error(StringExtensions.format("Media pipe ({0}) could not raise frame.", getLabel()), ex as java.lang.Exception ?? new java.lang.Exception(ex));
				}
				finally
				{
					__raisingFrame = false;
					System.Threading.Thread.MemoryBarrier();
				}
			}
		}

		#region Dynamic Private

		protected internal abstract void doDestroy();

		protected internal abstract GardaRaOutputCollection createOutputCollection(GardaRaInput imi);

		protected internal abstract GardaRaInputCollection createInputCollection(GardaRaOutput imo);

		protected internal abstract void doProcessFrame(MediaFrame mf, MediaBuffer mb);

		protected internal abstract MediaFrame createFrame(MediaBuffer mb);

		private void validateInput(GardaRaOutput input)
		{
			// Stream inputs bypass format validation entirely.
			if (input is Stream)
			{
			}
			else
			{
				// The first non-Stream input fixes the input format by cloning its output format.
				// Every later input must be equivalent to it.
				if (getInputFormat() == null)
				{
					setInputFormat(input.getOutputFormat().clone());
				}
				if (!input.getOutputFormat().isEquivalent(getInputFormat()))
				{
					throw new Exception("Output format [" + input.getOutputFormat().toString() + "] of input (" + input.getLabel() + ") does not match input format [" + getInputFormat().toString() + "] of self (" + getLabel() + ").");
				}
			}
		}

		private void validateOutput(GardaRaInput output)
		{
			if (output is Stream)
			{
			}
			else
			{
				// An output whose input format is null accepts anything.
				if (output.getInputFormat() != null)
				{
					if (!output.getInputFormat().isEquivalent(getOutputFormat()))
					{
						throw new Exception("Input format [" + output.getInputFormat().toString() + "] of output (" + output.getLabel() + ") does not match output format [" + getOutputFormat().toString() + "] of self (" + getLabel() + ").");
					}
				}
			}
		}

		/// <summary>
		/// The pipe is enabled when its output format is injected, or when at least one enabled
		/// output accepts an equivalent format. output.getDisabled() recurses down the chain. The
		/// change callback fires only on an actual change, and it cascades upstream to pipes that
		/// subscribed through addOutput.
		/// </summary>
		private bool updateDisabled()
		{
			// Example: with no outputs and a format that is not injected, the result is true.
			bool disabled = true;
			if (getOutputFormat() != null && getOutputFormat().getIsInjected())
			{
				disabled = false;
			}
			else
			{
				foreach (GardaRaInput input in getOutputs())
				{
					MediaFormat inputFormat = input.getInputFormat();
					if (!input.getDisabled() && inputFormat != null && inputFormat.isEquivalent(getOutputFormat()))
					{
						disabled = false;
						break;
					}
				}
			}
			if (!Object.Equals(this.__disabled, disabled))
			{
				this.__disabled = disabled;
				if (this._onDisabledChange != null)
				{
					this._onDisabledChange.invoke();
				}
			}
			return disabled;
		}

		#endregion

		#region Dynamic Public

		/// <summary>
		/// Gets whether or not frames should be muted.
		/// </summary>
		public virtual bool getMuted()
		{
			return _muted;
		}

		/// <summary>
		/// Processes an SDP media description and passes it on to the outputs.
		/// </summary>
		/// <returns>An error if processing failed, otherwise null.</returns>
		public virtual Error processSdpMediaDescriptionFromInput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
		{
			// This pipe's own hook runs first. Outputs are then visited in order, and the walk
			// stops before the next output once any error appears. The result is the first error,
			// or the last output's result.
			Error error = this.doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
			foreach (GardaRaInput input in this.getOutputs())
			{
				if (error != null)
				{
					return error;
				}
				error = input.processSdpMediaDescriptionFromInput(mediaDescription, isOffer, isLocalDescription);
			}
			return error;
		}

		protected internal virtual Error doProcessSdpMediaDescription(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
		{
			return null;
		}

		/// <summary>
		/// Processes an SDP media description and passes it on to the inputs.
		/// </summary>
		/// <returns>An error if processing failed, otherwise null.</returns>
		public virtual Error processSdpMediaDescriptionFromOutput(valmebex.mitavik.sdp.MediaDescription mediaDescription, bool isOffer, bool isLocalDescription)
		{
			Error error = this.doProcessSdpMediaDescription(mediaDescription, isOffer, isLocalDescription);
			foreach (GardaRaOutput input in this.getInputs())
			{
				if (error != null)
				{
					return error;
				}
				error = input.processSdpMediaDescriptionFromOutput(mediaDescription, isOffer, isLocalDescription);
			}
			return error;
		}

		private bool _muted;

		/// <summary>
		/// Sets whether or not frames should be muted.
		/// </summary>
		public virtual void setMuted(bool value)
		{
			bool muted = value;
			_muted = muted;
		}

		/// <summary>
		/// Sets the muted state on this element and passes it on to the inputs.
		/// </summary>
		public virtual void processSetMuteFromStream(bool mute)
		{
			// Mute travels upstream to every input.
			bool muted = mute;
			this.setMuted(muted);
			foreach (GardaRaOutput input in this.getInputs())
			{
				input.processSetMuteFromStream(muted);
			}
		}

		/// <summary>
		/// Gets whether any of the inputs reports a muted state.
		/// </summary>
		/// <returns>True if muted, false if not.</returns>
		public virtual bool processGetMuteFromStream()
		{
			// Only inputs are consulted; this pipe's own muted flag is not.
			foreach (GardaRaOutput input in this.getInputs())
			{
				if (input.processGetMuteFromStream())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Processes track statistics and passes them on to the outputs.
		/// </summary>
		public virtual void processStatsFromInput(MediaTrackStats stats)
		{
			// Stats travel downstream, with this pipe's hook running before its outputs.
			this.doProcessStatsFromInput(stats);
			foreach (GardaRaInput output in this.getOutputs())
			{
				output.processStatsFromInput(stats);
			}
		}

		protected internal virtual void doProcessStatsFromInput(MediaTrackStats stats)
		{
		}

		/// <summary>
		/// Processes track statistics and passes them on to the inputs.
		/// </summary>
		public virtual void processStatsFromOutput(MediaTrackStats stats)
		{
			this.doProcessStatsFromOutput(stats);
			foreach (GardaRaOutput input in this.getInputs())
			{
				input.processStatsFromOutput(stats);
			}
		}

		protected internal virtual void doProcessStatsFromOutput(MediaTrackStats stats)
		{
		}

		#endregion

		/// <summary>
		/// Releases all resources allocated to this element.
		/// </summary>
		/// <returns>True if successful, false if not.</returns>
		public virtual bool destroy()
		{
			MediaPipeState priorState;
			// Destroying while another destroy is in progress throws. A second destroy after
			// completion returns true.
			lock (__stateLock)
			{
				MediaPipeState stateBeforeDestroy = this.getState();
				if (stateBeforeDestroy == MediaPipeState.Destroying)
				{
					throw new Exception("A media pipe cannot be destroyed while it is being destroyed on a different thread.");
				}
				else if (stateBeforeDestroy == MediaPipeState.Destroyed)
				{
					return true;
				}
				priorState = this.getState();
				// The C# lock is reentrant, so setState's own lock on the same object does not
				// block here.
				this.setState(MediaPipeState.Destroying);
			}
			Log.debug(StringExtensions.format("Media pipe ({0}) is being destroyed.", this.getLabel()));
			// By now the state is Destroying, so any new call fails the guards in the process and
			// raise methods. Only work already inside those methods is waited out, polling every
			// 10 ms.
			while (__processingFrame || __processingControlFrames || __raisingFrame || __raisingControlFrames)
			{
				ManagedThread.sleep(10);
			}
			try
			{
				this.doDestroy();
				if (__diagnosticTimer != null)
				{
					__diagnosticTimer.destroy();
					__diagnosticTimer = null;
				}
				lock (__stateLock)
				{
					this.setState(MediaPipeState.Destroyed);
				}
				// The collections are destroyed only after the state reads Destroyed.
				__inputs.destroy();
				__outputs.destroy();
				return true;
			}
			catch (Exception)
			{
				// If doDestroy throws, the prior state is restored and false is returned. The
				// collections are then left intact.
				lock (__stateLock)
				{
					this.setState(priorState);
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a string that describes this object.
		/// </summary>
		/// <returns>A string object.</returns>
		public override string ToString()
		{
			return this.getLabel();
		}

		#endregion

		#region Callbacks

		private class ActionDispatcher0 : IAction0
		{
			private List _actions;

			public ActionDispatcher0(List actions)
			{
				_actions = actions;
			}

			public virtual void invoke()
			{
				// The loop iterates over a copy, so a callback may add or remove callbacks while
				// they are being invoked.
				foreach (IAction0 nextValue in new ArrayList(_actions))
				{
					nextValue.invoke();
				}
			}
		}

		private class ActionDispatcher1<T> : IAction1
		{
			private List _actions;

			public ActionDispatcher1(List actions)
			{
				_actions = actions;
			}

			public virtual void invoke(object p0)
			{
				foreach (IAction1 nextValue in new ArrayList(_actions))
				{
					nextValue.invoke(p0);
				}
			}
		}

		private class ActionDispatcher2<T1, T2> : IAction2
		{
			private List _actions;

			public ActionDispatcher2(List actions)
			{
				_actions = actions;
			}

			public virtual void invoke(object p0, object p1)
			{
				foreach (IAction2 nextValue in new ArrayList(_actions))
				{
					nextValue.invoke(p0, p1);
				}
			}
		}

		private class OutputDisabledChangedAction : IActionDelegate0, IAction0
		{
			private MediaPipe _pipe;

			public OutputDisabledChangedAction(MediaPipe pipe)
			{
				_pipe = pipe;
			}

			public virtual string getId()
			{
				// Every instance returns the same id. Removal finds the registered action by this
				// id rather than by reference.
				return "fm.mitavik.MediaPipe<GardaRaOutput,GardaRaOutputCollection,GardaRaInput,GardaRaInputCollection,MediaPipe,MediaFrame,MediaBuffer,MediaBufferCollection,MediaFormat>.outputDisabledChanged";
			}

			public virtual void invoke()
			{
				_pipe.outputDisabledChanged();
			}
		}

		private class ProcessBufferAction : IAction1
		{
			private MediaPipe _pipe;

			public ProcessBufferAction(MediaPipe pipe)
			{
				_pipe = pipe;
			}

			public virtual void invoke(object o)
			{
				MediaFrame f = (MediaFrame)o;
				// keep() is taken before resolving so the last buffer outlives the frame it came
				// from. The buffer handed to the promise carries that extra reference.
				_pipe.processBufferPromise(f, f.getLastBuffer().keep(), null);
			}
		}

		private class DispatchFrameAction : IAction1
		{
			private MediaPipe _pipe;

			public DispatchFrameAction(MediaPipe pipe)
			{
				_pipe = pipe;
			}

			public virtual void invoke(object o)
			{
				MediaFrame frame = (MediaFrame)o;
				try
				{
					_pipe.processFrameSync(frame);
				}
				finally
				{
					// Runs even when processing throws, balancing the keep() in processFrame.
					foreach (MediaBuffer buffer in frame.getBuffers())
					{
						buffer.free();
					}
				}
			}
		}

		#endregion

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual IOutput __nb274dcb1763029dfbf7e1a38()
		{
			return getInput();
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual IOutput[] __nead46afcf2207424a718964d()
		{
			return getInputs();
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual IInput __nee07185859e25bb90ec94c7f()
		{
			return getOutput();
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual IInput[] __n9eb9a8aa9991e2dd4872d08a()
		{
			return getOutputs();
		}

		IInput IOutput.getOutput()
		{
			return getOutput();
		}

		IInput[] IOutput.getOutputs()
		{
			return getOutputs();
		}

		IOutput IInput.getInput()
		{
			return getInput();
		}

		IOutput[] IInput.getInputs()
		{
			return getInputs();
		}
	}
}
