/*
 * Abstract base for datagram sockets built on ManagedSocket: subclasses supply sending,
 * asynchronous receiving and a limit on queued packets, while the two protected helpers give them
 * a common way to report a receive result. A subclass that finishes a receive calls
 * raiseReceiveSuccess with the buffer, address and port, or raiseReceiveFailure with the
 * exception, and each helper does nothing when no callback was passed.
 */
using java.lang;
using System;

namespace valmebex.mitavik
{
    public abstract class DatagramSocket : ManagedSocket
    {
        public abstract int getMaxQueuedPackets();

        /// <summary>
        /// The first callback takes a DataBuffer, a string address and a boxed Integer port, and
        /// the second takes the exception; these match the argument shapes the raise helpers below
        /// pass on.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction3<Lfm/mitavik/DataBuffer;Ljava/lang/String;Ljava/lang/Integer;>;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;)V")]
        public abstract void receiveAsync(global::valmebex.mitavik.IAction3 ia1, global::valmebex.mitavik.IAction1 ia2);

        public abstract int send(global::valmebex.mitavik.DataBuffer db, string str, int i);

        public abstract void setMaxQueuedPackets(int i);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 140, 130, 105
        })]
        protected internal DatagramSocket()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Ljava/lang/Exception;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 135, 98, 100, 138
        })]
        protected internal virtual void raiseReceiveFailure(global::valmebex.mitavik.IAction1 callback, global::java.lang.Exception exception)
        {
            if (callback != null)
            {
                // With a null callback the exception is simply dropped; nothing is thrown.
                callback.invoke((object)exception);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction3<Lfm/mitavik/DataBuffer;Ljava/lang/String;Ljava/lang/Integer;>;Lfm/mitavik/DataBuffer;Ljava/lang/String;I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 131, 66, 100, 146
        })]
        protected internal virtual void raiseReceiveSuccess(global::valmebex.mitavik.IAction3 callback, global::valmebex.mitavik.DataBuffer buffer, string ipAddress, int port)
        {
            if (callback != null)
            {
                // The port is boxed with Integer.valueOf because the callback takes object
                // arguments.
                callback.invoke((object)buffer, (object)ipAddress, (object)global::java.lang.Integer.valueOf(port));
            }
        }
    }
}
