/*
 * Carries one received payload to the receive handler. raiseDataBytes fills only the bytes and
 * raiseDataString only the string, so the other stays null. Remote connection info can be recorded
 * internally, but this class has no getter for it.
 */
namespace valmebex.mitavik
{
    public class DataChannelReceiveArgs : java.lang.Object
    {
        private object __remoteConnectionInfo;
        private DataBuffer _dataBytes;
        private string _dataString;

        public virtual DataBuffer getDataBytes()
        {
            return this._dataBytes;
        }

        public virtual string getDataString()
        {
            return this._dataString;
        }

        internal virtual void recordRemoteConnectionInfo(object remoteConnectionInfo)
        {
            this.__remoteConnectionInfo = remoteConnectionInfo;
        }

        public virtual void setDataBytes(DataBuffer value)
        {
            this._dataBytes = value;
        }

        public virtual void setDataString(string value)
        {
            this._dataString = value;
        }
    }
}
