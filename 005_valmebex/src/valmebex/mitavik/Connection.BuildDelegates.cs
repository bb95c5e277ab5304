using System;
using System.IO;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik{
	public partial class Connection : ConnectionBase {
		
		// An unfinished fragment of a handler: its typed invoke and getId stand nowhere and nothing creates it (FRAGMENT is never defined).
#if FRAGMENT
		internal partial class BuildCoreTransportDtlsDelegate : java.lang.Object, IActionDelegate1, IAction1 {
			/// <summary>
			/// Casts and forwards to the typed overload. A non-DtlsTransport argument throws
			/// InvalidCastException.
			/// </summary>
			public virtual void invoke(object obj) 
			{
				invoke((DtlsTransport) obj);
			}
			}
#endif
		
		/// <summary>
		/// This class forwards DTLS transport state changes to the owning connection. It holds a
		/// strong reference to that connection, so the connection stays reachable for as long as
		/// this delegate does.
		/// </summary>
		internal class BuildCoreTransportDtlsStateDelegate1 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildCoreTransportDtlsStateDelegate1(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DtlsTransport transport) 
			{
				accessProcessDtlsTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processDtlsTransportStateChange";
			}
			
			/// <summary>
			/// This is the untyped entry point. An argument of another reference type throws
			/// InvalidCastException before the handler runs, while null passes the cast and reaches
			/// the typed overload.
			/// </summary>
			public virtual void invoke(object obj) 
			{
				invoke((DtlsTransport) obj);
			}
			}
		
		/// <summary>
		/// This class forwards ICE transport state changes. It is identical in behaviour to
		/// BuildCoreTransportIceStateDelegate2.
		/// </summary>
		internal class BuildCoreTransportIceStateDelegate1 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildCoreTransportIceStateDelegate1(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(IceTransport transport) 
			{
				accessProcessIceTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processIceTransportStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((IceTransport) obj);
			}
			}
		
		internal class BuildCoreTransportIceStateDelegate2 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildCoreTransportIceStateDelegate2(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(IceTransport transport) 
			{
				accessProcessIceTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processIceTransportStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((IceTransport) obj);
			}
			}
		
		/// <summary>
		/// This class forwards both the transport and its new active candidate pair, in that order,
		/// to the connection's handler.
		/// </summary>
		internal class BuildCoreTransportCandidatePairDelegate1 : java.lang.Object, IActionDelegate2, IAction2 {

			private readonly Connection connection;

			internal BuildCoreTransportCandidatePairDelegate1(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(IceTransport transport, IceCandidatePair p) 
			{
				accessProcessActiveCandidatePairChange(connection, transport, p);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processActiveCandidatePairChange";
			}
			
			/// <summary>
			/// Both arguments are cast before the handler is called, so a wrong type in either one
			/// throws InvalidCastException and the handler never sees a partial call.
			/// </summary>
			public virtual void invoke(object obj1, object obj2) 
			{
				invoke((IceTransport) obj1, (IceCandidatePair) obj2);
			}
			}
		
		/// <summary>
		/// This class forwards reliable data channel state changes.
		/// BuildDataStreamChannelStateDelegate2 behaves the same way.
		/// </summary>
		internal class BuildDataStreamChannelStateDelegate1 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildDataStreamChannelStateDelegate1(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DataChannel channel) 
			{
				accessProcessReliableDataChannelStateChange(connection, channel);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processReliableDataChannelStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((DataChannel) obj);
			}
			}
		
		internal class BuildCoreTransportCandidatePairDelegate2 : java.lang.Object, IActionDelegate2, IAction2 {

			private readonly Connection connection;

			internal BuildCoreTransportCandidatePairDelegate2(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(IceTransport transport, IceCandidatePair p) 
			{
				accessProcessActiveCandidatePairChange(connection, transport, p);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processActiveCandidatePairChange";
			}
			
			public virtual void invoke(object obj1, object obj2) 
			{
				invoke((IceTransport) obj1, (IceCandidatePair) obj2);
			}
			}
		
		internal class BuildCoreTransportDtlsStateDelegate2 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildCoreTransportDtlsStateDelegate2(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DtlsTransport transport) 
			{
				accessProcessDtlsTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				// The id names the handler this class forwards to.
				// BuildCoreTransportDtlsStateDelegate1, 2 and 3 and DtlsTransportDownStateDelegate
				// all return this identical string because they share that handler.
				return "valmebex.mitavik.Connection.processDtlsTransportStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((DtlsTransport) obj);
			}
			}
		
		internal class BuildCoreTransportDtlsStateDelegate3 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildCoreTransportDtlsStateDelegate3(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DtlsTransport transport) 
			{
				accessProcessDtlsTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processDtlsTransportStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((DtlsTransport) obj);
			}
			}
		
		/// <summary>
		/// Unlike the other callbacks here, this one implements only IAction1 and has no getId.
		/// </summary>
		internal class SynchronizeContextAction : java.lang.Object, IAction1 {

			private readonly Connection connection;
			/// <summary>
			/// The array is kept as passed, not copied, so any later change the caller makes to its
			/// elements shows up in the next invocation.
			/// </summary>
			private readonly valmebex.mitavik.ISynchronizableStream[] streams;

			internal SynchronizeContextAction(valmebex.mitavik.Connection connection, valmebex.mitavik.ISynchronizableStream[] streams)
			{
				this.connection = connection;
				this.streams = streams;
			}
			
			/// <summary>
			/// Every stream in the group receives the same context instance, in array order. An
			/// empty array does nothing. A null array or a null element throws
			/// NullReferenceException, and streams after that element keep their old context.
			/// </summary>
			public virtual void invoke(SynchronizeContext context) 
			{
				foreach (ISynchronizableStream stream in streams)
				{
					stream.setSynchronizeContext(context);
				}
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((SynchronizeContext) obj);
			}
			}
		
		internal class LogRttDelegate : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal LogRttDelegate(Connection connection)
			{
				this.connection = connection;
			}
			
			/// <summary>
			/// Passes the scheduled item that fired, together with the connection, to accessLogRTT.
			/// The item is not inspected here.
			/// </summary>
			public virtual void invoke(ScheduledItem item) 
			{
				accessLogRTT(connection, item);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.logRTT";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((ScheduledItem) obj);
			}
			}
		
		/// <summary>
		/// This class forwards a stream's bandwidth adaptation policy change to the owning
		/// connection, passing the stream that changed.
		/// </summary>
		internal class BandwidthAdaptationPolicyDelegate1 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BandwidthAdaptationPolicyDelegate1(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(Stream stream) 
			{
				accessProcessBandwidthAdaptationPolicyChanged(connection, stream);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((Stream) obj);
			}
			}
		
		internal class BandwidthAdaptationPolicyDelegate2 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BandwidthAdaptationPolicyDelegate2(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(Stream stream) 
			{
				accessProcessBandwidthAdaptationPolicyChanged(connection, stream);
			}
			
			public virtual string getId() 
			{
				// All four bandwidth policy delegates return this same id and forward to the same
				// handler.
				return "valmebex.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((Stream) obj);
			}
			}
		
		internal class BandwidthAdaptationPolicyDelegate3 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BandwidthAdaptationPolicyDelegate3(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(Stream stream) 
			{
				accessProcessBandwidthAdaptationPolicyChanged(connection, stream);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((Stream) obj);
			}
			}
		
		internal class BandwidthAdaptationPolicyDelegate4 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BandwidthAdaptationPolicyDelegate4(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(Stream stream) 
			{
				accessProcessBandwidthAdaptationPolicyChanged(connection, stream);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processBandwidthAdaptationPolicyChanged";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((Stream) obj);
			}
			}
		
		/// <summary>
		/// This class forwards to the same DTLS state handler as the
		/// BuildCoreTransportDtlsStateDelegate classes.
		/// </summary>
		internal class DtlsTransportDownStateDelegate : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal DtlsTransportDownStateDelegate(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DtlsTransport transport) 
			{
				accessProcessDtlsTransportStateChange(connection, transport);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processDtlsTransportStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((DtlsTransport) obj);
			}
			}
		
		internal class BuildDataStreamChannelStateDelegate2 : java.lang.Object, IActionDelegate1, IAction1 {

			private readonly Connection connection;

			internal BuildDataStreamChannelStateDelegate2(valmebex.mitavik.Connection connection)
			{
				this.connection = connection;
			}
			
			public virtual void invoke(DataChannel channel) 
			{
				accessProcessReliableDataChannelStateChange(connection, channel);
			}
			
			public virtual string getId() 
			{
				return "valmebex.mitavik.Connection.processReliableDataChannelStateChange";
			}
			
			public virtual void invoke(object obj) 
			{
				invoke((DataChannel) obj);
			}
			}
	}
}
