/*
 * Describes an update delivered as a payload URL with a byte offset and size, header strings, a
 * reboot flag and a fingerprint, on top of OTAItemBase's version and properties. The accessors
 * only store and return these values.
 */
using IKVM.Attributes;
using IKVM.Runtime;

using j = java;

namespace com.evsazo.entities.ota {
    public class OTAUpdateEngineItem : OTAItemBase {

        internal string payloadUrl;

        /// <summary>
        /// offset and payloadSize are primitive longs, so they default to 0 rather than null, and
        /// an unset size looks the same as a size of 0.
        /// </summary>
        internal long offset;

        internal long payloadSize;

        /// <summary>
        /// The array reference itself is stored and returned, so a change to its elements by any
        /// holder is seen by all holders.
        /// </summary>
        internal string[] headers;

        internal bool reboot;

        internal string fingerPrint;

        public virtual string getFingerPrint() => fingerPrint;

        public virtual void setFingerPrint(string fingerPrint) {
            this.fingerPrint = fingerPrint;
        }

        public virtual string getPayloadUrl() => payloadUrl;

        public virtual void setPayloadUrl(string payloadUrl) {
            this.payloadUrl = payloadUrl;
        }

        public virtual long getOffset() => offset;

        public virtual void setOffset(long offset) {
            this.offset = offset;
        }

        public virtual long getPayloadSize() => payloadSize;

        public virtual void setPayloadSize(long payloadSize) {
            this.payloadSize = payloadSize;
        }

        public virtual string[] getHeaders() => headers;

        public virtual void setHeaders(string[] headers) {
            this.headers = headers;
        }

        public virtual bool isReboot() => reboot;

        public virtual void setReboot(bool reboot) {
            this.reboot = reboot;
        }

        public OTAUpdateEngineItem() {}
    }
}
