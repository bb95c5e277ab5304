/*
 * Holds statistics for one data stream together with the statistics of its data channels, and
 * converts them to and from JSON. fromJson has JsonSerializer build an empty instance through a
 * creator, then passes each key and its raw JSON value to deserializeProperties through a
 * deserializer. toJson goes the other way, with a serializer calling serializeProperties to fill a
 * string map. Both property methods call the base class first, so the inherited stream fields are
 * handled alongside the dataChannels entry. Channels can then be read as the whole array, as the
 * first entry, or looked up by id.
 */
namespace valmebex.mitavik
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using java.lang;
    using System = global::System;
    using java.util;
    
    /// <summary>
    /// Represents statistics for a data stream.
    /// </summary>
    public class DataStreamStats : valmebex.mitavik.StreamStats
    {
        /// <summary>
        /// Channel statistics parsed from the dataChannels JSON entry. This stays null when the
        /// entry is absent, and the getters and serializeProperties all allow for that.
        /// </summary>
        private valmebex.mitavik.DataChannelStats[] _dataChannels;
        /// <summary>
        /// Parses a stream statistics object from JSON. The creator supplies the empty instance and
        /// the deserializer routes each property into it. The cast is needed because the serializer
        /// returns a general object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(38)]
        public static valmebex.mitavik.DataStreamStats fromJson(string dataStreamJson)
        {
            return ((valmebex.mitavik.DataStreamStats)valmebex.mitavik.JsonSerializer.deserializeObject(dataStreamJson, new valmebex.mitavik.DataStreamStats.DataStreamStatsCreator(), new valmebex.mitavik.DataStreamStats.DataStreamStatsDeserializer()));
        }

        /// <summary>
        /// Serializes the given statistics through a serializer that calls serializeProperties on
        /// it, so subclasses can add fields by overriding that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(118)]
        public static 
            string toJson(valmebex.mitavik.DataStreamStats dataStream)
        {
            return valmebex.mitavik.JsonSerializer.serializeObject(dataStream, new valmebex.mitavik.DataStreamStats.DataStreamStatsSerializer());
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 139, 66, 105})]
        public DataStreamStats() : 
                base()
        {
        }
        
        /// <summary>
        /// Internal setter used during deserialization. It stores the caller's array as given.
        /// </summary>
        [LineNumberTable(new byte[] {159, 118, 98, 104})]
        internal virtual 
            void setDataChannels(valmebex.mitavik.DataChannelStats[] value)
        {
            this._dataChannels = value;
        }

        /// <summary>
        /// Gets the collection of data channels.
        /// </summary>
        [LineNumberTable(80)]
        public virtual valmebex.mitavik.DataChannelStats[] getDataChannels()
        {
            return this._dataChannels;
        }

        /// <summary>
        /// Called once for each JSON property during fromJson. The base class handles its own keys,
        /// and this override additionally parses the dataChannels key as an array of channel
        /// statistics. Other keys are ignored at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 137, 162, 105, 99, 113, 143})]
        protected internal
            override void deserializeProperties(string key, string valueJson)
        {
            base.deserializeProperties(key, valueJson);
            // The null test on key guards the comparison. A matching key replaces any channels set
            // earlier.
            if (key != null && valmebex.mitavik.Global.equals(key, "dataChannels"))
            {
                this.setDataChannels(valmebex.mitavik.DataChannelStats.fromJsonArray(valueJson));
            }
        }

        /// <summary>
        /// Gets the data channel at index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(55)]
        public virtual valmebex.mitavik.DataChannelStats getDataChannel()
        {
            // The cast is needed because the helper hands the element back untyped.
            return (valmebex.mitavik.DataChannelStats)valmebex.mitavik.Utility.firstOrDefault(this.getDataChannels());
        }

        /// <summary>
        /// Finds a channel by id with a linear scan and returns the first match, so with duplicate
        /// ids the earliest entry wins. Returns null when the channel array is null or when no id
        /// matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 126, 130, 117, 111, 3, 231, 69})]
        public virtual 
            valmebex.mitavik.DataChannelStats getDataChannel(string dataChannelId)
        {
            valmebex.mitavik.DataChannelStats[] dataChannels = this.getDataChannels();
            if (dataChannels == null)
            {
                return null;
            }
            int count = dataChannels.Length;
            int i = 0;
            while (true)
            {
                if (i >= count)
                {
                    break;
                }
                valmebex.mitavik.DataChannelStats dataChannelStats = dataChannels[i];
                // Ids are compared through Global.equals with the stored id first, so a null
                // dataChannelId is passed in as an ordinary argument.
                if (valmebex.mitavik.Global.equals(dataChannelStats.getId(), dataChannelId))
                {
                    return dataChannelStats;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Adds this level's properties to the map being built, after the base class has written
        /// its own.
        /// </summary>
        [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {159, 120, 130, 104, 105, 157})]
        protected internal
            override void serializeProperties(HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            // The dataChannels key is written only when channels exist, so a null array leaves the
            // entry out of the JSON instead of writing an empty value. A later fromJson then
            // leaves the array null.
            if (this.getDataChannels() != null)
            {
                HashMapExtensions.set(HashMapExtensions.getItem(jsonObject), "dataChannels", valmebex.mitavik.DataChannelStats.toJsonArray(this.getDataChannels()));
            }
        }

        /// <summary>
        /// Serializes this object to JSON.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(107)]
        public virtual string toJson()
        {
            // Instance shortcut to the static toJson.
            return DataStreamStats.toJson(this);
        }
        
        /// <summary>
        /// Factory passed to JsonSerializer by fromJson. Each call returns a fresh, empty instance
        /// for the parsed properties to fill.
        /// </summary>
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/DataStreamStats;>;")]
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataStreamStats;")]
        internal sealed class DataStreamStatsCreator : java.lang.Object, valmebex.mitavik.IFunction0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(40)]
            public valmebex.mitavik.DataStreamStats invoke()
            {
                return new valmebex.mitavik.DataStreamStats();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(38)]
            internal DataStreamStatsCreator()
            {
            }

            /// <summary>
            /// Untyped interface entry point. It forwards to the typed invoke so that the
            /// serializer receives a DataStreamStats.
            /// </summary>
            [IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
            [LineNumberTable(38)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            object valmebex.mitavik.IFunction0.invoke()
            {
                return this.invoke();
            }
        }
        
        /// <summary>
        /// Callback that JsonSerializer invokes for each key and raw JSON value, routing them into
        /// the object's deserializeProperties.
        /// </summary>
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/DataStreamStats;Ljava/lang/String;Ljava/lang/String;>;")]
        [EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.DataStreamStats;")]
        internal sealed class DataStreamStatsDeserializer : java.lang.Object, valmebex.mitavik.IAction3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(42)]
            internal DataStreamStatsDeserializer()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(new byte[] {159, 131, 66, 107})]
            public
                void invoke(valmebex.mitavik.DataStreamStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            /// <summary>
            /// Untyped entry point. The casts throw InvalidCastException if the serializer passes
            /// other types.
            /// </summary>
            [IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
            [LineNumberTable(42)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void invoke(object obj1, object obj2, object obj3)
            {
                this.invoke((valmebex.mitavik.DataStreamStats) obj1, (string) obj2, (string) obj3);
            }
        }
        
        /// <summary>
        /// Callback that toJson passes to JsonSerializer to fill the string map from the object's
        /// properties.
        /// </summary>
        [SpecialName]
        [Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/DataStreamStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
        [EnclosingMethod(null, "toJson", "(Lfm.mitavik.DataStreamStats;)Ljava.lang.String;")]
        internal sealed class DataStreamStatsSerializer : java.lang.Object, valmebex.mitavik.IAction2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(118)]
            internal DataStreamStatsSerializer()
            {
            }

            [Signature("(Lfm/mitavik/DataStreamStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
            [MethodImpl(MethodImplOptions.NoInlining)]
            [LineNumberTable(new byte[] {159, 112, 66, 106})]
            public
                void invoke(valmebex.mitavik.DataStreamStats obj, HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            /// <summary>
            /// Untyped entry point that casts its arguments and forwards to the typed invoke above.
            /// </summary>
            [IKVM.Attributes.Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
            [LineNumberTable(118)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public 
                void invoke(object obj1, object obj2)
            {
                this.invoke((valmebex.mitavik.DataStreamStats) obj1, (HashMap) obj2);
            }
        }
    }
}
