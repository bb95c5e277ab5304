namespace valmebex.mitavik
{
    /// <summary>
    /// A media stream.
    /// </summary>
	public abstract class MediaStreamBase : Stream, GardaRaStream, IStream
	{
        #region Fields

        /// <summary>
        /// RenegotiationLock
        /// </summary>
        private object _renegotiationLock;

        /// <summary>
        /// RenegotiationPending
        /// </summary>
        private bool _renegotiationPending;

        /// <summary>
        /// LocalBandwidth
        /// </summary>
        private int _localBandwidth;

        /// <summary>
        /// RemoteBandwidth
        /// </summary>
        private int _remoteBandwidth;

        /// <summary>
        /// PendingLocalDirection
        /// </summary>
        private StreamDirection __pendingLocalDirection;

        /// <summary>
        /// LocalDirection
        /// </summary>
        private StreamDirection __localDirection;

        /// <summary>
        /// RemoteDirection
        /// </summary>
        private StreamDirection __remoteDirection;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a media stream base.
        /// </summary>
        /// <param name="type">The type of media stream.</param>
        public MediaStreamBase(StreamType type) : base(type)
        {
            // Guards the pending local direction and the renegotiation flag as a pair in
            // changeDirection.
            _renegotiationLock = new java.lang.Object();
            // The pending direction starts Inactive while the applied local and remote directions
            // start Unset, and getDirection reports Inactive for a local Unset.
            __pendingLocalDirection = StreamDirection.Inactive;
            setLocalDirection(StreamDirection.Unset);
            setRemoteDirection(StreamDirection.Unset);
            // Both bandwidths start at -1 until a value is set. getMaxInputBitrate returns the
            // remote value as is, so it reports -1 too.
            setLocalBandwidth(-1);
            setRemoteBandwidth(-1);
        }

        #endregion

        #region Methods

        #region Muted

        /// <summary>
        /// Gets whether the stream is muted.
        /// </summary>
        public abstract bool getMuted();

        /// <summary>
        /// Sets whether the stream is muted.
        /// </summary>
        /// <param name="b">The value.</param>
        public abstract void setMuted(bool b);

        #endregion

        #region setPendingLocalDirection

        /// <summary>
        /// Sets the pending local direction.
        /// </summary>
        /// <param name="value">The value.</param>
        protected internal virtual void setPendingLocalDirection(StreamDirection value)
        {
            __pendingLocalDirection = value;
        }

        #endregion

        #region getLocalDirection

        /// <summary>
        /// Gets local direction.
        /// </summary>
        public override StreamDirection getLocalDirection()
        {
            return __localDirection;
        }

        #endregion

        #region getRemoteDirection

        /// <summary>
        /// Gets remote direction.
        /// </summary>
        public override StreamDirection getRemoteDirection()
        {
            return __remoteDirection;
        }

        #endregion

        #region setRenegotiationPending

        /// <summary>
        /// Sets a value indicating whether or not renegotiation is pending.
        /// </summary>
        /// <param name="value"></param>
        protected internal virtual void setRenegotiationPending(bool value)
        {
            _renegotiationPending = value;
        }

        #endregion

        #region getRemoteBandwidth

        /// <summary>
        /// Gets the remote bandwidth.
        /// </summary>
        /// <returns>Returns the remote bandwidth.</returns>
        public virtual int getRemoteBandwidth()
        {
            return _remoteBandwidth;
        }

        #endregion

        #region setLocalDirection

        /// <summary>
        /// Sets local direction and raises a direction change if the overall direction changes.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void setLocalDirection(StreamDirection value)
        {
            // The overall direction is read before and after the write, so raiseDirectionChange
            // fires only when the combined result changes. With remote Inactive, moving local from
            // SendOnly to ReceiveOnly gives Inactive both times and raises nothing.
            StreamDirection incomingDirection = getDirection();
            __localDirection = value;
            StreamDirection newDirection = getDirection();
            if (!Global.equals(incomingDirection, newDirection))
            {
                raiseDirectionChange();
            }
        }

        #endregion

        #region setRemoteDirection

        /// <summary>
        /// Sets remote direction.
        /// </summary>
        /// <param name="value">The value.</param>
        internal override void setRemoteDirection(StreamDirection value)
        {
            // Same before-and-after check as setLocalDirection, so a remote change that leaves the
            // combined direction equal raises no event.
            StreamDirection incomingDirection = getDirection();
            __remoteDirection = value;
            StreamDirection newDirection = getDirection();
            if (!Global.equals(incomingDirection, newDirection))
            {
                raiseDirectionChange();
            }
        }

        #endregion

        #region getDirection

        /// <summary>
        /// Gets the overall stream direction, based on local
        /// and remote direction properties.
        /// </summary>
        /// <returns>Returns the overall stream direction.</returns>
        public override StreamDirection getDirection()
        {
            // The overall direction is the local direction seen through the remote one. When local
            // is SendReceive, a remote SendOnly means this side receives, so the two are swapped.
            StreamDirection direction = StreamDirection.Inactive;
            if (Global.equals(getLocalDirection(), StreamDirection.SendReceive))
            {
                if (Global.equals(getRemoteDirection(), StreamDirection.ReceiveOnly))
                {
                    direction = StreamDirection.SendOnly;
                }
                else if (Global.equals(getRemoteDirection(), StreamDirection.SendOnly))
                {
                    direction = StreamDirection.ReceiveOnly;
                }
                else
                {
                    // Remote SendReceive, Inactive or Unset pass through unchanged, so local
                    // SendReceive with remote Unset yields Unset, not Inactive.
                    direction = getRemoteDirection();
                }
            }
            else if (Global.equals(getLocalDirection(), StreamDirection.SendOnly))
            {
                // Local SendOnly needs a remote that can receive: remote SendReceive, ReceiveOnly
                // or Unset leaves SendOnly, and the rest yields Inactive.
                if (Global.equals(getRemoteDirection(), StreamDirection.Inactive) ||
                    Global.equals(getRemoteDirection(), StreamDirection.SendOnly))
                {
                    direction = StreamDirection.Inactive;
                }
                else
                {
                    direction = getLocalDirection();
                }
            }
            else if (Global.equals(getLocalDirection(), StreamDirection.ReceiveOnly))
            {
                // Mirror of the SendOnly case: remote SendReceive, SendOnly or Unset leaves
                // ReceiveOnly.
                if (Global.equals(getRemoteDirection(), StreamDirection.Inactive) ||
                    Global.equals(getRemoteDirection(), StreamDirection.ReceiveOnly))
                {
                    direction = StreamDirection.Inactive;
                }
                else
                {
                    direction = getLocalDirection();
                }
            }
            else
            {
                // Local Inactive or Unset always gives Inactive, whatever the remote says.
                direction = StreamDirection.Inactive;
            }
            return direction;
        }

        #endregion

        #region changeDirection

        /// <summary>
        /// Sets pending local direction.
        /// </summary>
        /// <param name="newDirection">The new direction.</param>
        public override Error changeDirection(StreamDirection newDirection)
        {
            string error = "An attempt has been made to modify exisiting media stream direction; however, existing stream capabilities do not support a new setting.";
            // Capabilities bound the new direction. Inactive allows only Inactive, SendOnly and
            // ReceiveOnly allow themselves or Inactive, and any other capability accepts every
            // value, Unset included. A rejected change returns an error and leaves pending state
            // untouched.
            if (Global.equals(getDirectionCapabilities(), StreamDirection.Inactive))
            {
                if (!Global.equals(newDirection, StreamDirection.Inactive))
                {
                    return new Error(ErrorCode.StreamDirectionInvalid, new java.lang.Exception(error));
                }
            }
            else if (Global.equals(getDirectionCapabilities(), StreamDirection.SendOnly))
            {
                if (!Global.equals(newDirection, StreamDirection.Inactive) &&
                    !Global.equals(newDirection, StreamDirection.SendOnly))
                {
                    return new Error(ErrorCode.StreamDirectionInvalid, new java.lang.Exception(error));
                }
            }
            else if (Global.equals(getDirectionCapabilities(), StreamDirection.ReceiveOnly))
            {
                if (!Global.equals(newDirection, StreamDirection.Inactive) &&
                    !Global.equals(newDirection, StreamDirection.ReceiveOnly))
                {
                    return new Error(ErrorCode.StreamDirectionInvalid, new java.lang.Exception(error));
                }
            }
            // The pending direction and the flag are written together under the lock. The applied
            // local direction is not touched, so getDirection keeps reporting the old result until
            // it is set.
            lock (_renegotiationLock)
            {
                setPendingLocalDirection(newDirection);
                setRenegotiationPending(true);
            }
            // Null means the change was accepted.
            return null;
        }

        #endregion

        #region getLabel

        /// <summary>
        /// Gets a label for the stream.
        /// </summary>
        /// <returns>Returns a label for the stream.</returns>
        public override string getLabel()
        {
            StreamType type = getType();
            if (type == StreamType.Audio) return "Audio Stream";
            if (type == StreamType.Video) return "Video Stream";
            if (type == StreamType.Application) return "Application Stream";
            if (type == StreamType.Message) return "Message Stream";
            if (type == StreamType.Text) return "Text Stream";
            // Types outside the five listed fall back to this label.
            return "Unknown Stream";
        }

        #endregion

        #region setLocalBandwidth

        /// <summary>
        /// Sets the local bandwidth.
        /// </summary>
        /// <param name="value">The bandwidth.</param>
        public virtual void setLocalBandwidth(int value)
        {
            _localBandwidth = value;
        }

        #endregion

        #region setRemoteBandwidth

        /// <summary>
        /// Sets the remote bandwidth.
        /// </summary>
        /// <param name="value">The bandwidth.</param>
        protected internal virtual void setRemoteBandwidth(int value)
        {
            _remoteBandwidth = value;
        }

        #endregion

        #region getLocalBandwidth

        /// <summary>
        /// Gets the local bandwidth.
        /// </summary>
        /// <returns>Returns the local bandwidth.</returns>
        public virtual int getLocalBandwidth()
        {
            return _localBandwidth;
        }

        #endregion

        #region getMaxInputBitrate

        /// <summary>
        /// Gets the maximum input bitrate.
        /// </summary>
        /// <returns>Returns the maximum input bitrate.</returns>
        public virtual int getMaxInputBitrate()
        {
            // The input limit is the remote bandwidth, passed through without unit conversion.
            return getRemoteBandwidth();
        }

        #endregion

        #region getPendingLocalDirection

        /// <summary>
        /// Gets the pending local direction.
        /// </summary>
        protected internal virtual StreamDirection getPendingLocalDirection()
        {
            return __pendingLocalDirection;
        }

        #endregion

        #region getRenegotiationPending

        /// <summary>
        /// Gets whether renegotiation is pending.
        /// </summary>
        protected internal virtual bool getRenegotiationPending()
        {
            return _renegotiationPending;
        }

        #endregion

        #endregion

    }
}
