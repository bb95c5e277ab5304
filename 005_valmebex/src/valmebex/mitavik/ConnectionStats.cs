/*
 * Holds statistics for one connection and turns them to and from JSON: an optional data stream and
 * an array of media streams, on top of whatever BaseStats keeps. The getters build views from
 * these two stored values, such as the streams of one type, the first stream of a kind, a lookup
 * by id, and whether any stream is host, reflexive or relayed. fromJson gives JsonSerializer a
 * creator that makes an empty instance and a callback that feeds each key and raw JSON value into
 * deserializeProperties. toJson gives it a callback into serializeProperties, and both overrides
 * run the BaseStats version before handling mediaStreams and dataStream.
 */
using java.lang;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class ConnectionStats : BaseStats
    {
        /// <summary>
        /// Both fields stay null until deserialization or the internal setters assign them, and the
        /// readers below check for null.
        /// </summary>
        private DataStreamStats _dataStream;
        private MediaStreamStats[] _mediaStreams;
                
        /// <summary>
        /// Creates an instance with both streams null; StatsCreator uses it to give JsonSerializer
        /// an object to fill.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 139, 98, 105
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionStats() : base()
        {
        }
                
        /// <summary>
        /// The internal setters store the given reference directly with no check;
        /// deserializeProperties is their caller in this class.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 81, 66, 104
        })]
        internal virtual void setDataStream(DataStreamStats value)
        {
            this._dataStream = value;
        }
                
        [LineNumberTable(new byte[]
        {
            159, 80, 66, 104
        })]
        internal virtual void setMediaStreams(MediaStreamStats[] value)
        {
            this._mediaStreams = value;
        }
                
        [LineNumberTable(new byte[]
        {
            159, 125, 162, 103, 104, 100, 116, 116, 
            10, 233, 70
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats[] getAudioStreams()
        {
            // Only streams whose type equals StreamType.Audio are kept. The result is an empty
            // array, never null, when there are no media streams or no match.
            ArrayList arrayList = new ArrayList();
            // Reads through the virtual getter rather than the field, so a subclass override of
            // getMediaStreams changes what gets filtered.
            MediaStreamStats[] mediaStreams = this.getMediaStreams();
            if (mediaStreams != null)
            {
                for (int i = 0; i < mediaStreams.Length; i++)
                {
                    MediaStreamStats mediaStreamStats = mediaStreams[i];
                    if (Global.equals(mediaStreamStats.getType(), StreamType.Audio))
                        arrayList.add(mediaStreamStats);
                }
            }
            // toArray with a zero-length typed array returns a new array of the list's size and
            // element type, which is why the cast to MediaStreamStats[] holds.
            return (MediaStreamStats[])arrayList.toArray(new MediaStreamStats[0]);
        }
                
        [LineNumberTable(177)]
        public virtual MediaStreamStats[] getMediaStreams() => this._mediaStreams;
                
        /// <summary>
        /// Combines every media stream, in stored order, with the data stream at the end. For
        /// example, two media streams and a data stream give three entries, with the data stream at
        /// index 2. With neither set, the result is an empty array, not null.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 96, 130, 103, 104, 100, 116, 42, 
            201, 105, 101, 138
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StreamStats[] getStreams()
        {
            ArrayList arrayList = new ArrayList();
            MediaStreamStats[] mediaStreams = this.getMediaStreams();
            int count;
            int index;
            MediaStreamStats mediaStreamStats;
            if (mediaStreams != null)
            {
                count = mediaStreams.Length;
                for (index = 0; index < count; index++)
                {
                    mediaStreamStats = mediaStreams[index];
                    arrayList.add(mediaStreamStats);
                }
            }
            DataStreamStats dataStream = this.getDataStream();
            if (dataStream != null)
                arrayList.add(dataStream);
            return (StreamStats[])arrayList.toArray(new StreamStats[0]);
        }
                
        [LineNumberTable(89)]
        public virtual DataStreamStats getDataStream() => this._dataStream;
                
        /// <summary>
        /// Only streams whose type equals StreamType.Video are kept. The result is never null.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 89, 162, 103, 104, 100, 116, 116, 
            10, 233, 70
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats[] getVideoStreams()
        {
            ArrayList arrayList = new ArrayList();
            MediaStreamStats[] mediaStreams = this.getMediaStreams();
            if (mediaStreams != null)
            {
                for (int i = 0; i < mediaStreams.Length; i++)
                {
                    MediaStreamStats mediaStreamStats = mediaStreams[i];
                    if (Global.equals(mediaStreamStats.getType(), StreamType.Video))
                        arrayList.add(mediaStreamStats);
                }
            }
            return (MediaStreamStats[])arrayList.toArray(new MediaStreamStats[0]);
        }
                
        /// <summary>
        /// Called once per JSON property, and the base class sees every key first. Only the
        /// mediaStreams and dataStream keys are decoded here, a null key skips both checks, and a
        /// repeated key replaces the earlier value.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 136, 66, 105, 99, 100, 110, 110, 
            175, 175
        }), MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void deserializeProperties(string key, string valueJson)
        {
            base.deserializeProperties(key, valueJson);
            if (key != null)
            {
                if (!Global.equals(key, "mediaStreams"))
                {
                    if (Global.equals(key, "dataStream"))
                    {
                        this.setDataStream(DataStreamStats.fromJson(valueJson));
                    }
                }
                else
                {
                    this.setMediaStreams(MediaStreamStats.fromJsonArray(valueJson));
                }
            }
        }
                
        /// <summary>
        /// Returns whatever JsonSerializer.deserializeObject builds from the creator and the
        /// per-key callback, cast to ConnectionStats.
        /// </summary>
        [LineNumberTable(45), MethodImpl(MethodImplOptions.NoInlining)]
        public static ConnectionStats fromJson(string connectionJson)
        {
            return (ConnectionStats) JsonSerializer.deserializeObject(connectionJson, new ConnectionStats.StatsCreator(), new ConnectionStats.PropertyDeserializer());
        }
                
        /// <summary>
        /// Filters to audio streams first, then passes that array to Utility.firstOrDefault, so the
        /// choice follows the stored array order.
        /// </summary>
        [LineNumberTable(62), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats getAudioStream() => (MediaStreamStats)Utility.firstOrDefault(this.getAudioStreams());
                
        /// <summary>
        /// Scans the combined list from getStreams and returns true at the first stream whose
        /// getIsHost is true. With no streams the loop never runs and the result is false.
        /// getIsReflexive and getIsRelayed below follow the same pattern, each with its own flag.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 118, 162, 104, 100, 113, 106, 3, 
            231, 70
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getIsHost()
        {
            StreamStats[] streams = this.getStreams();
            if (streams != null)
            {
                for (int i = 0; i < streams.Length; i++)
                {
                    StreamStats streamStats = streams[i];
                    if (streamStats.getIsHost())
                        return true;
                }
            }
            return false;
        }
                
        [LineNumberTable(new byte[]
        {
            159, 113, 98, 104, 100, 113, 106, 3, 
            231, 70
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getIsReflexive()
        {
            StreamStats[] streams = this.getStreams();
            if (streams != null)
            {
                for (int i = 0; i < streams.Length; i++)
                {
                    StreamStats streamStats = streams[i];
                    if (streamStats.getIsReflexive())
                        return true;
                }
            }
            return false;
        }
                
        [LineNumberTable(new byte[]
        {
            159, 109, 162, 104, 100, 113, 106, 3, 
            231, 70
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool getIsRelayed()
        {
            StreamStats[] streams = this.getStreams();
            if (streams != null)
            {
                for (int i = 0; i < streams.Length; i++)
                {
                    StreamStats streamStats = streams[i];
                    if (streamStats.getIsRelayed())
                        return true;
                }
            }
            return false;
        }
                
        /// <summary>
        /// Linear search over the media streams only, so the data stream is never matched. Ids are
        /// compared with Global.equals and the first match wins, so with duplicate ids a later
        /// stream is never returned. The result is null when the array is null or nothing matches.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 104, 130, 117, 111, 3, 231, 69
        }), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats getMediaStream(string mediaStreamId)
        {
            MediaStreamStats[] mediaStreams = this.getMediaStreams();
            if (mediaStreams == null)
                return null;
            int count = mediaStreams.Length;
            for (int i = 0; i < count; i++)
            {
                MediaStreamStats mediaStreamStats = mediaStreams[i];
                if (Global.equals(mediaStreamStats.getId(), mediaStreamId))
                    return mediaStreamStats;
            }
            return null;
        }
                
        /// <summary>
        /// Takes the first media stream of any type, unlike getAudioStream and getVideoStream,
        /// which filter by type first.
        /// </summary>
        [LineNumberTable(168), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats getMediaStream() => (MediaStreamStats)Utility.firstOrDefault(this.getMediaStreams());
                
        [LineNumberTable(206), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MediaStreamStats getVideoStream() => (MediaStreamStats)Utility.firstOrDefault(this.getVideoStreams());
                
        /// <summary>
        /// The base properties go into the same map first. Each stream part is written only when it
        /// is non-null, so when the JSON is read back, a missing mediaStreams or dataStream key
        /// leaves that field null.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            159, 84, 130, 104, 105, 157, 105, 157
        }), MethodImpl(MethodImplOptions.NoInlining), Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            if (this.getMediaStreams() != null)
            {
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "mediaStreams", MediaStreamStats.toJsonArray(this.getMediaStreams()));
            }
            if (this.getDataStream() != null)
            {
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "dataStream", DataStreamStats.toJson(this.getDataStream()));
            }
        }
                
        /// <summary>
        /// The static form lets the serializer callback reach the protected internal
        /// serializeProperties; the instance toJson below simply forwards here.
        /// </summary>
        [LineNumberTable(269), MethodImpl(MethodImplOptions.NoInlining)]
        public static string toJson(ConnectionStats connection) => JsonSerializer.serializeObject(connection, new ConnectionStats.PropertySerializer());
                
        [LineNumberTable(258), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string toJson() => ConnectionStats.toJson(this);

        /// <summary>
        /// Factory handed to deserializeObject. The typed invoke returns a new empty instance, and
        /// the explicit IFunction0 invoke returns that same instance as object.
        /// </summary>
        [Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/ConnectionStats;>;")]
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.ConnectionStats;")]
        internal sealed class StatsCreator : java.lang.Object, IFunction0
        {
            [LineNumberTable(47), MethodImpl(MethodImplOptions.NoInlining)]
            public ConnectionStats invoke()
            {
                return new ConnectionStats();
            }

            [LineNumberTable(45), MethodImpl(MethodImplOptions.NoInlining)]
            object IFunction0.invoke()
            {
                return this.invoke();
            }
        }

        /// <summary>
        /// Adapts the untyped IAction3 call to deserializeProperties. The casts throw
        /// InvalidCastException if the serializer passes anything other than a ConnectionStats and
        /// two strings.
        /// </summary>
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/ConnectionStats;Ljava/lang/String;Ljava/lang/String;>;")]
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.ConnectionStats;")]
        internal sealed class PropertyDeserializer : java.lang.Object, IAction3
        {
            [LineNumberTable(new byte[]
            {
                159, 130, 162, 107
            }), MethodImpl(MethodImplOptions.NoInlining)]
            public void invoke(ConnectionStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            [LineNumberTable(49), MethodImpl(MethodImplOptions.NoInlining)]
            public void invoke(object obj1, object obj2, object obj3)
            {
                this.invoke((ConnectionStats)obj1, (string)obj2, (string)obj3);
            }
        }

        /// <summary>
        /// Adapts the untyped IAction2 call to serializeProperties on the given instance, which
        /// writes into the map the serializer supplies.
        /// </summary>
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/ConnectionStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
        [EnclosingMethod(null, "toJson", "(Lfm.mitavik.ConnectionStats;)Ljava.lang.String;")]
        internal sealed class PropertySerializer : java.lang.Object, IAction2
        {
            [LineNumberTable(new byte[]
            {
                159, 75, 162, 106
            }), MethodImpl(MethodImplOptions.NoInlining), Signature("(Lfm/mitavik/ConnectionStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
            public void invoke(ConnectionStats obj, java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            [LineNumberTable(269), MethodImpl(MethodImplOptions.NoInlining)]
            public void invoke(object obj1, object obj2)
            {
                this.invoke((ConnectionStats)obj1, (java.util.HashMap)obj2);
            }
        }
    }
}
