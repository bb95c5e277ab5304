using java.lang;

namespace valmebex.mitavik
{
	public partial class Connection : ConnectionBase
	{
		// An unfinished fragment of a handler: its typed invoke and getId stand nowhere and nothing creates it (FRAGMENT is never defined).
#if FRAGMENT
		internal partial class NewDataChannelHandler : Object, IActionDelegate1, IAction1
		{
			/// <summary>
			/// Narrows the untyped argument to DataChannel. Any other non-null type throws
			/// InvalidCastException.
			/// </summary>
			public virtual void invoke(object obj)
			{
				invoke((DataChannel)obj);
			}
		}
#endif

		// This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
		/// <summary>
		/// Passes a data channel state change to the owning connection. Handlers 1 to 3 behave the
		/// same and differ only in class.
		/// </summary>
		internal class ReliableDataChannelStateChangeHandler1 : Object, IActionDelegate1, IAction1
		{
			/// <summary>
			/// Set once at construction, so every event from this handler goes to the same
			/// connection.
			/// </summary>
			private readonly Connection connection;

			internal ReliableDataChannelStateChangeHandler1(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(DataChannel channel)
			{
				this.connection.processReliableDataChannelStateChange(channel);
			}

			/// <summary>
			/// Returns the qualified name of the static method this handler forwards to. Every
			/// handler that forwards to processReliableDataChannelStateChange returns this id,
			/// whatever its class.
			/// </summary>
			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataChannelStateChange";
			}

			/// <summary>
			/// Entry point for untyped callers. An argument that is not a DataChannel throws
			/// InvalidCastException before the connection is involved.
			/// </summary>
			public virtual void invoke(object obj)
			{
				invoke((DataChannel)obj);
			}
		}
#endif

		// This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
		internal class ReliableDataChannelStateChangeHandler2 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal ReliableDataChannelStateChangeHandler2(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(DataChannel channel)
			{
				this.connection.processReliableDataChannelStateChange(channel);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataChannelStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((DataChannel)obj);
			}
		}
#endif

		internal class ReliableDataChannelStateChangeHandler3 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal ReliableDataChannelStateChangeHandler3(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(DataChannel channel)
			{
				this.connection.processReliableDataChannelStateChange(channel);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataChannelStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((DataChannel)obj);
			}
		}

		/// <summary>
		/// Sends a transport going down through the same state change path as
		/// ReliableDataTransportStateChangeHandler, so both return the same id.
		/// </summary>
		internal class ReliableDataTransportDownHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal ReliableDataTransportDownHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ReliableTransport transport)
			{
				this.connection.processReliableDataTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((ReliableTransport)obj);
			}
		}

		// This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
		internal class ReliableDataTransportStateChangeHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal ReliableDataTransportStateChangeHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ReliableTransport transport)
			{
				this.connection.processReliableDataTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((ReliableTransport)obj);
			}
		}
#endif

		/// <summary>
		/// Forwards to the reliable transport state change path, the same as
		/// ReliableDataTransportStateChangeHandler, and returns the same id.
		/// </summary>
		internal class DataStreamTransportStateChangeHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal DataStreamTransportStateChangeHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ReliableTransport transport)
			{
				this.connection.processReliableDataTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((ReliableTransport)obj);
			}
		}

		/// <summary>
		/// Passes the listener to processSrtpListenerStateChange and returns that method's name as
		/// its id.
		/// </summary>
		internal class RtpListenerDownHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal RtpListenerDownHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(SrtpListener transport)
			{
				this.connection.processSrtpListenerStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processSrtpListenerStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((SrtpListener)obj);
			}
		}

		/// <summary>
		/// Uses the same processing method and id as SctpTransportStateChangeHandler.
		/// </summary>
		internal class SctpTransportDownHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal SctpTransportDownHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(SctpTransport transport)
			{
				this.connection.processSctpTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processSctpTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((SctpTransport)obj);
			}
		}

		internal class SctpTransportStateChangeHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal SctpTransportStateChangeHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(SctpTransport transport)
			{
				this.connection.processSctpTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processSctpTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((SctpTransport)obj);
			}
		}

		/// <summary>
		/// Passes the scheduled item that fired on to establishConnectionTimeout. Handler1 and
		/// Handler2 are identical.
		/// </summary>
		internal class EstablishConnectionTimeoutHandler1 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal EstablishConnectionTimeoutHandler1(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ScheduledItem item)
			{
				this.connection.establishConnectionTimeout(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.establishConnectionTimeout";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		internal class EstablishConnectionTimeoutHandler2 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal EstablishConnectionTimeoutHandler2(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ScheduledItem item)
			{
				this.connection.establishConnectionTimeout(item);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.establishConnectionTimeout";
			}

			public virtual void invoke(object obj)
			{
				invoke((ScheduledItem)obj);
			}
		}

		/// <summary>
		/// Passes the stream whose policy changed to the connection. Handler1 and Handler2 are
		/// identical.
		/// </summary>
		internal class BandwidthAdaptationPolicyChangedHandler1 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal BandwidthAdaptationPolicyChangedHandler1(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(Stream stream)
			{
				this.connection.processBandwidthAdaptationPolicyChanged(stream);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}

			public virtual void invoke(object obj)
			{
				invoke((Stream)obj);
			}
		}

		internal class BandwidthAdaptationPolicyChangedHandler2 : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal BandwidthAdaptationPolicyChangedHandler2(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(Stream stream)
			{
				this.connection.processBandwidthAdaptationPolicyChanged(stream);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}

			public virtual void invoke(object obj)
			{
				invoke((Stream)obj);
			}
		}

		/// <summary>
		/// Raises the state change captured at construction when the operation succeeds. The result
		/// is ignored, so the raised state and error never depend on it.
		/// </summary>
		internal class StateChangeSuccessAction : Object, IAction1
		{
			private readonly Connection connection;
			private readonly ConnectionState state;
			private readonly Error error;

			/// <summary>
			/// State and error are fixed here, not read when the action runs.
			/// </summary>
			internal StateChangeSuccessAction(Connection connection, ConnectionState state, Error error)
			{
				this.connection = connection;
				this.state = state;
				this.error = error;
			}

			public virtual void invoke(object result)
			{
				Connection.raiseStateChange(this.connection, this.state, this.error);
			}
		}

		/// <summary>
		/// Failure counterpart of StateChangeSuccessAction. The exception is ignored and the same
		/// captured state and error are raised, so success and failure end in the same event.
		/// </summary>
		internal class StateChangeFailureAction : Object, IAction1
		{
			private readonly Connection connection;
			private readonly ConnectionState state;
			private readonly Error error;

			internal StateChangeFailureAction(Connection connection, ConnectionState state, Error error)
			{
				this.connection = connection;
				this.state = state;
				this.error = error;
			}

			public virtual void invoke(java.lang.Exception exception)
			{
				Connection.raiseStateChange(this.connection, this.state, this.error);
			}

			/// <summary>
			/// An argument that is not a java.lang.Exception throws InvalidCastException before any
			/// state change is raised.
			/// </summary>
			public virtual void invoke(object obj)
			{
				invoke((java.lang.Exception)obj);
			}
		}

		/// <summary>
		/// Sends the shut-down transport through processReliableDataTransportStateChange and shares
		/// that id with the other reliable transport handlers.
		/// </summary>
		internal class ShutdownReliableTransportHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal ShutdownReliableTransportHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(ReliableTransport transport)
			{
				this.connection.processReliableDataTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processReliableDataTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((ReliableTransport)obj);
			}
		}

		// This class stands in Connection.Handlers.cs as well; that copy is built (REPEAT is never defined).
#if REPEAT
		/// <summary>
		/// Passes any GardaRaTransport to processMediaTransportStateChange. The id is the same for
		/// every media transport.
		/// </summary>
		internal class MediaTransportStateChangeHandler : Object, IActionDelegate1, IAction1
		{
			private readonly Connection connection;

			internal MediaTransportStateChangeHandler(Connection connection)
			{
				this.connection = connection;
			}

			public virtual void invoke(GardaRaTransport transport)
			{
				this.connection.processMediaTransportStateChange(transport);
			}

			public virtual string getId()
			{
				return "fm.mitavik.Connection.processMediaTransportStateChange";
			}

			public virtual void invoke(object obj)
			{
				invoke((GardaRaTransport)obj);
			}
		}
#endif

		// An unfinished fragment of a handler: its typed invoke and getId stand nowhere and nothing creates it (FRAGMENT is never defined).
#if FRAGMENT
		internal partial class ShutdownSctpTransportHandler : Object, IActionDelegate1, IAction1
		{
			/// <summary>
			/// The connection this handler reports to, set once at construction.
			/// </summary>
			private readonly Connection connection;

			internal ShutdownSctpTransportHandler(Connection connection)
			{
				this.connection = connection;
			}
		}
#endif
	}
}
