/*
 * Three timeout callbacks for connectAsync, sendAsync and receiveAsync each capture the TcpSocket
 * and that operation's argument object. When invoked, whatever the state argument, each first
 * reports a failure through the matching raise result method with a timed-out java.lang.Exception
 * and true as the last argument, then calls the matching closeAfter timeout method with the same
 * socket and arguments.
 */
namespace valmebex
{
	using System;
	using System.Net.Sockets;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.io;
	using java.lang;
	using File = java.io.File;
	
	public partial class TcpSocket : java.lang.Object
	{
		[SpecialName]
		[Signature("Lfm/SingleAction<Ljava/lang/Object;>;")]
		[EnclosingMethod(null, "connectAsync", "(Lfm.TcpConnectArgs;)V")]
		internal partial class ConnectTimeoutAction : SingleAction
		{
			[LineNumberTable(238)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal ConnectTimeoutAction(TcpSocket socket, TcpConnectArgs connectArgs)
			{
				this.socket = socket;
				this.connectArgs = connectArgs;
			}
			
			[LineNumberTable(new byte[]
			{
				159, 82, 98, 125, 116
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object state)
			{
				// The result is raised before the close call, so the connect result handler learns
				// of the timeout before closeAfterConnectTimeout runs; the state argument is not
				// read.
				TcpSocket.raiseConnectResult(socket, connectArgs, new java.lang.Exception("Socket connect timed out."), true);
				TcpSocket.closeAfterConnectTimeout(socket, connectArgs);
			}
		}
		
		[SpecialName]
		[Signature("Lfm/SingleAction<Ljava/lang/Object;>;")]
		[EnclosingMethod(null, "sendAsync", "(Lfm.TcpSendArgs;)V")]
		internal partial class SendTimeoutAction : SingleAction
		{
			[LineNumberTable(290)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal SendTimeoutAction(TcpSocket socket, TcpSendArgs sendArgs)
			{
				this.socket = socket;
				this.sendArgs = sendArgs;
			}
			
			[LineNumberTable(new byte[]
			{
				159, 69, 98, 125, 116
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object state)
			{
				// Send follows the same order: the timeout result goes out first, then
				// closeAfterSendTimeout runs with the same socket and arguments.
				TcpSocket.raiseSendResult(socket, sendArgs, new java.lang.Exception("Socket send timed out."), true);
				TcpSocket.closeAfterSendTimeout(socket, sendArgs);
			}
		}
		
		[SpecialName]
		[Signature("Lfm/SingleAction<Ljava/lang/Object;>;")]
		[EnclosingMethod(null, "receiveAsync", "(Lfm.TcpReceiveArgs;)V")]
		internal partial class ReceiveTimeoutAction : SingleAction
		{
			[LineNumberTable(339)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal ReceiveTimeoutAction(TcpSocket socket, TcpReceiveArgs receiveArgs)
			{
				this.socket = socket;
				this.receiveArgs = receiveArgs;
			}
			
			[LineNumberTable(new byte[]
			{
				159, 57, 130, 125, 116
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void invoke(object state)
			{
				// Receive also reports before closing; the message text differs per operation, so
				// it shows which of the three timers fired.
				TcpSocket.raiseReceiveResult(socket, receiveArgs, new java.lang.Exception("Socket receive timed out."), true);
				TcpSocket.closeAfterReceiveTimeout(socket, receiveArgs);
			}
		}
	}
}
