/*
 * Carries the data for a browser connect as a payload: a browser WebSocket id, a host address and
 * an optional map of properties. The two-argument constructor sets the id and address and leaves
 * props null until setProps is called. The no-argument constructor leaves all three null, so
 * callers fill them through the setters afterwards.
 */
namespace com.evsazo.entities.ws {
    public class WSDevicePayloadBrowserConnect : WSDevicePayload {
        internal string browserWSID;

        internal string wsHostAddress;

        /// <summary>
        /// Raw HashMap with no key or value types declared. getProps returns this same instance
        /// rather than a copy, so changes made through the returned map show up in this payload.
        /// </summary>
        internal java.util.HashMap props;

        [IKVM.Attributes.LineNumberTableAttribute(15)]
        public virtual java.util.HashMap getProps() {
            return this.props;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 138, 162, 104})]
        public virtual void setProps(java.util.HashMap props) {
            this.props = props;
        }

        [IKVM.Attributes.LineNumberTableAttribute(23)]
        public virtual string getBrowserWSID() {
            return this.browserWSID;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 136, 162, 104})]
        public virtual void setBrowserWSID(string browserWSID) {
            this.browserWSID = browserWSID;
        }

        [IKVM.Attributes.LineNumberTableAttribute(31)]
        public virtual string getWsHostAddress() {
            return this.wsHostAddress;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 134, 162, 104})]
        public virtual void setWsHostAddress(string wsHostAddress) {
            this.wsHostAddress = wsHostAddress;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 133, 130, 105, 104, 104})]
        public WSDevicePayloadBrowserConnect(string browserWSID, string wsHostAddress) {
            // Nothing is checked here, so null strings are stored as passed.
            this.browserWSID = browserWSID;
            this.wsHostAddress = wsHostAddress;
        }

        /// <summary>
        /// Leaves browserWSID, wsHostAddress and props null; the getters return null until the
        /// matching setter runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 132, 162, 105})]
        public WSDevicePayloadBrowserConnect() {
        }
    }
}
