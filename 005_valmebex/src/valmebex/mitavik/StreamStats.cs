/*
 * Holds a stream's type and its transport statistics on top of the BaseStats fields, and maps both
 * to and from JSON. deserializeProperties receives one key and its raw JSON value at a time. It
 * turns a "type" string into a StreamType constant and "transport" JSON into a TransportStats.
 * serializeProperties writes both back after the base fields. The host, reflexive and relayed
 * flags are read through from the transport and are false when none is set.
 */
namespace valmebex.mitavik
{
    public abstract class StreamStats : BaseStats
    {
        private TransportStats _transport;
        private StreamType _type;

        protected internal StreamStats()
        {
        }

        internal virtual void setType(valmebex.mitavik.StreamType value)
        {
            _type = value;
        }
        
        internal virtual void setTransport(valmebex.mitavik.TransportStats value)
        {
            _transport = value;
        }
        
        public virtual valmebex.mitavik.TransportStats getTransport()
        {
            return _transport;
        }
        
        public virtual valmebex.mitavik.StreamType getType()
        {
            return _type;
        }
        
        public virtual bool getIsHost()
        {
            // With no transport set there is nothing to ask, so all three flag getters return
            // false rather than throwing.
            TransportStats transport = this.getTransport();
            if (transport == null)
                return false;
            return transport.getIsHost();
        }
        
        public virtual bool getIsReflexive()
        {
            TransportStats transport = this.getTransport();
            if (transport == null)
                return false;
            return transport.getIsReflexive();
        }
        
        public virtual bool getIsRelayed()
        {
            TransportStats transport = this.getTransport();
            if (transport == null)
                return false;
            return transport.getIsRelayed();
        }
        
        /// <summary>
        /// Any string not listed, including null, falls back to Text, so "text" and an unknown
        /// value like "data" both become Text.
        /// </summary>
        private StreamType typeFromString(string typeString)
        {
            if (typeString == "audio") {
                return StreamType.Audio;
            } else if (typeString == "video") {
                return StreamType.Video;
            } else if (typeString == "application") {
                return StreamType.Application;
            } else if (typeString == "message") {
                return StreamType.Message;
            } else if (typeString == "text") {
                return StreamType.Text;
            }
            return StreamType.Text;
        }
        
        private string typeToString(valmebex.mitavik.StreamType type)
        {
            // Compares against the singleton constants by reference; a null type matches none of
            // them and yields null.
            if (type == StreamType.Audio) {
                return "audio";
            } else if (type == StreamType.Video) {
                return "video";
            } else if (type == StreamType.Application) {
                return "application";
            } else if (type == StreamType.Message) {
                return "message";
            } else if (type == StreamType.Text) {
                return "text";
            } else {
                return null;
            }
        }
        
        protected internal override void deserializeProperties(string key, string valueJson)
        {
            // Base keys are handled first, and only "type" and "transport" are added here; other
            // keys are left to the base call.
            base.deserializeProperties(key, valueJson);
            if (key != null) {
                if (Global.equals(key, "type")) {
                    this.setType(this.typeFromString(valmebex.mitavik.JsonSerializer.deserializeString(valueJson)));
                } else if (Global.equals(key, "transport")) {
                    this.setTransport(TransportStats.fromJson(valueJson));
                }
            }
        }
        
        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            // The type is written on every call, even when it was never set, while transport is
            // added only when present.
            HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "type", valmebex.mitavik.JsonSerializer.serializeString(typeToString(this.getType())));
            if (this.getTransport() != null)
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "transport", TransportStats.toJson(this.getTransport()));
        }
    }
}
