/*
 * Part of MediaStream that unregisters event handlers, sets stream fields and feedback policies,
 * sets up synchronization once, and forwards the IInput and IOutput members to their GardaRa-typed
 * overloads. Each handler removal finds the registered wrapper by id, takes it out of its list,
 * and resets the paired single-underscore field when the list becomes empty. The CCM FIR, NACK
 * PLI, NACK and REMB setters share __startedOriginalNegotiation: once it is set, moving a policy
 * off Disabled throws, while moving it back to Disabled is still accepted. setProcessFramePolicy
 * creates the dispatch queue lazily, and setRedFecPolicy always ends at Disabled.
 */
using java.util;


using IKVM.Attributes;


using System.ComponentModel;


using System.Runtime.CompilerServices;


using valmebex.mitavik;


namespace valmebex.mitavik
{
	public abstract partial class MediaStream : valmebex.mitavik.MediaStreamBase, valmebex.mitavik.GardaRaOutput, valmebex.mitavik.IOutput, valmebex.mitavik.IElement, valmebex.mitavik.GardaRaElement, valmebex.mitavik.GardaRaInput, valmebex.mitavik.IInput, valmebex.mitavik.ISynchronizableStream
	{
		/// <summary>
		/// Removes a handler from the master synchronize-context-ready list. If the argument is a
		/// delegate wrapper, the wrapper already in the list with the same getId() value replaces
		/// it before removal, so a different wrapper object with that id still removes the
		/// registered entry. If no entry has that id, removal is tried with the argument as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/SynchronizeContext;>;)V")]
		[LineNumberTable(new byte[] { 157, 60, 66, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnMasterSynchronizeContextReady(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				// The lookup runs only on the list being edited, so an id registered on another
				// event list is not matched here.
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onMasterSynchronizeContextReady, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onMasterSynchronizeContextReady.remove(value);
			// The paired field is reset only when the last handler is gone. A removal that leaves
			// handlers in the list does not touch that field.
			if (this.__onMasterSynchronizeContextReady.size() == 0)
			{
				this._onMasterSynchronizeContextReady = null;
			}
		}
		
		/// <summary>
		/// Uses the same id lookup, removal and reset-on-empty steps as
		/// removeOnMasterSynchronizeContextReady, applied to the process-control-frames list and
		/// its field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<[Lfm/mitavik/MediaControlFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 56, 130, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnProcessControlFrames(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onProcessControlFrames, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onProcessControlFrames.remove(value);
			if (this.__onProcessControlFrames.size() == 0)
			{
				this._onProcessControlFrames = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal as the other remove methods, for the processed-frame
		/// list. _onProcessedFrame is cleared only when __onProcessedFrame reaches size 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 51, 66, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnProcessedFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onProcessedFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onProcessedFrame.remove(value);
			if (this.__onProcessedFrame.size() == 0)
			{
				this._onProcessedFrame = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal, for the process-frame list. A wrapper with an unknown
		/// id falls through to a plain remove of the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 47, 130, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnProcessFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onProcessFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onProcessFrame.remove(value);
			if (this.__onProcessFrame.size() == 0)
			{
				this._onProcessFrame = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal and reset-on-empty steps, for the raise-control-frames
		/// list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<[Lfm/mitavik/MediaControlFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 42, 66, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnRaiseControlFrames(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onRaiseControlFrames, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onRaiseControlFrames.remove(value);
			if (this.__onRaiseControlFrames.size() == 0)
			{
				this._onRaiseControlFrames = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal, for the raised-frame list. _onRaisedFrame is cleared
		/// only after the last handler is removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 38, 130, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnRaisedFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onRaisedFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onRaisedFrame.remove(value);
			if (this.__onRaisedFrame.size() == 0)
			{
				this._onRaisedFrame = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal, for the raise-frame list and its _onRaiseFrame field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 33, 66, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnRaiseFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onRaiseFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onRaiseFrame.remove(value);
			if (this.__onRaiseFrame.size() == 0)
			{
				this._onRaiseFrame = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal, for the receive-frame list and its _onReceiveFrame
		/// field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 29, 130, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnReceiveFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onReceiveFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onReceiveFrame.remove(value);
			if (this.__onReceiveFrame.size() == 0)
			{
				this._onReceiveFrame = null;
			}
		}
		
		/// <summary>
		/// Uses the same id-matched removal, for the send-frame list. Removing its only handler
		/// leaves _onSendFrame null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Lfm/mitavik/IAction1<TTFrame;>;)V")]
		[LineNumberTable(new byte[] { 157, 24, 66, 105, 120, 100, 164, 110, 110, 136 })]
		public virtual void  removeOnSendFrame(valmebex.mitavik.IAction1 value)
		{
			if (value is valmebex.mitavik.IActionDelegate1)
			{
				valmebex.mitavik.IAction1 action = Global.findIActionDelegate1WithId(this.__onSendFrame, ((valmebex.mitavik.IActionDelegate1) value).getId());
				if (action != null)
				{
					value = action;
				}
			}
			this.__onSendFrame.remove(value);
			if (this.__onSendFrame.size() == 0)
			{
				this._onSendFrame = null;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 157, 13, 130, 111 })]
		public virtual void  removeOutputs()
		{
			// Passes whatever getOutputs currently returns to the array overload, so every output
			// listed at call time is removed in one call.
			this.removeOutputs(this.getOutputs());
		}
		
		[LineNumberTable(new byte[] { 157, 11, 130, 104 })]
		internal virtual void  setAbsoluteSenderTimePolicy(valmebex.mitavik.MediaHeaderExtensionPolicy value)
		{
			// Stored directly, with none of the negotiation check that the feedback policy setters
			// apply.
			this._absoluteSenderTimePolicy = value;
		}
		
		/// <summary>
		/// Only two transitions change state: Disabled to Negotiated, and Negotiated to Disabled.
		/// Every other pairing is ignored without error, including setting the current value again.
		/// For example, calling with Disabled while the policy is already Disabled changes nothing
		/// and does not call setCcmFirEnabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 157, 4, 98, 127, 1, 105, 150, 142, 127, 1, 108, 170 })]
		public virtual void  setCcmFirPolicy(valmebex.mitavik.CcmFirPolicy value)
		{
			if (Global.equals(this.__ccmFirPolicy, valmebex.mitavik.CcmFirPolicy.Disabled) && Global.equals(value, valmebex.mitavik.CcmFirPolicy.Negotiated))
			{
				// Moving from Disabled to Negotiated is refused once the original negotiation has
				// started, and the policy stays Disabled.
				if (this.__startedOriginalNegotiation)
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("Cannot set CCM FIR policy to Negotiated after the original session description negotiation has commenced."));
				}
				// This records the policy only. CCM FIR itself is not enabled here; only the
				// reverse transition changes the enabled state.
				this.__ccmFirPolicy = valmebex.mitavik.CcmFirPolicy.Negotiated;
			}
			else
			{
				if (Global.equals(this.__ccmFirPolicy, valmebex.mitavik.CcmFirPolicy.Negotiated) && Global.equals(value, valmebex.mitavik.CcmFirPolicy.Disabled))
				{
					this.__ccmFirPolicy = valmebex.mitavik.CcmFirPolicy.Disabled;
					// Moving back to Disabled also turns CCM FIR off, so the feature does not stay
					// enabled under Disabled.
					this.setCcmFirEnabled(false);
				}
			}
		}
		
		[LineNumberTable(new byte[] { 156, 255, 65, 67, 104 })]
		public virtual void  setDisableAutomaticReports(bool value)
		{
			// Stored as given. This setter has no negotiation or policy check.
			this._disableAutomaticReports = value;
		}
		
		[LineNumberTable(new byte[] { 156, 241, 162, 104 })]
		protected internal virtual void  setLocalMedia(valmebex.mitavik.LocalMedia value)
		{
			// Assigns the field as given. The local-media and track setters are protected
			// internal, so only code inside the class hierarchy or the assembly can change them.
			this._localMedia = value;
		}
		
		[LineNumberTable(new byte[] { 156, 238, 66, 104 })]
		[Signature("(TTTrack;)V")]
		protected internal virtual void  setLocalTrack(valmebex.mitavik.MediaTrack value)
		{
			this._localTrack = value;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 235, 97, 67, 106 })]
		public override void  setMuted(bool value)
		{
			// Muting is not stored here. The value is handed to processSetMuteFromStream, which
			// decides what changes.
			this.processSetMuteFromStream(value);
		}
		
		[LineNumberTable(new byte[] { 156, 234, 98, 104 })]
		private void  setNackConfig(valmebex.mitavik.NackConfig value)
		{
			// Private, so the NACK config can be replaced only from inside this class.
			this.__nackConfig = value;
		}
		
		/// <summary>
		/// Same transition rules as setCcmFirPolicy, with Disabled and Negotiated. Returning to
		/// Disabled turns NACK PLI off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 230, 130, 127, 1, 105, 150, 142, 127, 1, 108, 170 })]
		public virtual void  setNackPliPolicy(valmebex.mitavik.NackPliPolicy value)
		{
			if (Global.equals(this.__nackPliPolicy, valmebex.mitavik.NackPliPolicy.Disabled) && Global.equals(value, valmebex.mitavik.NackPliPolicy.Negotiated))
			{
				if (this.__startedOriginalNegotiation)
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("Cannot set NACK PLI policy to Negotiated after the original session description negotiation has commenced."));
				}
				// As with CCM FIR, reaching Negotiated stores the policy and does not enable NACK
				// PLI.
				this.__nackPliPolicy = valmebex.mitavik.NackPliPolicy.Negotiated;
			}
			else
			{
				if (Global.equals(this.__nackPliPolicy, valmebex.mitavik.NackPliPolicy.Negotiated) && Global.equals(value, valmebex.mitavik.NackPliPolicy.Disabled))
				{
					this.__nackPliPolicy = valmebex.mitavik.NackPliPolicy.Disabled;
					this.setNackPliEnabled(false);
				}
			}
		}
		
		/// <summary>
		/// Same transition rules as setCcmFirPolicy, with Disabled and Negotiated. Returning to
		/// Disabled turns NACK off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 225, 98, 127, 1, 105, 150, 142, 127, 1, 108, 170 })]
		public virtual void  setNackPolicy(valmebex.mitavik.NackPolicy value)
		{
			if (Global.equals(this.__nackPolicy, valmebex.mitavik.NackPolicy.Disabled) && Global.equals(value, valmebex.mitavik.NackPolicy.Negotiated))
			{
				if (this.__startedOriginalNegotiation)
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("Cannot set NACK policy to Negotiated after the original session description negotiation has commenced."));
				}
				// Stores Negotiated without calling setNackEnabled. NACK is switched only when the
				// policy returns to Disabled.
				this.__nackPolicy = valmebex.mitavik.NackPolicy.Negotiated;
			}
			else
			{
				if (Global.equals(this.__nackPolicy, valmebex.mitavik.NackPolicy.Negotiated) && Global.equals(value, valmebex.mitavik.NackPolicy.Disabled))
				{
					this.__nackPolicy = valmebex.mitavik.NackPolicy.Disabled;
					this.setNackEnabled(false);
				}
			}
		}
		
		/// <summary>
		/// The dispatch queue is created only the first time Asynchronous is chosen. It is kept
		/// when the policy later changes, and it is reused if Asynchronous is chosen again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 213, 162, 99, 118, 100, 232, 78, 141, 104 })]
		public virtual void  setProcessFramePolicy(valmebex.mitavik.ProcessFramePolicy value)
		{
			valmebex.mitavik.IAction1 state = null;
			// The queue is built only when both conditions hold. Choosing Asynchronous twice
			// builds one queue, and choosing any other value never builds one.
			if (Global.equals(value, valmebex.mitavik.ProcessFramePolicy.Asynchronous) && this.__dispatchQueue == null)
			{
				// The SyncFrameProcessor holds this stream and becomes the action the dispatch
				// queue runs. The local variable exists only to pass it to the queue constructor.
				state = new SyncFrameProcessor(this);
				this.__dispatchQueue = new valmebex.mitavik.DispatchQueue(state);
			}
			// The policy is assigned after the queue is created. Once __processPolicy reads
			// Asynchronous, __dispatchQueue is therefore already non-null.
			this.__processPolicy = value;
		}
		
		[LineNumberTable(new byte[] { 156, 207, 130, 104 })]
		private void  setRedFecConfig(valmebex.mitavik.RedFecConfig value)
		{
			// Private store with no validation.
			this.__redFecConfig = value;
		}
		
		/// <summary>
		/// The argument only decides whether an error is logged. Any value ends with the policy set
		/// to Disabled and RED FEC turned off.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 203, 130, 110, 144, 108, 106 })]
		public virtual void  setRedFecPolicy(valmebex.mitavik.RedFecPolicy value)
		{
			if (Global.equals(value, valmebex.mitavik.RedFecPolicy.Negotiated))
			{
				__log.error("Red FEC Negotiated policy is currently not supported. Defaulting to Red FEC Disabled.");
			}
			// The incoming value is never stored. Even a Negotiated request ends with Disabled and
			// RED FEC turned off.
			this.__redFecPolicy = valmebex.mitavik.RedFecPolicy.Disabled;
			this.setRedFecEnabled(false);
		}
		
		/// <summary>
		/// Leaving Disabled for any other value is refused once the original negotiation has
		/// started. Every other change is stored as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 201, 130, 127, 9, 150, 104 })]
		internal virtual void  setRembPolicy(valmebex.mitavik.RembPolicy value)
		{
			// Unlike the CCM FIR and NACK setters, any target other than Disabled triggers the
			// check. Going from a non-Disabled value back to Disabled is stored without calling
			// any enable setter.
			if (Global.equals(this.__rembPolicy, valmebex.mitavik.RembPolicy.Disabled) && !Global.equals(value, valmebex.mitavik.RembPolicy.Disabled))
			{
				if (this.__startedOriginalNegotiation)
				{
					throw new java.lang.RuntimeException(new java.lang.Exception("Cannot set Remb policy to Negotiated after the original session description negotiation has commenced."));
				}
			}
			this.__rembPolicy = value;
		}
		
		[LineNumberTable(new byte[] { 156, 196, 130, 104 })]
		protected internal virtual void  setRemoteMedia(valmebex.mitavik.RemoteMedia value)
		{
			// Stored directly. This method does not check whether remote media is already set.
			this._remoteMedia = value;
		}
		
		[LineNumberTable(new byte[] { 156, 194, 162, 104 })]
		[Signature("(TTTrack;)V")]
		protected internal virtual void  setRemoteTrack(valmebex.mitavik.MediaTrack value)
		{
			// Same direct assignment as setLocalTrack, for the remote side.
			this._remoteTrack = value;
		}
		
		/// <summary>
		/// Can be called only once per stream. A second call throws whatever master is, and no code
		/// here resets __synchronizationInitialized. Every successful call turns __synchronize on,
		/// and master records whether this stream takes the master role.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 156, 173, 129, 67, 105, 150, 104, 104, 104 })]
		public virtual void  synchronize(bool master)
		{
			if (this.__synchronizationInitialized)
			{
				throw new java.lang.RuntimeException(new java.lang.Exception("Synchronization has already been initialized."));
			}
			this.__synchronizationInitialized = true;
			this.__synchronize = true;
			this.__synchronizeMaster = master;
		}
		
		/// <summary>
		/// This overload only casts to GardaRaInput[]. The cast throws InvalidCastException unless
		/// the array's runtime type is compatible with GardaRaInput[].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  removeOutputs(valmebex.mitavik.IInput[] iiarr)
		{
			this.removeOutputs((valmebex.mitavik.GardaRaInput[]) iiarr);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if the input is not an GardaRaInput. A null input
		/// passes through as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual bool  removeOutput(valmebex.mitavik.IInput ii)
		{
			return this.removeOutput((valmebex.mitavik.GardaRaInput) ii);
		}


		/// <summary>
		/// An explicit IOutput implementation that returns the reference from the class's own
		/// getOutputs. Callers through IOutput get the same array object, not a copy made here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		valmebex.mitavik.IInput[] valmebex.mitavik.IOutput.getOutputs()
		{
			return this.getOutputs();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		valmebex.mitavik.IInput valmebex.mitavik.IOutput.getOutput()
		{
			// An explicit IOutput implementation that forwards to the class's getOutput and
			// returns its result unchanged.
			return this.getOutput();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  addOutputs(valmebex.mitavik.IInput[] iiarr)
		{
			// The array cast checks the array's runtime element type, not its contents. A
			// GardaRaInput[] passed as IInput[] is accepted, but an array created as new IInput[2]
			// throws even if both elements are GardaRaInput.
			this.addOutputs((valmebex.mitavik.GardaRaInput[]) iiarr);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  addOutput(valmebex.mitavik.IInput ii)
		{
			// The cast throws InvalidCastException for an IInput that is not a GardaRaInput. A
			// null argument reaches the typed addOutput as null.
			this.addOutput((valmebex.mitavik.GardaRaInput) ii);
		}


		/// <summary>
		/// The cast throws InvalidCastException unless the array's runtime type is compatible with
		/// GardaRaOutput[].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  removeInputs(valmebex.mitavik.IOutput[] ioarr)
		{
			this.removeInputs((valmebex.mitavik.GardaRaOutput[]) ioarr);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if the output is not an GardaRaOutput. A null output
		/// passes through as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual bool  removeInput(valmebex.mitavik.IOutput io)
		{
			return this.removeInput((valmebex.mitavik.GardaRaOutput) io);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		valmebex.mitavik.IOutput[] valmebex.mitavik.IInput.getInputs()
		{
			// An explicit IInput implementation that exposes the class's getInputs result through
			// the IOutput[] view without copying it.
			return this.getInputs();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		valmebex.mitavik.IOutput valmebex.mitavik.IInput.getInput()
		{
			// An explicit IInput implementation that forwards to getInput and returns its result
			// unchanged.
			return this.getInput();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  addInputs(valmebex.mitavik.IOutput[] ioarr)
		{
			// Follows the same array cast rule as addOutputs. An array created as IOutput[] fails
			// even if every element is a GardaRaOutput.
			this.addInputs((valmebex.mitavik.GardaRaOutput[]) ioarr);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(8)]
		public virtual void  addInput(valmebex.mitavik.IOutput io)
		{
			// The cast throws InvalidCastException for an IOutput that is not a GardaRaOutput. A
			// null argument passes through to the typed addInput.
			this.addInput((valmebex.mitavik.GardaRaOutput) io);
		}
	}
}
