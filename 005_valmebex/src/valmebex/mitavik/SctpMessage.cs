/*
 * Holds one user message: its payload buffer, stream id, payload type and unordered flag, plus
 * optional outcome callbacks. Code that handles the message reports the result through the
 * internal raiseSuccess or raiseFailure, which call the matching callback only if one was set.
 */
using System;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpMessage : java.lang.Object
    {
        private IAction1 _onFailure;
        private IAction0 _onSuccess;
        private DataBuffer _payload;
        private long _payloadType;
        private int _streamId;
        private bool _unordered;

        public SctpMessage(DataBuffer payload, int streamId)
        {
            this.setPayload(payload);
            this.setStreamId(streamId);
        }

        public virtual void setUnordered(bool value)
        {
            this._unordered = value;
        }

        public virtual void setOnSuccess(IAction0 value)
        {
            this._onSuccess = value;
        }

        public virtual void setOnFailure(IAction1 value)
        {
            this._onFailure = value;
        }

        public virtual void setPayloadType(long value)
        {
            this._payloadType = value;
        }

        internal virtual void setStreamId(int value)
        {
            this._streamId = value;
        }

        public virtual long getPayloadType()
        {
            return this._payloadType;
        }

        public virtual DataBuffer getPayload()
        {
            return this._payload;
        }

        public virtual int getStreamId()
        {
            return this._streamId;
        }

        /// <summary>
        /// The callback getters are private; the callbacks are read only by raiseFailure and
        /// raiseSuccess.
        /// </summary>
        private IAction1 getOnFailure()
        {
            return this._onFailure;
        }

        private IAction0 getOnSuccess()
        {
            return this._onSuccess;
        }

        public virtual void setPayload(DataBuffer value)
        {
            this._payload = value;
        }

        public virtual bool getUnordered()
        {
            return this._unordered;
        }

        /// <summary>
        /// Does nothing when no failure callback is set. Otherwise the exception is passed as the
        /// callback's only argument.
        /// </summary>
        internal virtual void raiseFailure(java.lang.Exception exception)
        {
            IAction1 onFailure = this.getOnFailure();
            if (onFailure != null)
            {
                onFailure.invoke(exception);
            }
        }

        /// <summary>
        /// Neither raise method clears its callback, so a second call invokes the callback again.
        /// </summary>
        internal virtual void raiseSuccess()
        {
            IAction0 onSuccess = this.getOnSuccess();
            if (onSuccess != null)
            {
                onSuccess.invoke();
            }
        }
    }
}
