/*
 * Tracks one TURN allocation on a server: the client's transport address, credentials and
 * reservation token, the permissions and channel bindings it has installed, and a timer that
 * reports expiry. The constructor checks its required arguments and starts the lifetime through
 * updateTimeToExpiry. refresh re-enters that method to restart the timer, and close stops it.
 * Permissions and channel bindings each live in an ArrayList guarded by its own lock object. After
 * each addition the list is copied into an array that lookups read without locking. When the timer
 * fires, ExpiredCallbackDelegate calls expiredCallback, which hands the client address to the
 * onExpires action.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
namespace valmebex.mitavik {
    /// <summary>
    /// Abstract: subclasses supply the local and public addresses through the three abstract
    /// getters.
    /// </summary>
    internal abstract class TurnAllocation {
        [IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Lfm/mitavik/TurnChannelBinding;>;")]
        private java.util.ArrayList __channelBindingsList;
        private object __channelBindingsLock;
        /// <summary>
        /// Snapshot read without locking by getChannelBindings, hasChannelBindingAddress and
        /// hasChannelBindingNumber. It is replaced rather than edited, so a reader holding the old
        /// reference iterates a stable array. It starts empty and is never null.
        /// </summary>
        private valmebex.mitavik.TurnChannelBinding[] __channels;
        private valmebex.mitavik.TimeoutTimer __expirationTimer;
        /// <summary>
        /// Lifetime in seconds from the last updateTimeToExpiry call that went through. It is left
        /// unchanged when that call returns false.
        /// </summary>
        private long __lastLifetime;
        [IKVM.Attributes.SignatureAttribute("Lfm/mitavik/IAction1<Lfm/mitavik/TransportAddress;>;")]
        private valmebex.mitavik.IAction1 __onExpires;
        /// <summary>
        /// Permission snapshot, built from __permissionsList the same way __channels is built from
        /// the binding list.
        /// </summary>
        private valmebex.mitavik.TurnPermission[] __permissions;
        [IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Lfm/mitavik/TurnPermission;>;")]
        private java.util.ArrayList __permissionsList;
        private object __permissionsLock;
        private valmebex.mitavik.TransportAddress _clientAddress;
        /// <summary>
        /// Absolute UTC expiry. It starts as the construction time and is then set to now plus the
        /// lifetime.
        /// </summary>
        private java.util.Date _expires;
        private string _realm;
        private valmebex.mitavik.DataBuffer _reservation;
        private valmebex.mitavik.DataBuffer _transactionId;
        private string _username;

        public abstract string getLocalIPAddress();

        public abstract int getLocalPort();

        public abstract string getPublicIPAddress();

        /// <summary>
        /// Runs on the timer's callback through ExpiredCallbackDelegate. The state argument is
        /// ignored, and a null onExpires makes expiry silent.
        /// </summary>
        private void expiredCallback(object state) {
            if (this.__onExpires != null) {
                this.__onExpires.invoke(this.getClientAddress());
            }
        }
        /// <summary>
        /// Adds a permission for remoteIPAddress or extends an existing one, and returns true only
        /// when a new entry was created. While scanning, it removes expired entries from the list
        /// and compares addresses as strings with Global.equals. Example with permissions for X
        /// (live) and Y (expired): addPermission(X) drops Y, extends X and returns false;
        /// addPermission(Z) drops Y, appends Z and returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)127, (byte)162, (byte)110, (byte)116, (byte)120, (byte)105, (byte)109, (byte)135, (byte)111, (byte)103, (byte)235, (byte)56, (byte)234, (byte)76, (byte)115, (byte)125, (byte)120 })]
        public virtual bool addPermission(string remoteIPAddress) {
            lock (this.__permissionsLock) {
                for (int i = 0; i < ArrayListExtensions.getCount(this.__permissionsList); i++) {
                    TurnPermission permission = (TurnPermission)ArrayListExtensions.getItem(this.__permissionsList).get(i);
                    if (permission.getIsExpired()) {
                        // Removing at i shifts the next entry into slot i, so i is stepped back to
                        // avoid skipping that entry.
                        ArrayListExtensions.removeAt(this.__permissionsList, i);
                        i -= 1;
                        continue;
                    }

                    if (Global.equals(permission.getAddress(), remoteIPAddress)) {
                        permission.extendTimeToExpiry();
                        // Returning here leaves __permissions as it was, so entries pruned from
                        // the list in this pass can stay in the snapshot until the next addition.
                        // hasPermission filters them out with getIsExpired.
                        return false;
                    }
                }

                this.__permissionsList.add(new TurnPermission(remoteIPAddress));
                // The snapshot is republished inside the lock, so lock-free readers see a complete
                // array that includes the new entry.
                this.__permissions = (TurnPermission[])this.__permissionsList.toArray(new TurnPermission[0]);
            }

            return true;
        }
        /// <summary>
        /// Restarts the expiry timer for lifetime seconds. It proceeds only when there is no timer
        /// yet or when stop() on the current timer returns true. Otherwise the lifetime, expiry and
        /// timer stay as they were and it returns false.
        /// </summary>
        private bool updateTimeToExpiry(long lifetime) {
            if (this.__expirationTimer == null || this.__expirationTimer.stop()) {
                this.__lastLifetime = lifetime;
                // Example: a lifetime of 600 sets _expires to now plus 600 seconds and starts the
                // timer with 600000 ms.
                this._expires = DateExtensions.addSeconds(DateExtensions.getUtcNow(), lifetime);
                // A fresh timer is created on every pass instead of reusing the stopped one.
                this.__expirationTimer = new valmebex.mitavik.TimeoutTimer(new ExpiredCallbackDelegate(this), null);
                try {
                    // lifetime * 1000 is computed as a long and then cast to int, so it keeps its
                    // value only for lifetimes up to 2147483 seconds.
                    this.__expirationTimer.start((int)(lifetime * 1000L));
                } catch (System.Exception ex) {
                    // Only exceptions that map to java.lang.Exception are logged and swallowed;
                    // any other exception is rethrown. After a logged failure the method still
                    // returns true, and the new timer stays assigned.
                    java.lang.Exception exception = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (exception == null) {
                        throw;
                    }

                    Log.error("Could not start TURN allocation expiration timer.", exception);
                }

                return true;
            }

            return false;
        }
        private void setTransactionId(valmebex.mitavik.DataBuffer value) {
            this._transactionId = value;
        }
        private void setReservation(valmebex.mitavik.DataBuffer value) {
            this._reservation = value;
        }
        private void setClientAddress(valmebex.mitavik.TransportAddress value) {
            this._clientAddress = value;
        }
        private void setUsername(string value) {
            this._username = value;
        }
        private void setRealm(string value) {
            this._realm = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)122, (byte)162, (byte)105, (byte)109, (byte)136 })]
        public virtual void close() {
            if (this.__expirationTimer != null) {
                this.__expirationTimer.stop();
                this.__expirationTimer = null;
            }
        }
        [IKVM.Attributes.LineNumberTableAttribute(96)]
        public virtual valmebex.mitavik.TurnChannelBinding[] getChannelBindings() {
            return this.__channels;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(104)]
        public virtual bool getIsExpired() {
            return DateExtensions.getTicks(DateExtensions.getUtcNow()) > DateExtensions.getTicks(this._expires);
        }
        [IKVM.Attributes.LineNumberTableAttribute(100)]
        public virtual valmebex.mitavik.TransportAddress getClientAddress() {
            return this._clientAddress;
        }
        [IKVM.Attributes.LineNumberTableAttribute(108)]
        public virtual long getLastLifetime() {
            return this.__lastLifetime;
        }
        [IKVM.Attributes.LineNumberTableAttribute(116)]
        public virtual valmebex.mitavik.TurnPermission[] getPermissions() {
            return this.__permissions;
        }
        [IKVM.Attributes.LineNumberTableAttribute(122)]
        public virtual string getRealm() {
            return this._realm;
        }
        [IKVM.Attributes.LineNumberTableAttribute(126)]
        public virtual valmebex.mitavik.DataBuffer getReservation() {
            return this._reservation;
        }
        [IKVM.Attributes.LineNumberTableAttribute(130)]
        public virtual valmebex.mitavik.DataBuffer getTransactionId() {
            return this._transactionId;
        }
        [IKVM.Attributes.LineNumberTableAttribute(134)]
        public virtual string getUsername() {
            return this._username;
        }
        /// <summary>
        /// Returns the channel number bound to remoteAddress, or 0 when no unexpired binding
        /// matches, so 0 means "none". The snapshot is read once into a local, so a concurrent
        /// republish cannot swap the array mid-loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)108, (byte)130, (byte)117, (byte)119, (byte)10, (byte)231, (byte)69 })]
        public virtual int hasChannelBindingAddress(valmebex.mitavik.TransportAddress remoteAddress) {
            valmebex.mitavik.TurnChannelBinding[] channels = this.__channels;
            int count = channels.Length;
            for (int i = 0; i < count; i++) {
                valmebex.mitavik.TurnChannelBinding channelBinding = channels[i];
                if (channelBinding.getAddress().equals(remoteAddress) && !channelBinding.getIsExpired()) {
                    return channelBinding.getChannelNumber();
                }
            }

            return 0;
        }
        /// <summary>
        /// Reverse lookup: returns the address bound to channelNumber if that binding is unexpired,
        /// otherwise null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)106, (byte)162, (byte)117, (byte)114, (byte)10, (byte)231, (byte)69 })]
        public virtual valmebex.mitavik.TransportAddress hasChannelBindingNumber(int channelNumber) {
            valmebex.mitavik.TurnChannelBinding[] channels = this.__channels;
            int count = channels.Length;
            for (int i = 0; i < count; i++) {
                valmebex.mitavik.TurnChannelBinding channelBinding = channels[i];
                if (channelBinding.getChannelNumber() == channelNumber && !channelBinding.getIsExpired()) {
                    return channelBinding.getAddress();
                }
            }

            return null;
        }
        /// <summary>
        /// True when an unexpired permission exists for remoteIPAddress. It scans the snapshot
        /// without locking, like the channel lookups.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)103, (byte)66, (byte)117, (byte)119, (byte)3, (byte)231, (byte)69 })]
        public virtual bool hasPermission(string remoteIPAddress) {
            valmebex.mitavik.TurnPermission[] permissions = this.__permissions;
            int count = permissions.Length;
            for (int i = 0; i < count; i++) {
                valmebex.mitavik.TurnPermission permission = permissions[i];
                if (Global.equals(permission.getAddress(), remoteIPAddress) && !permission.getIsExpired()) {
                    return true;
                }
            }

            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(165)]
        public virtual bool refresh(long lifetime) {
            return this.updateTimeToExpiry(lifetime);
        }
        /// <summary>
        /// Binds channelNumber to xorRemoteAddress, or extends a matching binding. Returns null on
        /// success, or a BadRequestError when the address or the number is already taken.
        /// remoteAddress appears only in log and error text. Each live entry is checked in order:
        /// exact match, then same address, then same number. Example with a live binding (A, 5):
        /// (A, 5) extends it and returns null; (A, 6) fails as bound to a different channel; (B, 5)
        /// fails as number in use; (B, 6) is appended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)137, (byte)98, (byte)110, (byte)116, (byte)120, (byte)105, (byte)109, (byte)170, (byte)120, (byte)103, (byte)104, (byte)159, (byte)8, (byte)142, (byte)111, (byte)115, (byte)104, (byte)136, (byte)148, (byte)106, (byte)115, (byte)104, (byte)136, (byte)241, (byte)38, (byte)234, (byte)94, (byte)116, (byte)125, (byte)110, (byte)124, (byte)104, (byte)159, (byte)8 })]
        public virtual valmebex.mitavik.stun.Error addChannelBinding(valmebex.mitavik.TransportAddress xorRemoteAddress, int channelNumber, valmebex.mitavik.TransportAddress remoteAddress) {
            lock (this.__channelBindingsLock) {
                for (int i = 0; i < ArrayListExtensions.getCount(this.__channelBindingsList); i++) {
                    TurnChannelBinding channelBinding = (TurnChannelBinding)ArrayListExtensions.getItem(this.__channelBindingsList).get(i);
                    // Expired bindings are dropped before comparing, so their address and number
                    // become free for this request.
                    if (channelBinding.getIsExpired()) {
                        ArrayListExtensions.removeAt(this.__channelBindingsList, i);
                        i -= 1;
                        continue;
                    }

                    // The exact-pair test comes first, so repeating an existing binding refreshes
                    // it instead of hitting the conflict checks below.
                    if (channelBinding.getChannelNumber() == channelNumber && channelBinding.getAddress().equals(xorRemoteAddress)) {
                        channelBinding.extendTimeToExpiry();
                        if (Log.getIsDebugEnabled()) {
                            Log.debug(StringExtensions.format("Extending {0}:{1} allocation channel binding for {2}.", xorRemoteAddress.getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(channelNumber)), remoteAddress.toString()));
                        }

                        return null;
                    }

                    if (channelBinding.getAddress().equals(xorRemoteAddress)) {
                        string errorMessage = StringExtensions.format("Could not process channel-bind request for {0} - address is bound to a different channel number.", remoteAddress.toString());
                        if (Log.getIsErrorEnabled()) {
                            Log.error(errorMessage);
                        }

                        valmebex.mitavik.stun.BadRequestError error = new valmebex.mitavik.stun.BadRequestError(errorMessage);
                        return error;
                    }

                    if (channelBinding.getChannelNumber() == channelNumber) {
                        string inUseMessage = StringExtensions.format("Could not process channel-bind request for {0} - channel number is already in use.", remoteAddress.toString());
                        if (Log.getIsErrorEnabled()) {
                            Log.error(inUseMessage);
                        }

                        valmebex.mitavik.stun.BadRequestError inUseError = new valmebex.mitavik.stun.BadRequestError(inUseMessage);
                        return inUseError;
                    }
                }

                this.__channelBindingsList.add(new TurnChannelBinding(xorRemoteAddress, channelNumber));
                this.__channels = (TurnChannelBinding[])this.__channelBindingsList.toArray(new TurnChannelBinding[0]);
                // A new binding also installs or extends a permission for the peer's IP. This
                // takes the permissions lock while the channel-binding lock is held, so the lock
                // order here is channel bindings first, then permissions.
                this.addPermission(xorRemoteAddress.getIPAddress());
            }

            // This log runs after the lock is released, and only the new-binding path reaches it.
            if (Log.getIsDebugEnabled()) {
                Log.debug(StringExtensions.format("Adding {0}:{1} allocation channel binding for {2}.", xorRemoteAddress.getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(channelNumber)), remoteAddress.toString()));
            }

            return null;
        }
        /// <summary>
        /// The collections, empty snapshots and lock objects are set up before the null checks.
        /// transactionId, clientAddress, username and realm must be non-null or a RuntimeException
        /// is thrown; reservation and onExpires may be null. The buffers are stored re-wrapped from
        /// toArray() with their endianness kept.
        /// </summary>
        [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/DataBuffer;Lfm/mitavik/DataBuffer;Lfm/mitavik/TransportAddress;Ljava/lang/String;Ljava/lang/String;JLfm/mitavik/IAction1<Lfm/mitavik/TransportAddress;>;)V")]
        public TurnAllocation(valmebex.mitavik.DataBuffer transactionId, valmebex.mitavik.DataBuffer reservation, valmebex.mitavik.TransportAddress clientAddress, string username, string realm, long lifetime, valmebex.mitavik.IAction1 onExpires) {
            this._expires = new java.util.Date();
            this.__permissionsList = new java.util.ArrayList();
            this.__channelBindingsList = new java.util.ArrayList();
            this.__permissions = new TurnPermission[0];
            this.__channels = new TurnChannelBinding[0];
            this.__permissionsLock = new object();
            this.__channelBindingsLock = new object();
            if (transactionId == null) {
                throw new java.lang.RuntimeException(new java.lang.Exception("transactionId cannot be null"));
            }

            if (clientAddress == null) {
                throw new java.lang.RuntimeException(new java.lang.Exception("clientAddress cannot be null"));
            }

            if (username == null) {
                throw new java.lang.RuntimeException(new java.lang.Exception("username cannot be null"));
            }

            if (realm == null) {
                throw new java.lang.RuntimeException(new java.lang.Exception("realm cannot be null"));
            }

            this.setTransactionId(transactionId != null ? DataBuffer.wrap(transactionId.toArray(), transactionId.getLittleEndian()) : transactionId);
            this.setReservation(reservation != null ? DataBuffer.wrap(reservation.toArray(), reservation.getLittleEndian()) : reservation);
            this.setClientAddress(clientAddress);
            this.setUsername(username);
            this.setRealm(realm);
            this.__onExpires = onExpires;
            // Runs last, so the timer starts only after every field is set. The timer is still
            // null here, so updateTimeToExpiry always proceeds and its result can be ignored.
            this.updateTimeToExpiry(lifetime);
        }

        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IActionDelegate1<Ljava/lang/Object;>;")]
        internal class ExpiredCallbackDelegate : valmebex.mitavik.IActionDelegate1, valmebex.mitavik.IAction1 {
            internal valmebex.mitavik.TurnAllocation allocation;

            internal ExpiredCallbackDelegate(valmebex.mitavik.TurnAllocation allocation) {
                this.allocation = allocation;
            }

            public virtual string getId() {
                return "fm.mitavik.TurnAllocation.expiredCallback";
            }

            public virtual void invoke(object state) {
                this.allocation.expiredCallback(state);
            }
        }
    }
}
