/*
 * Abstract base for stream sockets on top of ManagedSocket. Subclasses supply accept, connect,
 * send, receive and the endpoint queries. This class stores a receive success/failure callback
 * pair and provides raise helpers that call a given callback only when it is non-null. Accept,
 * connect and sendAsync take their callbacks on each call, while receiveAsync takes only a
 * timeout, and the only receive callbacks held here are the stored pair. Each failure callback for
 * connect, receive and send gets the exception plus a boxed Boolean for the timed-out flag.
 */
using System;
namespace valmebex.mitavik
{
    public abstract class StreamSocket : valmebex.mitavik.ManagedSocket
    {
        /// <summary>
        /// Receives a DataBuffer on success. It stays null until setOnReceiveSuccess is called.
        /// </summary>
        [global::IKVM.Attributes.Signature("Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        private valmebex.mitavik.IAction1 _onReceiveSuccess;
        
        /// <summary>
        /// Receives the exception and a boxed Boolean timed-out flag. It stays null until set.
        /// </summary>
        [global::IKVM.Attributes.Signature("Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;")]
        private valmebex.mitavik.IAction2 _onReceiveFailure;
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 79, 98, 104 })]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;)V")]
        public virtual void setOnReceiveSuccess(valmebex.mitavik.IAction1 value)
        {
            // Replaces any earlier callback, and null clears it. Only one callback is held, so
            // callers do not add up.
            this._onReceiveSuccess = value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 81, 66, 104 })]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;)V")]
        public virtual void setOnReceiveFailure(valmebex.mitavik.IAction2 value)
        {
            this._onReceiveFailure = value;
        }
        
        /// <summary>
        /// Returns null if no failure callback was ever set.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(41)]
        [global::IKVM.Attributes.Signature("()Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;")]
        public virtual valmebex.mitavik.IAction2 getOnReceiveFailure()
        {
            return this._onReceiveFailure;
        }
        
        [global::IKVM.Attributes.LineNumberTable(50)]
        [global::IKVM.Attributes.Signature("()Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;")]
        public virtual valmebex.mitavik.IAction1 getOnReceiveSuccess()
        {
            return this._onReceiveSuccess;
        }
        
        /// <summary>
        /// A null callback drops the notification without error. Nothing catches exceptions here,
        /// so an exception thrown by the callback reaches whoever called this method.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 118, 66, 100, 138 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Ljava/lang/Exception;)V")]
        protected internal virtual void raiseAcceptFailure(valmebex.mitavik.IAction1 callback, global::java.lang.Exception exception)
        {
            if (callback != null)
            {
                callback.invoke(exception);
            }
        }
        
        /// <summary>
        /// Passes the accepted socket to the callback. It does nothing when callback is null.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 115, 98, 100, 138 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/StreamSocket;>;Lfm/mitavik/StreamSocket;)V")]
        protected internal virtual void raiseAcceptSocket(valmebex.mitavik.IAction1 callback, valmebex.mitavik.StreamSocket socket)
        {
            if (callback != null)
            {
                callback.invoke(socket);
            }
        }
        
        /// <summary>
        /// Same null check as the other raise methods. It takes no arguments, to match IAction0.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 112, 98, 100, 137 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual void raiseAcceptSuccess(valmebex.mitavik.IAction0 callback)
        {
            if (callback != null)
            {
                callback.invoke();
            }
        }
        
        /// <summary>
        /// timedOut is boxed with Boolean.valueOf because IAction2 passes objects. This matches the
        /// Boolean in the failure callback signature.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 108, 97, 67, 100, 144 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;Ljava/lang/Exception;Z)V")]
        protected internal virtual void raiseConnectFailure(valmebex.mitavik.IAction2 callback, global::java.lang.Exception exception, bool timedOut)
        {
            if (callback != null)
            {
                callback.invoke(exception, global::java.lang.Boolean.valueOf(timedOut));
            }
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 105, 98, 100, 137 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual void raiseConnectSuccess(valmebex.mitavik.IAction0 callback)
        {
            if (callback != null)
            {
                callback.invoke();
            }
        }
        
        /// <summary>
        /// Same shape as raiseConnectFailure. It can be given getOnReceiveFailure() or any other
        /// matching callback.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 101, 97, 67, 100, 144 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;Ljava/lang/Exception;Z)V")]
        protected internal virtual void raiseReceiveFailure(valmebex.mitavik.IAction2 callback, global::java.lang.Exception exception, bool timedOut)
        {
            if (callback != null)
            {
                callback.invoke(exception, global::java.lang.Boolean.valueOf(timedOut));
            }
        }
        
        /// <summary>
        /// Passes the received buffer to the callback. It does nothing when callback is null.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 98, 130, 100, 138 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction1<Lfm/mitavik/DataBuffer;>;Lfm/mitavik/DataBuffer;)V")]
        protected internal virtual void raiseReceiveSuccess(valmebex.mitavik.IAction1 callback, valmebex.mitavik.DataBuffer buffer)
        {
            if (callback != null)
            {
                callback.invoke(buffer);
            }
        }
        
        /// <summary>
        /// Boxes timedOut like the other failure raisers, and it skips a null callback.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 94, 129, 67, 100, 144 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;Ljava/lang/Exception;Z)V")]
        protected internal virtual void raiseSendFailure(valmebex.mitavik.IAction2 callback, global::java.lang.Exception exception, bool timedOut)
        {
            if (callback != null)
            {
                callback.invoke(exception, global::java.lang.Boolean.valueOf(timedOut));
            }
        }
        
        /// <summary>
        /// Invokes the success callback when one is given; a null callback is ignored.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 91, 130, 100, 137 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual void raiseSendSuccess(valmebex.mitavik.IAction0 callback)
        {
            if (callback != null)
            {
                callback.invoke();
            }
        }
        
        /// <summary>
        /// Only subclasses and code in the same assembly can construct a StreamSocket. Both receive
        /// callbacks start null.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 78, 98, 105 })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal StreamSocket()
        {
        }
        
        /// <summary>
        /// The three callbacks have the shapes that raiseAcceptSuccess, raiseAcceptFailure and
        /// raiseAcceptSocket accept.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/IAction0;Lfm/mitavik/IAction1<Ljava/lang/Exception;>;Lfm/mitavik/IAction1<Lfm/mitavik/StreamSocket;>;)V")]
        public abstract void acceptAsync(valmebex.mitavik.IAction0 onSuccess, valmebex.mitavik.IAction1 onFailure, valmebex.mitavik.IAction1 onAcceptSocket);
        
        /// <summary>
        /// Takes both an IP address and a hostname, plus a port and a timeout. Its callbacks have
        /// the shapes raiseConnectSuccess and raiseConnectFailure accept.
        /// </summary>
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;Ljava/lang/String;IILfm/mitavik/IAction0;Lfm/mitavik/IAction2<Ljava/lang/E"
            + "xception;Ljava/lang/Boolean;>;)V")]
        public abstract void connectAsync(string remoteIPAddress, string remoteHostname, int remotePort, int timeout, valmebex.mitavik.IAction0 onSuccess, valmebex.mitavik.IAction2 onFailure);
        
        public abstract string getRemoteHostname();
        
        public abstract string getRemoteIPAddress();
        
        public abstract int getRemotePort();
        
        public abstract bool getSecure();
        
        public abstract bool getServer();
        
        /// <summary>
        /// The blocking counterpart of sendAsync: it returns a bool and takes no callbacks.
        /// </summary>
        public abstract bool send(valmebex.mitavik.DataBuffer buffer);
        
        [global::IKVM.Attributes.Signature("(Lfm/mitavik/DataBuffer;ILfm/mitavik/IAction0;Lfm/mitavik/IAction2<Ljava/lang/Exception;Ljava/lang/Boolean;>;)V")]
        public abstract void sendAsync(valmebex.mitavik.DataBuffer buffer, int timeout, valmebex.mitavik.IAction0 onSuccess, valmebex.mitavik.IAction2 onFailure);
        
        /// <summary>
        /// Unlike the other async operations, this takes no callbacks; the success/failure pair
        /// stored on this socket is the only receive callback state here.
        /// </summary>
        public abstract void receiveAsync(int timeout);
    }
}
