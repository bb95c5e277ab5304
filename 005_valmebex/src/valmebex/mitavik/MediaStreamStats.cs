/*
 * Holds a media stream's direction and its optional sender and receiver statistics, on top of the
 * properties inherited from StreamStats, and converts them to and from JSON. Reading goes through
 * JsonSerializer: InstanceCreator supplies an empty instance, and PropertiesDeserializer passes
 * each key and its raw value JSON to deserializeProperties. Writing goes the other way, through
 * PropertiesSerializer into serializeProperties, which fills a HashMap. The array forms pass each
 * element to FromJsonFunction or ToJsonFunction, and these call the single-object methods. The
 * setters are internal, so outside code can only read the values.
 */
using System;
using System.Collections;

namespace valmebex.mitavik
{
    /// <summary>
    /// Statistics for a media stream.
    /// </summary>
    public class MediaStreamStats : StreamStats
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MediaStreamStats()
            : base()
        {
        }

        /// <summary>
        /// Keeps the enum's default value until deserialization or setDirection changes it, and
        /// serializeProperties writes it even then.
        /// </summary>
        private StreamDirection _direction;
        internal virtual void setDirection(StreamDirection value)
        {
            _direction = value;
        }
        /// <summary>
        /// Direction of the stream.
        /// </summary>
        public virtual StreamDirection getDirection()
        {
            return _direction;
        }

        /// <summary>
        /// Null means no send statistics, and serializeProperties then leaves out the "sender" key.
        /// </summary>
        private MediaSenderStats _sender;
        internal virtual void setSender(MediaSenderStats value)
        {
            _sender = value;
        }
        /// <summary>
        /// Send statistics for the media stream.
        /// </summary>
        public virtual MediaSenderStats getSender()
        {
            return _sender;
        }

        /// <summary>
        /// Null means no receive statistics, and serializeProperties then leaves out the "receiver"
        /// key.
        /// </summary>
        private MediaReceiverStats _receiver;
        internal virtual void setReceiver(MediaReceiverStats value)
        {
            _receiver = value;
        }
        /// <summary>
        /// Receive statistics for the media stream.
        /// </summary>
        public virtual MediaReceiverStats getReceiver()
        {
            return _receiver;
        }

        /// <summary>
        /// Deserialize a JSON representation of media stream statistics.
        /// </summary>
        /// <param name="mediaStreamJson">The JSON representation.</param>
        /// <returns>The media stream statistics.</returns>
        public static MediaStreamStats fromJson(string mediaStreamJson)
        {
            // The cast relies on InstanceCreator, which supplies a MediaStreamStats that
            // PropertiesDeserializer then fills one key at a time.
            return (MediaStreamStats)JsonSerializer.deserializeObject(mediaStreamJson, new InstanceCreator(), new PropertiesDeserializer());
        }
        /// <summary>
        /// Deserialize a JSON representation of media stream statistics array.
        /// </summary>
        /// <param name="mediaStreamsJson">The JSON representation.</param>
        /// <returns>The media stream statistics array.</returns>
        public static MediaStreamStats[] fromJsonArray(string mediaStreamsJson)
        {
            // Each element's JSON goes to FromJsonFunction, which parses it with fromJson.
            java.util.ArrayList list = JsonSerializer.deserializeObjectArray(mediaStreamsJson, new FromJsonFunction());
            // A null list gives a null result, not an empty array.
            if (list == null)
            {
                return null;
            }
            // The zero-length array only sets the element type of the returned array, so the cast
            // to MediaStreamStats[] holds.
            return (MediaStreamStats[])list.toArray(new MediaStreamStats[0]);
        }

        /// <summary>
        /// Serialize media stream statistics to a JSON representation.
        /// </summary>
        /// <param name="mediaStream">The media stream statistics.</param>
        /// <returns>The JSON representation.</returns>
        public static string toJson(MediaStreamStats mediaStream)
        {
            return JsonSerializer.serializeObject(mediaStream, new PropertiesSerializer());
        }
        /// <summary>
        /// Serialize media stream statistics array to a JSON representation.
        /// </summary>
        /// <param name="mediaStreams">The media stream statistics array.</param>
        /// <returns>The JSON representation.</returns>
        public static string toJsonArray(MediaStreamStats[] mediaStreams)
        {
            return JsonSerializer.serializeObjectArray(mediaStreams, new ToJsonFunction());
        }

        /// <summary>
        /// Serialize media stream statistics to a JSON representation.
        /// </summary>
        public virtual string toJson()
        {
            // Forwards to the static form, so both paths serialize through PropertiesSerializer.
            return MediaStreamStats.toJson(this);
        }

        /// @exclude
        protected internal override void deserializeProperties(string key, string valueJson)
        {
            // The base class sees every key first, and keys that match no case below are left to
            // it alone.
            base.deserializeProperties(key, valueJson);

            switch (key)
            {
                case "direction":
                    // The value arrives as a JSON string, so it is unquoted first and then mapped
                    // to the enum.
                    setDirection(StreamDirectionHelper.directionFromString(JsonSerializer.deserializeString(valueJson)));
                    break;
                case "sender":
                    // The value is the nested object's whole JSON, which MediaSenderStats parses
                    // on its own.
                    setSender(MediaSenderStats.fromJson(valueJson));
                    break;
                case "receiver":
                    // The value is the nested object's whole JSON, which MediaReceiverStats parses
                    // on its own.
                    setReceiver(MediaReceiverStats.fromJson(valueJson));
                    break;
            }
        }

        /// @exclude
        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            // Direction is written every time, even when it was never set, so the output always
            // has this key.
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "direction", JsonSerializer.serializeString(StreamDirectionHelper.directionToString(getDirection())));

            // Sender and receiver are written only when present, so a round trip leaves absent
            // ones null rather than empty objects.
            if (getSender() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "sender", MediaSenderStats.toJson(getSender()));
            }
            if (getReceiver() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "receiver", MediaReceiverStats.toJson(getReceiver()));
            }
        }

        /// <summary>
        /// Creates the empty instance that JsonSerializer fills. The explicit IFunction0 method
        /// returns the same object through the untyped interface.
        /// </summary>
        internal sealed class InstanceCreator : java.lang.Object, IFunction0
        {
            internal InstanceCreator()
            {
            }

            public MediaStreamStats invoke()
            {
                return new MediaStreamStats();
            }

            object IFunction0.invoke()
            {
                return invoke();
            }
        }

        /// <summary>
        /// Adapts the untyped IAction3 callback by casting its arguments and forwarding them to
        /// deserializeProperties, which this nested class can reach.
        /// </summary>
        internal sealed class PropertiesDeserializer : java.lang.Object, IAction3
        {
            internal PropertiesDeserializer()
            {
            }

            public void invoke(MediaStreamStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            void IAction3.invoke(object obj, object key, object valueJson)
            {
                invoke((MediaStreamStats)obj, (string)key, (string)valueJson);
            }
        }

        /// <summary>
        /// Lets deserializeObjectArray parse each element, with getId returning a fixed name string
        /// for this function.
        /// </summary>
        internal sealed class FromJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            internal FromJsonFunction()
            {
            }

            public MediaStreamStats invoke(string mediaStreamJson)
            {
                return MediaStreamStats.fromJson(mediaStreamJson);
            }

            public string getId()
            {
                return "fm.mitavik.MediaStreamStats.fromJson";
            }

            object IFunction1.invoke(object mediaStreamJson)
            {
                return invoke((string)mediaStreamJson);
            }
        }

        /// <summary>
        /// Adapts the untyped IAction2 callback by casting the object and map and forwarding them
        /// to serializeProperties.
        /// </summary>
        internal sealed class PropertiesSerializer : java.lang.Object, IAction2
        {
            internal PropertiesSerializer()
            {
            }

            public void invoke(MediaStreamStats obj, java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            void IAction2.invoke(object obj, object jsonObject)
            {
                invoke((MediaStreamStats)obj, (java.util.HashMap)jsonObject);
            }
        }

        /// <summary>
        /// Lets serializeObjectArray turn each element into JSON through toJson, with getId
        /// returning a fixed name string.
        /// </summary>
        internal sealed class ToJsonFunction : java.lang.Object, IFunctionDelegate1, IFunction1
        {
            internal ToJsonFunction()
            {
            }

            public string invoke(MediaStreamStats mediaStream)
            {
                return MediaStreamStats.toJson(mediaStream);
            }

            public string getId()
            {
                return "fm.mitavik.MediaStreamStats.toJson";
            }

            object IFunction1.invoke(object mediaStream)
            {
                return invoke((MediaStreamStats)mediaStream);
            }
        }
    }
}
