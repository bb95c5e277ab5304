using System;

namespace valmebex {
namespace mitavik {
public abstract partial class ConnectionBase : valmebex.mitavik.Dynamic, valmebex.mitavik.IConnection {
private string __id;
/// <summary>
/// Each event keeps two fields: the double-underscore list of registered actions, and the
/// single-underscore dispatcher, which is null whenever no action is registered. The raise methods
/// check only the dispatcher.
/// </summary>
private java.util.List __onExternalIdChange;
private java.util.List __onGatheringStateChange;
private java.util.List __onIceConnectionStateChange;
private java.util.List __onLocalCandidate;
private java.util.List __onLocalDescription;
private java.util.List __onRemoteCandidate;
private java.util.List __onRemoteDescription;
private java.util.List __onSignallingStateChange;
private java.util.List __onStateChange;
private string __externalId;
private valmebex.mitavik.SessionDescriptionStreamMatcher __streamMatcher;
private valmebex.mitavik.IceServerCollection __iceServers;
private valmebex.mitavik.ConnectionStateMachine __stateMachine;
private valmebex.mitavik.SignallingState __signallingState;
private valmebex.mitavik.TrickleIcePolicy __trickleIcePolicy;
private bool __useTrickleIce;

	private int _timeout;
	private string _tieBreaker;
	private int _deadStreamTimeout;
	private valmebex.mitavik.IceGatherPolicy _iceGatherPolicy;
	private bool _legacyTimeout;
	/// <summary>
	/// Remote candidate promises received before Connecting; emptied by raiseCachedCandidates.
	/// </summary>
	private java.util.ArrayList _earlyRemoteCandidatePromises;
	/// <summary>
	/// Guards the connection state, the descriptions and the cached candidates. It is supplied by
	/// the creator, so other objects may lock on the same instance.
	/// </summary>
	protected internal object _connectionLock;

	private valmebex.mitavik.Error _error;
	private valmebex.mitavik.IAction2 _onLocalDescription;
	private valmebex.mitavik.IAction2 _onRemoteDescription;
	private valmebex.mitavik.IAction2 _onRemoteCandidate;
	private valmebex.mitavik.IAction2 _onLocalCandidate;
	private valmebex.mitavik.IAction1 _onIceConnectionStateChange;
	private valmebex.mitavik.IAction1 _onGatheringStateChange;
	private valmebex.mitavik.IAction1 _onStateChange;
	private valmebex.mitavik.IAction1 _onSignallingStateChange;
	private valmebex.mitavik.IAction2 _onExternalIdChange;
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when the connection's external ID changes.</param>
	public virtual void addOnExternalIdChange(valmebex.mitavik.IAction2 value) {
		// Null actions are ignored. The dispatcher is created on the first add and kept while the
		// list is non-empty. Adding the same action twice makes it run twice.
		if (value!=null) {
			if (_onExternalIdChange==null) {
				_onExternalIdChange = new valmebex.mitavik.ConnectionBase.ExternalIdChangeMulticast(this);
			}
			__onExternalIdChange.add(value);
		}
	}
		/// <summary>
		/// This single dispatcher is stored in _onExternalIdChange and fans out to every action in
		/// __onExternalIdChange. It walks a copy of the list, so an action may add or remove
		/// handlers during a call without disturbing the current pass. An exception from one action
		/// skips the rest; the raise site logs it.
		/// </summary>
		internal class ExternalIdChangeMulticast:java.lang.Object, valmebex.mitavik.IAction2 {
			public ExternalIdChangeMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(string p0, string p1) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onExternalIdChange).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction2)iterator.next()).invoke(p0,p1);
				}
			}
			/// <summary>
			/// The object overload casts its arguments, so a wrong argument type throws
			/// InvalidCastException.
			/// </summary>
			public virtual void invoke(object p0, object p1) {
				invoke((string)p0,(string)p1);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when the connection's gathering state changes.</param>
	public virtual void addOnGatheringStateChange(valmebex.mitavik.IAction1 value) {
		if (value!=null) {
			if (_onGatheringStateChange==null) {
				_onGatheringStateChange = new valmebex.mitavik.ConnectionBase.GatheringStateChangeMulticast(this);
			}
			__onGatheringStateChange.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onGatheringStateChange.
		/// </summary>
		internal class GatheringStateChangeMulticast:java.lang.Object, valmebex.mitavik.IAction1 {
			public GatheringStateChangeMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onGatheringStateChange).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction1)iterator.next()).invoke(p0);
				}
			}
			public virtual void invoke(object p0) {
				invoke((valmebex.mitavik.ConnectionBase)p0);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when the connection's ICE connection state changes.</param>
	public virtual void addOnIceConnectionStateChange(valmebex.mitavik.IAction1 value) {
		if (value!=null) {
			if (_onIceConnectionStateChange==null) {
				_onIceConnectionStateChange = new valmebex.mitavik.ConnectionBase.IceConnectionStateChangeMulticast(this);
			}
			__onIceConnectionStateChange.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onIceConnectionStateChange.
		/// </summary>
		internal class IceConnectionStateChangeMulticast:java.lang.Object, valmebex.mitavik.IAction1 {
			public IceConnectionStateChangeMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onIceConnectionStateChange).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction1)iterator.next()).invoke(p0);
				}
			}
			public virtual void invoke(object p0) {
				invoke((valmebex.mitavik.ConnectionBase)p0);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when a local candidate is generated for this connection.</param>
	public virtual void addOnLocalCandidate(valmebex.mitavik.IAction2 value) {
		if (value!=null) {
			if (_onLocalCandidate==null) {
				_onLocalCandidate = new valmebex.mitavik.ConnectionBase.LocalCandidateMulticast(this);
			}
			__onLocalCandidate.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onLocalCandidate.
		/// </summary>
		internal class LocalCandidateMulticast:java.lang.Object, valmebex.mitavik.IAction2 {
			public LocalCandidateMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0, valmebex.mitavik.Candidate p1) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onLocalCandidate).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction2)iterator.next()).invoke(p0,p1);
				}
			}
			public virtual void invoke(object p0, object p1) {
				invoke((valmebex.mitavik.ConnectionBase)p0,(valmebex.mitavik.Candidate)p1);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when a local description is generated for this connection.</param>
	public virtual void addOnLocalDescription(valmebex.mitavik.IAction2 value) {
		if (value!=null) {
			if (_onLocalDescription==null) {
				_onLocalDescription = new valmebex.mitavik.ConnectionBase.LocalDescriptionMulticast(this);
			}
			__onLocalDescription.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onLocalDescription.
		/// </summary>
		internal class LocalDescriptionMulticast:java.lang.Object, valmebex.mitavik.IAction2 {
			public LocalDescriptionMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0, valmebex.mitavik.SessionDescription p1) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onLocalDescription).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction2)iterator.next()).invoke(p0,p1);
				}
			}
			public virtual void invoke(object p0, object p1) {
				invoke((valmebex.mitavik.ConnectionBase)p0,(valmebex.mitavik.SessionDescription)p1);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when a remote candidate is received for this connection.</param>
	public virtual void addOnRemoteCandidate(valmebex.mitavik.IAction2 value) {
		if (value!=null) {
			if (_onRemoteCandidate==null) {
				_onRemoteCandidate = new valmebex.mitavik.ConnectionBase.RemoteCandidateMulticast(this);
			}
			__onRemoteCandidate.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onRemoteCandidate.
		/// </summary>
		internal class RemoteCandidateMulticast:java.lang.Object, valmebex.mitavik.IAction2 {
			public RemoteCandidateMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0, valmebex.mitavik.Candidate p1) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onRemoteCandidate).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction2)iterator.next()).invoke(p0,p1);
				}
			}
			public virtual void invoke(object p0, object p1) {
				invoke((valmebex.mitavik.ConnectionBase)p0,(valmebex.mitavik.Candidate)p1);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when a remote description is received for this connection.</param>
	public virtual void addOnRemoteDescription(valmebex.mitavik.IAction2 value) {
		if (value!=null) {
			if (_onRemoteDescription==null) {
				_onRemoteDescription = new valmebex.mitavik.ConnectionBase.RemoteDescriptionMulticast(this);
			}
			__onRemoteDescription.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onRemoteDescription.
		/// </summary>
		internal class RemoteDescriptionMulticast:java.lang.Object, valmebex.mitavik.IAction2 {
			public RemoteDescriptionMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0, valmebex.mitavik.SessionDescription p1) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onRemoteDescription).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction2)iterator.next()).invoke(p0,p1);
				}
			}
			public virtual void invoke(object p0, object p1) {
				invoke((valmebex.mitavik.ConnectionBase)p0,(valmebex.mitavik.SessionDescription)p1);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when the connection's signalling state changes.</param>
	public virtual void addOnSignallingStateChange(valmebex.mitavik.IAction1 value) {
		if (value!=null) {
			if (_onSignallingStateChange==null) {
				_onSignallingStateChange = new valmebex.mitavik.ConnectionBase.SignallingStateChangeMulticast(this);
			}
			__onSignallingStateChange.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onSignallingStateChange.
		/// </summary>
		internal class SignallingStateChangeMulticast:java.lang.Object, valmebex.mitavik.IAction1 {
			public SignallingStateChangeMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onSignallingStateChange).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction1)iterator.next()).invoke(p0);
				}
			}
			public virtual void invoke(object p0) {
				invoke((valmebex.mitavik.ConnectionBase)p0);
			}
		}
	
	/// <summary>
	/// Adds the specified action to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">Callback to raise when the connection's state changes.</param>
	public virtual void addOnStateChange(valmebex.mitavik.IAction1 value) {
		if (value!=null) {
			if (_onStateChange==null) {
				_onStateChange = new valmebex.mitavik.ConnectionBase.StateChangeMulticast(this);
			}
			__onStateChange.add(value);
		}
	}
		/// <summary>
		/// Same fan-out over a copy of __onStateChange.
		/// </summary>
		internal class StateChangeMulticast:java.lang.Object, valmebex.mitavik.IAction1 {
			public StateChangeMulticast(valmebex.mitavik.ConnectionBase parent) {
				this.parent = parent;
			}
			valmebex.mitavik.ConnectionBase parent;
			public virtual void invoke(valmebex.mitavik.ConnectionBase p0) {
				java.util.Iterator iterator = new java.util.ArrayList(parent.__onStateChange).iterator();
				while (iterator.hasNext()) {
					((valmebex.mitavik.IAction1)iterator.next()).invoke(p0);
				}
			}
			public virtual void invoke(object p0) {
				invoke((valmebex.mitavik.ConnectionBase)p0);
			}
		}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnExternalIdChange(valmebex.mitavik.IAction2 value) {
		// An action delegate is matched by its id, so a new wrapper around the same handler still
		// removes the registered instance. List.remove drops only the first match. When the list
		// becomes empty, the dispatcher is cleared so that the raise methods skip the call.
		if (value is valmebex.mitavik.IActionDelegate2) {
			valmebex.mitavik.IAction2 existing = valmebex.mitavik.Global.findIActionDelegate2WithId(__onExternalIdChange,((valmebex.mitavik.IActionDelegate2)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onExternalIdChange.remove(value);
		if (__onExternalIdChange.size() == 0) {
			_onExternalIdChange = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnGatheringStateChange(valmebex.mitavik.IAction1 value) {
		if (value is valmebex.mitavik.IActionDelegate1) {
			valmebex.mitavik.IAction1 existing = valmebex.mitavik.Global.findIActionDelegate1WithId(__onGatheringStateChange,((valmebex.mitavik.IActionDelegate1)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onGatheringStateChange.remove(value);
		if (__onGatheringStateChange.size() == 0) {
			_onGatheringStateChange = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnIceConnectionStateChange(valmebex.mitavik.IAction1 value) {
		if (value is valmebex.mitavik.IActionDelegate1) {
			valmebex.mitavik.IAction1 existing = valmebex.mitavik.Global.findIActionDelegate1WithId(__onIceConnectionStateChange,((valmebex.mitavik.IActionDelegate1)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onIceConnectionStateChange.remove(value);
		if (__onIceConnectionStateChange.size() == 0) {
			_onIceConnectionStateChange = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnLocalCandidate(valmebex.mitavik.IAction2 value) {
		if (value is valmebex.mitavik.IActionDelegate2) {
			valmebex.mitavik.IAction2 existing = valmebex.mitavik.Global.findIActionDelegate2WithId(__onLocalCandidate,((valmebex.mitavik.IActionDelegate2)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onLocalCandidate.remove(value);
		if (__onLocalCandidate.size() == 0) {
			_onLocalCandidate = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnLocalDescription(valmebex.mitavik.IAction2 value) {
		if (value is valmebex.mitavik.IActionDelegate2) {
			valmebex.mitavik.IAction2 existing = valmebex.mitavik.Global.findIActionDelegate2WithId(__onLocalDescription,((valmebex.mitavik.IActionDelegate2)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onLocalDescription.remove(value);
		if (__onLocalDescription.size() == 0) {
			_onLocalDescription = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnRemoteCandidate(valmebex.mitavik.IAction2 value) {
		if (value is valmebex.mitavik.IActionDelegate2) {
			valmebex.mitavik.IAction2 existing = valmebex.mitavik.Global.findIActionDelegate2WithId(__onRemoteCandidate,((valmebex.mitavik.IActionDelegate2)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onRemoteCandidate.remove(value);
		if (__onRemoteCandidate.size() == 0) {
			_onRemoteCandidate = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnRemoteDescription(valmebex.mitavik.IAction2 value) {
		if (value is valmebex.mitavik.IActionDelegate2) {
			valmebex.mitavik.IAction2 existing = valmebex.mitavik.Global.findIActionDelegate2WithId(__onRemoteDescription,((valmebex.mitavik.IActionDelegate2)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onRemoteDescription.remove(value);
		if (__onRemoteDescription.size() == 0) {
			_onRemoteDescription = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnSignallingStateChange(valmebex.mitavik.IAction1 value) {
		if (value is valmebex.mitavik.IActionDelegate1) {
			valmebex.mitavik.IAction1 existing = valmebex.mitavik.Global.findIActionDelegate1WithId(__onSignallingStateChange,((valmebex.mitavik.IActionDelegate1)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onSignallingStateChange.remove(value);
		if (__onSignallingStateChange.size() == 0) {
			_onSignallingStateChange = null;
		}
	}

	/// <summary>
	/// Removes the specified action from this <c>ConnectionBase</c> instance.
	/// </summary>
	public virtual void removeOnStateChange(valmebex.mitavik.IAction1 value) {
		if (value is valmebex.mitavik.IActionDelegate1) {
			valmebex.mitavik.IAction1 existing = valmebex.mitavik.Global.findIActionDelegate1WithId(__onStateChange,((valmebex.mitavik.IActionDelegate1)value).getId());
			if (existing != null) {
				value = existing;
			}
		}
		__onStateChange.remove(value);
		if (__onStateChange.size() == 0) {
			_onStateChange = null;
		}
	}

	/// <summary>
	/// Explicit IConnection members forward to the typed getters.
	/// </summary>
	object valmebex.mitavik.IConnection.getAudioStream() {return getAudioStream();}
	object valmebex.mitavik.IConnection.getVideoStream() {return getVideoStream();}
	object[] valmebex.mitavik.IConnection.getAudioStreams() {return getAudioStreams();}
	object valmebex.mitavik.IConnection.getDataStream() {return getDataStream();}
	object[] valmebex.mitavik.IConnection.getDataStreams() {return getDataStreams();}
	object[] valmebex.mitavik.IConnection.getVideoStreams() {return getVideoStreams();}
	object[] valmebex.mitavik.IConnection.getStreams() {return getStreams();}

	/// <summary>
	/// Constructs a new connection base object.
	/// </summary>
	public ConnectionBase(object sharedLock) {
		// The id is a new GUID string with its hyphens removed.
		__id = valmebex.mitavik.Guid.newGuid().toString().Replace("-","");
		__iceServers = new valmebex.mitavik.IceServerCollection();
		__useTrickleIce = true;
		__trickleIcePolicy = valmebex.mitavik.TrickleIcePolicy.FullTrickle;
		_earlyRemoteCandidatePromises = new java.util.ArrayList();
		__signallingState = valmebex.mitavik.SignallingState.New;
		__onExternalIdChange = new java.util.ArrayList();
		__onGatheringStateChange = new java.util.ArrayList();
		__onIceConnectionStateChange = new java.util.ArrayList();
		__onLocalCandidate = new java.util.ArrayList();
		__onLocalDescription = new java.util.ArrayList();
		__onRemoteCandidate = new java.util.ArrayList();
		__onRemoteDescription = new java.util.ArrayList();
		__onSignallingStateChange = new java.util.ArrayList();
		__onStateChange = new java.util.ArrayList();
		_onExternalIdChange = null;
		_onGatheringStateChange = null;
		_onIceConnectionStateChange = null;
		_onLocalCandidate = null;
		_onLocalDescription = null;
		_onRemoteCandidate = null;
		_onRemoteDescription = null;
		_onSignallingStateChange = null;
		_onStateChange = null;
		_connectionLock = sharedLock;
		// These setters are virtual and run before __stateMachine is assigned at the end of the
		// constructor, so an override must not call getState or anything that depends on it.
		setLegacyTimeout(true);
		setTieBreaker(valmebex.mitavik.Utility.generateTieBreaker());
		setTimeout(30000);
		setDeadStreamTimeout(15000);
		setIceGatherPolicy(valmebex.mitavik.IceGatherPolicy.All);
		// This also sets the trickle flag to true, matching the value assigned above.
		setTrickleIcePolicy(valmebex.mitavik.TrickleIcePolicy.FullTrickle);
		__stateMachine = new valmebex.mitavik.ConnectionStateMachine();
	}
	
	/// <summary>
	/// Create an SDP answer message that is responsive to the remote description. Additional local
	/// descriptions will be included for each local stream added to the connection. The local
	/// description must still be sent to the remote party.
	/// </summary>
	public virtual valmebex.mitavik.Future createAnswer() {
		// A synchronous exception from doCreateAnswer becomes a rejected future, so callers only
		// need to watch the returned future.
		valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
		try {
			doCreateAnswer(promise);
		} catch (java.lang.Exception ex) {
			promise.reject(ex);
		}
		return promise;
	}
	
	/// <summary>
	/// Create an SDP offer message that describes the active local streams. The local description
	/// must still be sent to the remote party or the answering connection cannot act upon it.
	/// </summary>
	public virtual valmebex.mitavik.Future createOffer() {
		// A synchronous exception from doCreateOffer becomes a rejected future, as in
		// createAnswer.
		valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
		try {
			doCreateOffer(promise);
		} catch (java.lang.Exception ex) {
			promise.reject(ex);
		}
		return promise;
	}
	
	/// <summary>
	/// Gets the dead stream timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The dead stream timeout for this <c>ConnectionBase</c> instance.</return>
	public virtual int getDeadStreamTimeout() {
		return _deadStreamTimeout;
	}
	
	/// <summary>
	/// Gets the error for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The error for this <c>ConnectionBase</c> instance.</return>
	public virtual valmebex.mitavik.Error getError() {
		return _error;
	}

	/// <summary>
	/// Indicates whether this connection type supports audio streams.
	/// </summary>
	public virtual bool getHasAudio() {
		// True only when at least one audio stream exists.
		return getAudioStream()!=null;
	}
	
	/// <summary>
	/// Indicates whether this connection type supports data streams.
	/// </summary>
	public virtual bool getHasData() {
		return getDataStream()!=null;
	}
	
	/// <summary>
	/// Indicates whether this connection type supports video streams.
	/// </summary>
	public virtual bool getHasVideo() {
		return getVideoStream()!=null;
	}
	
	/// <summary>
	/// Gets the ICE gather policy for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The ICE gather policy for this <c>ConnectionBase</c> instance.</return>
	public virtual valmebex.mitavik.IceGatherPolicy getIceGatherPolicy() {
		return _iceGatherPolicy;
	}
	
	public virtual valmebex.mitavik.IceServer getIceServer() {
		return (valmebex.mitavik.IceServer)__iceServers.getValue();
	}
	
	public virtual valmebex.mitavik.IceServer[] getIceServers() {
		return (valmebex.mitavik.IceServer[])__iceServers.getValues();
	}
	
	/// <summary>
	/// Gets the id for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The id for this <c>ConnectionBase</c> instance.</return>
	public virtual string getId() {
		return __id;
	}

	/// <summary>
	/// Gets the legacy timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The legacy timeout for this <c>ConnectionBase</c> instance.</return>
	public virtual bool getLegacyTimeout() {
		return _legacyTimeout;
	}
	
		/// <summary>
		/// Gets the current signalling state.
		/// </summary>
		public virtual valmebex.mitavik.SignallingState getSignallingState() {
			lock (_connectionLock) {
		return __signallingState;
	}
		}
	
	/// <summary>
	/// Returns the first stream, or null when the array is null or empty. The typed getters below
	/// follow the same rule.
	/// </summary>
	public virtual valmebex.mitavik.StreamBase getStream() {
		valmebex.mitavik.StreamBase[] streams = getStreams();
		if (streams == null || ((object[])streams).Length == 0) {
			return null;
		}
		return streams[0];
	}

	public virtual valmebex.mitavik.IAudioStream getAudioStream() {
		valmebex.mitavik.IAudioStream[] audioStreams = getAudioStreams();
		if (audioStreams == null || ((object[])audioStreams).Length == 0) {
			return null;
		}
		return audioStreams[0];
	}

	public virtual valmebex.mitavik.IDataStream getDataStream() {
		valmebex.mitavik.IDataStream[] dataStreams = getDataStreams();
		if (dataStreams == null || ((object[])dataStreams).Length == 0) {
			return null;
		}
		return dataStreams[0];
	}

	public virtual valmebex.mitavik.IVideoStream getVideoStream() {
		valmebex.mitavik.IVideoStream[] videoStreams = getVideoStreams();
		if (videoStreams == null || ((object[])videoStreams).Length == 0) {
			return null;
		}
		return videoStreams[0];
	}

	/// <summary>
	/// Gets the tie breaker for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The tie breaker for this <c>ConnectionBase</c> instance.</return>
	public virtual string getTieBreaker() {
		return _tieBreaker;
	}
	
	/// <summary>
	/// Gets the timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The timeout for this <c>ConnectionBase</c> instance.</return>
	public virtual int getTimeout() {
		return _timeout;
	}
	
	/// <summary>
	/// Gets the trickle ice policy for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The trickle ice policy for this <c>ConnectionBase</c> instance.</return>
	public virtual valmebex.mitavik.TrickleIcePolicy getTrickleIcePolicy() {
		return __trickleIcePolicy;
	}
	
	internal virtual bool getUseTrickleIce() {
		return __useTrickleIce;
	}

	/// <summary>
	/// __streamMatcher stays null until this runs. It is sized to the current stream count, so call
	/// it after the streams exist and before any description or candidate is processed.
	/// </summary>
	protected internal virtual void initialiseStreamIndexing() {
		__streamMatcher = new valmebex.mitavik.SessionDescriptionStreamMatcher(((object[])getStreams()).Length);
	}

	/// <summary>
	/// Adds the specified candidate to this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="remoteCandidate">The remote candidate to add to the connection.</param>
	public virtual valmebex.mitavik.Future addRemoteCandidate(valmebex.mitavik.Candidate remoteCandidate) {
		valmebex.mitavik.RemoteCandidatePromise remoteCandidatePromise = new valmebex.mitavik.RemoteCandidatePromise(remoteCandidate);
		// Candidates that arrive while the connection is New or Initializing are held here and
		// applied by raiseCachedCandidates once setState enters Connecting.
		lock (_connectionLock) {
			if (getState() == valmebex.mitavik.ConnectionState.New || getState() == valmebex.mitavik.ConnectionState.Initializing) {
				_earlyRemoteCandidatePromises.add(remoteCandidatePromise);
				// This is a second check. If the state moved on between the first check and the add,
				// this candidate is taken back out of the cache and applied now instead of waiting
				// for a flush.
				if (getState() != valmebex.mitavik.ConnectionState.New && getState() != valmebex.mitavik.ConnectionState.Initializing) {
					_earlyRemoteCandidatePromises.remove(remoteCandidatePromise);
					addRemoteCandidatePromise(remoteCandidatePromise);
				}
				return remoteCandidatePromise;
			}
		}
		if (!getIsTerminatingOrTerminated()) {
			addRemoteCandidatePromise(remoteCandidatePromise);
		}
		return remoteCandidatePromise;
	}
	
		/// <summary>
		/// Rewrites the candidate's media index in place, from the remote numbering to the local
		/// stream index, using the answerer mapping. This happens before the callbacks and
		/// doAddRemoteCandidate see the candidate. Any exception rejects this candidate's promise
		/// instead of propagating, including one caused by a null __streamMatcher before
		/// initialiseStreamIndexing.
		/// </summary>
		private void addRemoteCandidatePromise(valmebex.mitavik.RemoteCandidatePromise remoteCandidatePromise) {
			try {
				valmebex.mitavik.Candidate remoteCandidate = remoteCandidatePromise.getRemoteCandidate();
				remoteCandidate.setSdpMediaIndex(__streamMatcher.getAnswererStreamIndexFor(remoteCandidate.getSdpMediaIndex()));
				raiseRemoteCandidate(remoteCandidatePromise.getRemoteCandidate());
				doAddRemoteCandidate(remoteCandidatePromise, remoteCandidatePromise.getRemoteCandidate());
			} catch (java.lang.Exception ex) {
				remoteCandidatePromise.reject(ex);
			}
		}

	/// <summary>
	/// Puts description i at position getOffererStreamIndexFor(i), so the message lists sections in
	/// the offerer's order. With [A, B] and a mapping of 0→1 and 1→0, the message receives [B, A].
	/// The mapping has to be a permutation of 0..n-1: a repeated target leaves a null slot that is
	/// then added, and a target outside the range throws. A null array adds nothing.
	/// </summary>
	protected internal virtual void addMediaDescriptions(valmebex.mitavik.sdp.Message msg, valmebex.mitavik.sdp.MediaDescription[] descriptions) {
		valmebex.mitavik.sdp.MediaDescription[] sortedMediaDescriptions = (valmebex.mitavik.sdp.MediaDescription[])new valmebex.mitavik.sdp.MediaDescription[((object[])descriptions ?? new object[0]).Length];
		for (int i = 0; i < ((object[])descriptions ?? new object[0]).Length; ++i) {
			int streamIndex = __streamMatcher.getOffererStreamIndexFor(i);
			sortedMediaDescriptions[streamIndex] = descriptions[i];
		}
		foreach (valmebex.mitavik.sdp.MediaDescription sortedMediaDescription in (valmebex.mitavik.sdp.MediaDescription[])sortedMediaDescriptions) {
			msg.addMediaDescription(sortedMediaDescription);
		}
	}

	/// <summary>
	/// Adds an ICE server to the connection.
	/// </summary>
	/// <param name="iceServer">The ICE server to add to the connection.</param>
	public virtual void addIceServer(valmebex.mitavik.IceServer iceServer) {
		__iceServers.add(iceServer);
	}
	
	/// <summary>
	/// Adds one or more ICE servers to a connection.
	/// </summary>
	/// <param name="iceServers">One or more ICE servers to add to the connection.</param>
	public virtual void addIceServers(valmebex.mitavik.IceServer[] iceServers) {
		__iceServers.addMany(iceServers);
	}

	/// <summary>
	/// Removes an ICE server from the connection.
	/// </summary>
	/// <param name="iceServer">The ICE server to remove from the connection.</param>
	public virtual void removeIceServer(valmebex.mitavik.IceServer iceServer) {
		__iceServers.remove(iceServer);
	}

	/// <summary>
	/// Removes one or more ICE servers from the connection.
	/// </summary>
	/// <param name="iceServers">One or more ICE servers to remove from the connection.</param>
	public virtual void removeIceServers(valmebex.mitavik.IceServer[] iceServers) {
		__iceServers.removeMany(iceServers);
	}

	/// <summary>
	/// Indicates whether this connection is terminating.
	/// </summary>
	public virtual bool getIsTerminating() {
		// Terminating means Closing or Failing; getIsTerminated covers Closed and Failed.
		return getState().Equals(valmebex.mitavik.ConnectionState.Closing) || getState().Equals(valmebex.mitavik.ConnectionState.Failing);
	}
	
	/// <summary>
	/// Indicates whether this connection is terminated.
	/// </summary>
	public virtual bool getIsTerminated() {
		return getState().Equals(valmebex.mitavik.ConnectionState.Closed) || getState().Equals(valmebex.mitavik.ConnectionState.Failed);
	}
	
	/// <summary>
	/// Indicates whether this connection is terminating or terminated.
	/// </summary>
	public virtual bool getIsTerminatingOrTerminated() {
		return getIsTerminating() || getIsTerminated();
	}
	
	/// <summary>
	/// Sets the legacy timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The legacy timeout for this <c>ConnectionBase</c> instance.</param>
	public virtual void setLegacyTimeout(bool value) {
		_legacyTimeout = value;
	}
	
		/// <summary>
		/// Gets the current connection state.
		/// </summary>
		public virtual valmebex.mitavik.ConnectionState getState() {
			return (valmebex.mitavik.ConnectionState)__stateMachine.getState();
		}
	
	/// <summary>
	/// Sets the tie breaker for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The tie breaker for this <c>ConnectionBase</c> instance.</param>
	public virtual void setTieBreaker(string value) {
		_tieBreaker = value;
	}
	
	/// <summary>
	/// Sets the timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The timeout for this <c>ConnectionBase</c> instance.</param>
	public virtual void setTimeout(int value) {
		_timeout = value;
	}

	/// <summary>
	/// Sets the dead stream timeout for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The dead stream timeout for this <c>ConnectionBase</c> instance.</param>
	public virtual void setDeadStreamTimeout(int value) {
		_deadStreamTimeout = value;
	}
	
	/// <summary>
	/// Sets the external id for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The external id for this <c>ConnectionBase</c> instance.</param>
	public virtual void setExternalId(string value) {
		// Only a real change raises the event. Handlers receive the connection id and the previous
		// external id, not the new one; the new one is available from getExternalId.
		string oldValue = __externalId;
		if (!valmebex.mitavik.Global.equals(oldValue,value)) {
			__externalId = value;
			valmebex.mitavik.IAction2 onExternalIdChange = _onExternalIdChange;
			if (onExternalIdChange!=null) {
				try {
					onExternalIdChange.invoke(getId(),oldValue);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising external ID change to the application code for connection {0}.",getId()),ex);
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the ICE gather policy for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The ICE gather policy for this <c>ConnectionBase</c> instance.</param>
	public virtual void setIceGatherPolicy(valmebex.mitavik.IceGatherPolicy value) {
		_iceGatherPolicy = value;
	}
	
	public virtual void setIceServer(valmebex.mitavik.IceServer value) {
		__iceServers.setValue(value);
	}
	
	public virtual void setIceServers(valmebex.mitavik.IceServer[] value) {
		__iceServers.replace(value);
	}

	/// <summary>
	/// Sets the trickle ice policy for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <param name="value">The trickle ice policy for this <c>ConnectionBase</c> instance.</param>
	public virtual void setTrickleIcePolicy(valmebex.mitavik.TrickleIcePolicy value) {
		__trickleIcePolicy = value;
		// FullTrickle turns trickle on at once. NotSupported and HalfTrickle start with it off,
		// and HalfTrickle may turn it on later in doProcessDescription. Any other value leaves the
		// flag as it was.
		if ((value).Equals(valmebex.mitavik.TrickleIcePolicy.FullTrickle)) {
			setUseTrickleIce(true);
		} else if ((value).Equals(valmebex.mitavik.TrickleIcePolicy.NotSupported)) {
			setUseTrickleIce(false);
		} else if ((value).Equals(valmebex.mitavik.TrickleIcePolicy.HalfTrickle)) {
			setUseTrickleIce(false);
		}
	}

	/// <summary>
	/// Sets the local description of this <c>ConnectionBase</c> instance. The local description is
	/// often an offer or an answer that is generated by this connection to be sent to the remote
	/// peer.
	/// </summary>
	/// <param name="localDescription">The local description to to set for this connection.</param>
	public virtual valmebex.mitavik.Future setLocalDescription(valmebex.mitavik.SessionDescription localDescription) {
		valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
		try {
			// The SDP origin username is tagged with the library build version before anything
			// else sees it. A placeholder "-" becomes "MitaVik-" plus the version; any other name
			// gets "_MitaVik-" plus the version appended, so "agent" becomes "agent_MitaVik-"
			// followed by the version. A null username throws here, which rejects the promise.
			string username = localDescription.getSdpMessage().getOrigin().getUsername();
			if (!valmebex.mitavik.Global.equals(username.Trim(), "-")) {
				username = valmebex.StringExtensions.concat(username, "_MitaVik-", valmebex.mitavik.Build.getVersion());
			} else {
				username = valmebex.StringExtensions.concat("MitaVik-", valmebex.mitavik.Build.getVersion());
			}
			localDescription.getSdpMessage().getOrigin().setUsername(username);
			// Local-description callbacks see the tagged description and run before the
			// termination check, so they fire even when the description is then refused.
			raiseLocalDescription(localDescription);
			// Termination is checked under the lock; a terminating or terminated connection
			// throws, and the catch below turns that into a rejected promise.
			lock (_connectionLock) {
				if (getIsTerminatingOrTerminated()) {
					throw new java.lang.RuntimeException(new java.lang.Exception(valmebex.StringExtensions.format("Cannot set local description: connection is {0}.",getState().toString())));
				}
				doSetLocalDescription(promise,localDescription);
				valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Local session description ({0}) for connection {2}:\n{1}",valmebex.StringExtensions.toLower(localDescription.getType().toString()),localDescription.getSdpMessage().toString().Replace("\r\n","\n"),getId()));
				return promise;
			}
		} catch (java.lang.Exception ex) {
			promise.reject(ex);
		}
		return promise;
	}
	
	/// <summary>
	/// Sets the remote description of this <c>ConnectionBase</c> instance. The remote description
	/// is often an offer or an answer that is received remotely and applied to this connection
	/// to negotiate the configuration of the media streams exchanged with the remote peer.
	/// </summary>
	/// <param name="remoteDescription">The remote description to to set for this connection.</param>
	public virtual valmebex.mitavik.Future setRemoteDescription(valmebex.mitavik.SessionDescription remoteDescription) {
		valmebex.mitavik.Promise promise = new valmebex.mitavik.Promise();
		try {
			// Remote-description callbacks run before the lock is taken and before the session
			// check, so they also see descriptions that are then rejected.
			raiseRemoteDescription(remoteDescription);
			lock (_connectionLock) {
				if (verifySessionIdAndVersion(promise,remoteDescription)) {
					if (getIsTerminatingOrTerminated()) {
						throw new java.lang.RuntimeException(new java.lang.Exception(valmebex.StringExtensions.format("Cannot set remote description: connection is {0}.",getState().toString())));
					}
					doSetRemoteDescription(promise,remoteDescription);
					valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Remote session description ({0}) for connection {2}:\n{1}",valmebex.StringExtensions.toLower(remoteDescription.getType().toString()),remoteDescription.getSdpMessage().toString().Replace("\r\n","\n"),getId()));
				}
				// When the session check fails, the promise returned here has already been
				// rejected by verifySessionIdAndVersion.
				return promise;
			}
		} catch (java.lang.Exception ex) {
			promise.reject(ex);
		}
		return promise;
	}
	
		internal virtual bool setState(valmebex.mitavik.ConnectionState state) {
			return setState(state,null);
		}

	/// <summary>
	/// An error must accompany a move to Failing and is refused for any other target; either breach
	/// throws before the state machine is touched. A refused transition returns false and is logged
	/// at debug level, except when the target is already the current state or Closing is asked for
	/// after Closed or Failed, which are treated as quiet no-ops.
	/// </summary>
	internal virtual bool setState(valmebex.mitavik.ConnectionState state, valmebex.mitavik.Error error) {
		bool ret;
		bool raiseCandidates = false;
		lock (_connectionLock) {
			if (state.Equals(valmebex.mitavik.ConnectionState.Failing) && error==null) {
				throw new java.lang.RuntimeException(new java.lang.Exception("Transitioning to the failing state requires an error."));
			} else if (!state.Equals(valmebex.mitavik.ConnectionState.Failing) && error!=null) {
				throw new java.lang.RuntimeException(new java.lang.Exception("An error can only be specified when transitioning to the failing state."));
			} else if (!__stateMachine.transition(state)) {
				if (!state.Equals(getState()) && !(state.Equals(valmebex.mitavik.ConnectionState.Closing) && (getState().Equals(valmebex.mitavik.ConnectionState.Closed) || getState().Equals(valmebex.mitavik.ConnectionState.Failed)))) {
					logInvalidStateTransition(state);
				}
				ret = false;
			} else {
				if (error!=null) {
					setError(error);
				}
				// When an external id is set, the log id includes it, e.g. "abc (external ID
				// room-1)".
				string id = getId();
				string externalId = getExternalId();
				if (externalId!=null) {
					id = valmebex.StringExtensions.format("{0} (external ID {1})",((string)(id)),((string)(externalId)));
				}
				// The new state is read inside the lock, but it decides the flush that happens
				// after the lock is left.
				raiseCandidates = getState().Equals(valmebex.mitavik.ConnectionState.Connecting);
				// The Connecting and Connected messages report getLastStateMillis as the time
				// taken by the phase just finished.
				if (valmebex.mitavik.Log.getIsInfoEnabled()) {
					if (getState().Equals(valmebex.mitavik.ConnectionState.Connecting)) {
						valmebex.mitavik.Log.info(valmebex.StringExtensions.format("Connection {0} took {1}ms to initialize (offer/answer signalling).",getId(),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(__stateMachine.getLastStateMillis()))));
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Connected)) {
						valmebex.mitavik.Log.info(valmebex.StringExtensions.format("Connection {0} took {1}ms to connect (connectivity checks and secure key exchange).",getId(),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(__stateMachine.getLastStateMillis()))));
					}
					string errorDescription = null;
					if (error!=null) {
						errorDescription = error.getDescription();
					}
					if (errorDescription==null) {
						valmebex.mitavik.Log.info(valmebex.StringExtensions.format("Setting connection {0} state to {1}.",((string)(id)),valmebex.StringExtensions.toLower(getState().toString())));
					} else {
						valmebex.mitavik.Log.info(valmebex.StringExtensions.format("Setting connection {0} state to {1}. Error: {2}",((string)(id)),valmebex.StringExtensions.toLower(getState().toString()),((string)(errorDescription))));
					}
				}
				// The application hears of the new state before processStateChange moves the
				// streams to it; both happen under _connectionLock.
				raiseStateChange();
				processStateChange();
				ret = true;
			}
		}
		// Cached candidates are flushed only after the lock is released, so remote-candidate
		// callbacks, doAddRemoteCandidate and doSendCachedLocalCandidates run without
		// _connectionLock held. raiseCandidates is true only when this call entered Connecting.
		if (raiseCandidates) {
			raiseCachedCandidates();
		}
		return ret;
	}
	
	/// <summary>
	/// Gets the external ID for this <c>ConnectionBase</c> instance.
	/// </summary>
	/// <return>The external ID for this <c>ConnectionBase</c> instance.</return>
	public virtual string getExternalId() {
		return __externalId;
	}
	
	/// <summary>
	/// The current descriptions are read into an array, all removed from the message, then re-added
	/// in mapped order by addMediaDescriptions.
	/// </summary>
	protected internal virtual void sortMediaDescriptions(valmebex.mitavik.sdp.Message msg) {
		valmebex.mitavik.sdp.MediaDescription[] originalDescriptions = msg.getMediaDescriptions();
		foreach (valmebex.mitavik.sdp.MediaDescription originalDescription in (valmebex.mitavik.sdp.MediaDescription[])originalDescriptions) {
			msg.removeMediaDescription(originalDescription);
		}
		addMediaDescriptions(msg,originalDescriptions);
	}

	protected internal virtual void raiseGatheringStateChange(valmebex.mitavik.ConnectionBase connection) {
		// The dispatcher is copied to a local first, so a concurrent remove that clears the field
		// cannot lead to a null call. Handler exceptions are logged and not rethrown, so the
		// caller carries on.
		valmebex.mitavik.IAction1 onGatheringStateChange = _onGatheringStateChange;
		if (onGatheringStateChange!=null) {
			try {
				onGatheringStateChange.invoke(connection);
			} catch (java.lang.Exception ex) {
				valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising gathering state change to the application code for connection {0}.",getId()),ex);
			}
		}
	}
	
		protected internal virtual void raiseIceConnectionStateChange(valmebex.mitavik.ConnectionBase connection) {
			valmebex.mitavik.IAction1 onIceConnectionStateChange = _onIceConnectionStateChange;
			if (onIceConnectionStateChange!=null) {
				try {
					onIceConnectionStateChange.invoke(connection);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising ICE connection state change to the application code for connection {0}.",getId()),ex);
				}
			}
		}
	
		/// <summary>
		/// Renumbers the candidate in place to the offerer's media index before raising it. A
		/// missing mapping throws to the caller rather than being logged. A candidate already
		/// marked dispatched is not passed to the callbacks but is still logged.
		/// </summary>
		protected internal virtual void raiseLocalCandidate(valmebex.mitavik.Candidate localCandidate) {
			int offererStreamIndex = __streamMatcher.getOffererStreamIndexFor(localCandidate.getSdpMediaIndex());
			if (offererStreamIndex <= -1) {
				throw new java.lang.RuntimeException(new java.lang.Exception(valmebex.StringExtensions.format("Cannot raise local candidate. Mapping for the stream index {0} does not exist.",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(localCandidate.getSdpMediaIndex())))));
			}
			localCandidate.setSdpMediaIndex(offererStreamIndex);
			valmebex.mitavik.IAction2 onLocalCandidate = _onLocalCandidate;
			if (onLocalCandidate != null && !localCandidate.getDispatched()) {
				try {
					onLocalCandidate.invoke(getInstance(),localCandidate);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising local candidate to the application code for connection {0}.",getId()),ex);
				}
			}
			// The log line names the TURN transport when it is TCP or TLS.
			if (localCandidate.getTurnTransportProtocol().Equals(valmebex.mitavik.ProtocolType.Tcp)) {
				valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Local candidate for stream {0} (over TCP) for connection {2}:\n{1}",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(localCandidate.getSdpMediaIndex())),localCandidate.getSdpCandidateAttribute().toString(),((string)(getId()))));
			} else if (localCandidate.getTurnTransportProtocol().Equals(valmebex.mitavik.ProtocolType.Tls)) {
				valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Local candidate for stream {0} (over TLS) for connection {2}:\n{1}",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(localCandidate.getSdpMediaIndex())),localCandidate.getSdpCandidateAttribute().toString(),((string)(getId()))));
			} else {
				valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Local candidate for stream {0} for connection {2}:\n{1}",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(localCandidate.getSdpMediaIndex())),localCandidate.getSdpCandidateAttribute().toString(),((string)(getId()))));
			}
		}

		private void raiseLocalDescription(valmebex.mitavik.SessionDescription localDescription) {
			valmebex.mitavik.IAction2 onLocalDescription = _onLocalDescription;
			if (onLocalDescription != null) {
				try {
					onLocalDescription.invoke(getInstance(),localDescription);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising local description to the application code for connection {0}.",getId()),ex);
				}
			}
		}
	
		private void raiseRemoteCandidate(valmebex.mitavik.Candidate remoteCandidate) {
			valmebex.mitavik.IAction2 onRemoteCandidate = _onRemoteCandidate;
			if (onRemoteCandidate != null) {
				try {
					onRemoteCandidate.invoke(getInstance(),remoteCandidate);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising remote candidate to the application code for connection {0}.",getId()),ex);
				}
			}
			valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Remote candidate for stream {0} for connection {2}:\n{1}",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(remoteCandidate.getSdpMediaIndex())),remoteCandidate.getSdpCandidateAttribute().toString(),((string)(getId()))));
		}
	
		private void raiseRemoteDescription(valmebex.mitavik.SessionDescription remoteDescription) {
			valmebex.mitavik.IAction2 onRemoteDescription = _onRemoteDescription;
			if (onRemoteDescription != null) {
				try {
					onRemoteDescription.invoke(getInstance(),remoteDescription);
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising remote description to the application code for connection {0}.",getId()),ex);
				}
			}
		}
	
		/// <summary>
		/// Only the first remote description passes unchecked. After that, the session id must
		/// match and the version must strictly increase. Example: with current id 7 and version 2,
		/// a new description with id 7 and version 3 is accepted, version 2 or 1 is rejected, and
		/// id 8 is rejected whatever its version. On rejection the promise is rejected here and
		/// false is returned, so the caller skips doSetRemoteDescription.
		/// </summary>
		private bool verifySessionIdAndVersion(valmebex.mitavik.Promise promise, valmebex.mitavik.SessionDescription remoteDescription) {
			if (getRemoteDescription() != null) {
				long currentSessionId = getRemoteDescription().getSessionId();
				long newSessionId = remoteDescription.getSessionId();
				long currentSessionVersion = getRemoteDescription().getSessionVersion();
				long newSessionVersion = remoteDescription.getSessionVersion();
				if (currentSessionId != newSessionId) {
					promise.reject(new java.lang.Exception(valmebex.StringExtensions.format("Received new remote description with session id {0} and session version {1}, but current remote description has id {2} and version {3}. Cannot set remote description.",new object[] {valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(newSessionId)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(newSessionVersion)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentSessionId)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentSessionVersion))})));
					return false;
				} else if (currentSessionVersion >= newSessionVersion) {
					promise.reject(new java.lang.Exception(valmebex.StringExtensions.format("Received new remote description with session id {0} and session version {1}, but current remote description has id {2} and version {3}. Cannot set remote description.",new object[] {valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(newSessionId)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(newSessionVersion)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentSessionId)),valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentSessionVersion))})));
					return false;
				}
			}
			return true;
		}

		private void setError(valmebex.mitavik.Error value) {
			_error = value;
		}
	
		private void logInvalidStateTransition(valmebex.mitavik.ConnectionState state) {
			if (valmebex.mitavik.Log.getIsDebugEnabled()) {
				valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Connection {0} state is currently {1}. Cannot transition to {2}.",getId(),valmebex.StringExtensions.toLower(getState().toString()),valmebex.StringExtensions.toLower(state.toString())));
			}
		}
	
		internal void raiseStateChange() {
			valmebex.mitavik.IAction1 onStateChange = _onStateChange;
			if (onStateChange != null) {
				try {
					onStateChange.invoke(getInstance());
				} catch (java.lang.Exception ex) {
					valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising state change to the application code for connection {0}.",getId()),ex);
				}
			}
		}

		/// <summary>
		/// Mirrors the connection state onto every stream under the same name. New has no
		/// counterpart, so streams are left as they are in that state. A null stream array is
		/// skipped.
		/// </summary>
		protected internal virtual void processStateChange() {
			valmebex.mitavik.StreamBase[] streams = getStreams();
			if (streams != null) {
				foreach (valmebex.mitavik.StreamBase stream in streams) {
					if (getState().Equals(valmebex.mitavik.ConnectionState.Initializing)) {
						stream.setState(valmebex.mitavik.StreamState.Initializing);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Connecting)) {
						stream.setState(valmebex.mitavik.StreamState.Connecting);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Connected)) {
						stream.setState(valmebex.mitavik.StreamState.Connected);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Closing)) {
						stream.setState(valmebex.mitavik.StreamState.Closing);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Closed)) {
						stream.setState(valmebex.mitavik.StreamState.Closed);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Failing)) {
						stream.setState(valmebex.mitavik.StreamState.Failing);
					} else if (getState().Equals(valmebex.mitavik.ConnectionState.Failed)) {
						stream.setState(valmebex.mitavik.StreamState.Failed);
					}
				}
			}
		}
	
		/// <summary>
		/// Applies held remote candidates in arrival order, each through the same remapping as a
		/// live one. The cache is emptied as it is taken, and the subclass then sends the local
		/// candidates it held back.
		/// </summary>
		internal virtual void raiseCachedCandidates() {
			java.util.ArrayList cachedPromises;
			lock (_connectionLock) {
				cachedPromises = new java.util.ArrayList(_earlyRemoteCandidatePromises);
				_earlyRemoteCandidatePromises.clear();
			}
			java.util.Iterator iterator = cachedPromises.iterator();
			while (iterator.hasNext()) {
				addRemoteCandidatePromise((valmebex.mitavik.RemoteCandidatePromise)iterator.next());
			}
			doSendCachedLocalCandidates();
		}
	
		/// <summary>
		/// Validates the description against the local streams and records how each stream pairs
		/// with a media section. Returns null on success, or an Error for the first failure, rather
		/// than throwing. Needs __streamMatcher, so initialiseStreamIndexing must have run.
		/// </summary>
		protected internal virtual valmebex.mitavik.Error doProcessDescription(valmebex.mitavik.SessionDescription description, bool isLocalDescription) {
			valmebex.mitavik.sdp.Message descriptionMessage = description.getSdpMessage();
			if (descriptionMessage == null) {
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.InvalidSessionDescription,new java.lang.Exception(valmebex.StringExtensions.format("{0} session description is empty.",(!isLocalDescription ? "Remote" : "Local"))));
			}
			valmebex.mitavik.StreamBase[] streams = getStreams();
			if (streams == null || ((object[])streams).Length == 0) {
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.NegotiationFailed,new java.lang.Exception("At least one local stream is required for the connection to conduct signalling exchange."));
			}
			valmebex.mitavik.sdp.MediaDescription[] mediaDescriptions = descriptionMessage.getMediaDescriptions();
			if (mediaDescriptions == null || ((object[])mediaDescriptions).Length == 0) {
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.NegotiationFailed,new java.lang.Exception("At least one media description is required for the connection to conduct signalling exchange."));
			}
			int streamCount = ((object[])streams).Length;
			int mediaDescriptionCount = ((object[])mediaDescriptions).Length;
			// Every local stream needs exactly one media section. Two streams against three
			// sections fails here with NegotiationFailed.
			if (streamCount != mediaDescriptionCount) {
				return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.NegotiationFailed,new java.lang.Exception(valmebex.StringExtensions.format("There is a mismatch between the number of local streams ({0}) and the number of media descriptions ({1}).",valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(streamCount)),valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(mediaDescriptionCount)))));
			}
			bool allStreamsTrickle = true;
			// Only an offer rebuilds the type-to-media-index table. An answer is matched against
			// the table built from the preceding offer.
			if (description.getIsOffer()) {
				__streamMatcher.reset();
				valmebex.mitavik.Error populateOffererStreamTypeIndexesReturnValue = __streamMatcher.populateOffererStreamTypeIndexes(mediaDescriptions);
				if (populateOffererStreamTypeIndexesReturnValue != null) {
					return populateOffererStreamTypeIndexesReturnValue;
				}
			}
			int mediaIndex = -1;
			for (int streamIndex = 0; streamIndex < ((object[])streams).Length; ++streamIndex) {
				valmebex.mitavik.StreamBase stream = streams[streamIndex];
				mediaIndex = __streamMatcher.getOffererStreamMediaIndexForStreamType(stream.getType());
				if (mediaIndex == -1) {
					return new valmebex.mitavik.Error(valmebex.mitavik.ErrorCode.NegotiationFailed,new java.lang.Exception(valmebex.StringExtensions.format("SDP offer did not contain stream of type {0} or stream of this type is not supported.",stream.getType().toString())));
				}
				// Records the pairing in both directions. For stream 0 matched to media index 1,
				// the offerer index of stream 0 becomes 1 and the answerer index of media 1
				// becomes 0. Local candidates are renumbered with the first mapping and remote
				// candidates with the second.
				__streamMatcher.setOffererStreamIndexFor(streamIndex,mediaIndex);
				__streamMatcher.setAnswererStreamIndexFor(mediaIndex,streamIndex);
				valmebex.mitavik.sdp.MediaDescription mediaDescription = mediaDescriptions[mediaIndex];
				processSdpMediaDescription(stream,mediaDescription,mediaIndex,isLocalDescription,description.getRenegotiation());
				valmebex.mitavik.Error processSdpMediaDescriptionReturnValue = stream.processSdpMediaDescription(descriptionMessage,mediaDescription,mediaIndex,isLocalDescription,description.getIsOffer(),description.getRenegotiation());
				// The first stream that reports an error ends the loop; the streams after it are
				// left unprocessed.
				if (processSdpMediaDescriptionReturnValue != null) {
					return processSdpMediaDescriptionReturnValue;
				}
				bool remoteSupportsTrickleIce = stream.getRemoteSupportsTrickleIce();
				allStreamsTrickle = (bool)(allStreamsTrickle && remoteSupportsTrickleIce);
			}
			// Under HalfTrickle, only remote descriptions decide the flag. Trickle is turned on if
			// every stream reports remote support and off if any one does not. Each later remote
			// description decides again.
			if (!isLocalDescription && ((valmebex.mitavik.TrickleIcePolicy)getTrickleIcePolicy()).Equals(valmebex.mitavik.TrickleIcePolicy.HalfTrickle)) {
				if (allStreamsTrickle) {
					valmebex.mitavik.Log.debug(valmebex.StringExtensions.format("Peer supports Trickle-Ice. Trickle Ice will be enabled in all subsequent communications with the peer for the lifetime of connection {0}.",getId()));
					setUseTrickleIce(true);
				} else {
					setUseTrickleIce(false);
				}
			}
			return null;
		}

		/// <summary>
		/// Takes _connectionLock around doProcessDescription. A C# lock is re-entrant, so callers
		/// already holding it may use this too.
		/// </summary>
		protected internal virtual valmebex.mitavik.Error processDescription(valmebex.mitavik.SessionDescription description, bool isLocalDescription) {
			lock (_connectionLock) {
				return doProcessDescription(description,isLocalDescription);
			}
		}

		internal virtual void setUseTrickleIce(bool value) {
			__useTrickleIce = value;
		}

		protected internal abstract void doSendCachedLocalCandidates();

		protected internal abstract void setGatheringState(valmebex.mitavik.IceGatheringState igs);
	
		protected internal abstract void setIceConnectionState(valmebex.mitavik.IceConnectionState ics);
	
		/// <summary>
		/// Raises the event only on an actual change. The handlers run while _connectionLock is
		/// held.
		/// </summary>
		protected internal virtual void setSignallingState(valmebex.mitavik.SignallingState value) {
			lock (_connectionLock) {
				if (!__signallingState.Equals(value)) {
					__signallingState = value;
					valmebex.mitavik.IAction1 onSignallingStateChange = _onSignallingStateChange;
					if (onSignallingStateChange != null) {
						try {
							onSignallingStateChange.invoke(getInstance());
						} catch (java.lang.Exception ex) {
							valmebex.mitavik.Log.error(valmebex.StringExtensions.format("Exception occurred while raising signalling state change to the application code for connection {0}.",getId()),ex);
						}
					}
				}
			}
		}

		// Connection's typed getInstance and stream getters return its own types; these abstract
		// bridges (the names Connection implements) carry the calls made here to them.
		protected internal abstract valmebex.mitavik.ConnectionBase __n0565a29bb0b74fe4492c43fa();

		public abstract object[] __n7e05fc47c3091ba9646c3378();

		public abstract object[] __n5adab74932fde21d8e3a393b();

		public abstract object[] __nefd5dec0119db1ca754db0be();

		public abstract object[] __n06ca0227bc504c01e7d8d7c2();

		protected internal valmebex.mitavik.ConnectionBase getInstance() { return __n0565a29bb0b74fe4492c43fa(); }
	
		protected internal abstract void doSetLocalDescription(valmebex.mitavik.Promise p, valmebex.mitavik.SessionDescription sd);
	
		protected internal abstract void doSetRemoteDescription(valmebex.mitavik.Promise p, valmebex.mitavik.SessionDescription sd);
		
		public abstract valmebex.mitavik.SessionDescription getRemoteDescription();

		public abstract void close();
		
		public abstract valmebex.mitavik.IceGatheringState getGatheringState();
	
		public abstract valmebex.mitavik.IceConnectionState getIceConnectionState();
	
		public abstract valmebex.mitavik.SessionDescription getLocalDescription();
	
		public abstract valmebex.mitavik.Future getStats();
	
		protected internal abstract void doAddRemoteCandidate(valmebex.mitavik.Promise p, valmebex.mitavik.Candidate c);
	
		protected internal abstract void doCreateAnswer(valmebex.mitavik.Promise p);
	
		protected internal abstract bool doCreateOffer(valmebex.mitavik.Promise p);
	
		public valmebex.mitavik.StreamBase[] getStreams() { return (valmebex.mitavik.StreamBase[])__n7e05fc47c3091ba9646c3378(); }
	
		public valmebex.mitavik.IAudioStream[] getAudioStreams() { return (valmebex.mitavik.IAudioStream[])__n5adab74932fde21d8e3a393b(); }
		
		public valmebex.mitavik.IDataStream[] getDataStreams() { return (valmebex.mitavik.IDataStream[])__nefd5dec0119db1ca754db0be(); }
		
		public valmebex.mitavik.IVideoStream[] getVideoStreams() { return (valmebex.mitavik.IVideoStream[])__n06ca0227bc504c01e7d8d7c2(); }
		
		protected internal abstract valmebex.mitavik.Error processSdpMediaDescription(valmebex.mitavik.StreamBase sb, valmebex.mitavik.sdp.MediaDescription md, int i, bool b1, bool b2);
}
}
}
