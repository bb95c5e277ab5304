/*
 * Carries what is needed to start a remote view: a session string, a port, a host name and an
 * optional property map. The three-argument constructor leaves props null, and the four-argument
 * one sets all four fields. The empty constructor leaves the strings and the map null and port at
 * 0, with setters to fill them later.
 */
namespace com.evsazo.entities.ws {
    public class WSDevicePayloadStartRemoteView : WSDevicePayload {
        internal string session;

        /// <summary>
        /// Primitive int, so an unset port reads as 0 rather than null. No range check is made, so
        /// any int, including a negative one, is stored as given.
        /// </summary>
        internal int port;

        internal string janusHost;

        /// <summary>
        /// Raw HashMap that is stored and returned by reference. getProps hands out the same
        /// instance that was passed in, so later changes to that map by any holder are visible
        /// here.
        /// </summary>
        internal java.util.HashMap props;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 139, 162, 105, 104, 104, 104})]
        public WSDevicePayloadStartRemoteView(string session, int port, string janusHost) {
            // No validation is done: null strings and a port of 0 are kept exactly as passed.
            this.session = session;
            this.port = port;
            this.janusHost = janusHost;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 137, 98, 105, 104, 104, 104, 105})]
        public WSDevicePayloadStartRemoteView(string session, int port, string janusHost, java.util.HashMap props) {
            // Same assignments as the three-argument constructor, plus props. Passing null for
            // props gives the same object as that constructor.
            this.session = session;
            this.port = port;
            this.janusHost = janusHost;
            this.props = props;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 135, 66, 137})]
        public WSDevicePayloadStartRemoteView() {
        }

        [IKVM.Attributes.LineNumberTableAttribute(33)]
        public virtual java.util.HashMap getProps() {
            return this.props;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 133, 98, 104})]
        public virtual void setProps(java.util.HashMap props) {
            this.props = props;
        }

        [IKVM.Attributes.LineNumberTableAttribute(41)]
        public virtual string getSession() {
            return this.session;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 131, 98, 104})]
        public virtual void setSession(string session) {
            this.session = session;
        }

        [IKVM.Attributes.LineNumberTableAttribute(49)]
        public virtual int getPort() {
            return this.port;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 129, 98, 104})]
        public virtual void setPort(int port) {
            this.port = port;
        }

        [IKVM.Attributes.LineNumberTableAttribute(57)]
        public virtual string getJanusHost() {
            return this.janusHost;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 127, 98, 104})]
        public virtual void setJanusHost(string janusHost) {
            this.janusHost = janusHost;
        }
    }
}
