/*
 * Holds receive-side counters for one media component (packets received, bytes received, packets
 * lost, packets discarded and jitter) and converts them to and from JSON on top of
 * MediaComponentStats. For output, static toJson passes the object and a PropertySerializer to
 * JsonSerializer.serializeObject; that callback calls serializeProperties, which lets the base
 * class add its keys first and then adds the five keys here. For input, fromJson uses
 * InstanceFactory to supply an empty instance and PropertyDeserializer to feed each key and raw
 * value to deserializeProperties, which again gives the base class the first turn. The setters are
 * internal, so code outside this assembly can only read the counters.
 */
namespace valmebex.mitavik {

    public class MediaReceiverStats : global::valmebex.mitavik.MediaComponentStats
    {/*
        class MediaReceiverStats*/
        private long _bytesReceived;

        /// <summary>
        /// Jitter is the only int counter. It is written with serializeInteger and read back with
        /// deserializeInteger, unlike the four long counters.
        /// </summary>
        private int _jitter;

        private long _packetsDiscarded;

        private long _packetsLost;

        /// <summary>
        /// All five counters start at 0 in a new instance, so any key missing from parsed JSON
        /// leaves its counter at 0.
        /// </summary>
        private long _packetsReceived;

        /// <summary>
        /// InstanceFactory uses this constructor to create the blank object that fromJson then
        /// fills key by key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 114, (byte) 98, (byte) 105 })]
        public MediaReceiverStats()
        {/*
        name=<init>
        sig=()V*/
        }

        /// <summary>
        /// The setters store the value without any range check. They are reached from
        /// deserializeProperties or from other code in the same assembly.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 109, (byte) 66, (byte) 104 })]
        internal virtual void setBytesReceived(long value)
        {/*
        access=package
        name=setBytesReceived
        sig=(J)V*/

            _bytesReceived = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 106, (byte) 66, (byte) 104 })]
        internal virtual void setPacketsLost(long value)
        {/*
        access=package
        name=setPacketsLost
        sig=(J)V*/

            _packetsLost = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 108, (byte) 66, (byte) 104 })]
        internal virtual void setJitter(int value)
        {/*
        access=package
        name=setJitter
        sig=(I)V*/

            _jitter = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 107, (byte) 66, (byte) 104 })]
        internal virtual void setPacketsDiscarded(long value)
        {/*
        access=package
        name=setPacketsDiscarded
        sig=(J)V*/

            _packetsDiscarded = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 105, (byte) 66, (byte) 104 })]
        internal virtual void setPacketsReceived(long value)
        {/*
        access=package
        name=setPacketsReceived
        sig=(J)V*/

            _packetsReceived = value;
        }

        /// <summary>
        /// The getters return the stored counters unchanged. serializeProperties reads through
        /// these virtual getters, so a subclass override changes what is written to JSON.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 109)]
        public virtual long getPacketsReceived()
        {/*
        name=getPacketsReceived
        sig=()J*/

            return _packetsReceived;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 73)]
        public virtual long getBytesReceived()
        {/*
        name=getBytesReceived
        sig=()J*/

            return _bytesReceived;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 100)]
        public virtual long getPacketsLost()
        {/*
        name=getPacketsLost
        sig=()J*/

            return _packetsLost;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 82)]
        public virtual int getJitter()
        {/*
        name=getJitter
        sig=()I*/

            return _jitter;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort) 91)]
        public virtual long getPacketsDiscarded()
        {/*
        name=getPacketsDiscarded
        sig=()J*/

            return _packetsDiscarded;
        }

        /// <summary>
        /// Builds JSON for the given object by having JsonSerializer call back into
        /// PropertySerializer, which collects the properties through serializeProperties.
        /// JsonSerializer decides the exact text layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 159)]
        public static string toJson(global::valmebex.mitavik.MediaReceiverStats mediaReceiver)
        {/*
        name=toJson
        sig=(Lfm/mitavik/MediaReceiverStats;)Ljava/lang/String;*/

            return global::valmebex.mitavik.JsonSerializer.serializeObject((object) mediaReceiver, (global::valmebex.mitavik.IAction2) new global::valmebex.mitavik.MediaReceiverStats.PropertySerializer());
        }

        /// <summary>
        /// Called once per JSON key during parsing. The base class gets each key first so that
        /// shared properties are handled there. This method then sets the one counter whose name
        /// matches and ignores any other key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 137, (byte) 162, (byte) 105, (byte) 99, (byte) 103, (byte) 113, (byte) 110, (byte) 151, (byte) 110, (byte) 148, (byte) 110, (byte) 148, (byte) 110, (byte) 244, (byte) 70, (byte) 180 })]
        protected internal override void deserializeProperties(string key, string valueJson)
        {/*
        access=protected
        name=deserializeProperties
        sig=(Ljava/lang/String;Ljava/lang/String;)V
        throws=Ljava/io/IOException;*/

            base.deserializeProperties(key, valueJson);
            string propertyName = key;
            // A null key is still passed to the base call above, but nothing here handles it,
            // since none of the comparisons below are reached.
            if ((object) propertyName != null)
            {
                // packetsReceived is tested first with a negated check, so its handling sits in
                // the final else branch below.
                if (!global::valmebex.mitavik.Global.equals(propertyName, "packetsReceived"))
                {
                    if (global::valmebex.mitavik.Global.equals(propertyName, "bytesReceived"))
                    {
                        // For example, key "bytesReceived" with value text 12345 is parsed as a
                        // long and stored, and the other counters are left untouched.
                        setBytesReceived(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                    }
                    else
                    {
                        if (global::valmebex.mitavik.Global.equals(propertyName, "packetsLost"))
                        {
                            setPacketsLost(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                        }
                        else
                        {
                            if (global::valmebex.mitavik.Global.equals(propertyName, "jitter"))
                            {
                                // Jitter is parsed as an integer, matching the int field and the
                                // serializeInteger call used when writing.
                                setJitter(global::valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
                            }
                            else
                            {
                                // A key that matches none of the five names, such as a base-class
                                // key, falls through every branch and changes nothing here.
                                if (global::valmebex.mitavik.Global.equals(propertyName, "packetsDiscarded"))
                                {
                                    setPacketsDiscarded(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the key equals packetsReceived.
                    setPacketsReceived(global::valmebex.mitavik.JsonSerializer.deserializeLong(valueJson).getValue());
                }
            }
        }

        /// <summary>
        /// Parses a whole JSON object into a new instance. Each property found is routed to that
        /// instance's deserializeProperties, and the result is cast back to MediaReceiverStats.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 56)]
        public static global::valmebex.mitavik.MediaReceiverStats fromJson(string mediaReceiverJson)
        {/*
        name=fromJson
        sig=(Ljava/lang/String;)Lfm/mitavik/MediaReceiverStats;
        throws=Ljava/io/IOException;*/

            return (global::valmebex.mitavik.MediaReceiverStats) global::valmebex.mitavik.JsonSerializer.deserializeObject(mediaReceiverJson, (global::valmebex.mitavik.IFunction0) new global::valmebex.mitavik.MediaReceiverStats.InstanceFactory(), (global::valmebex.mitavik.IAction3) new global::valmebex.mitavik.MediaReceiverStats.PropertyDeserializer());
        }

        /// <summary>
        /// Fills the map from property name to JSON text. The base call runs first, so this class's
        /// five entries are added after the base-class entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 112, (byte) 162, (byte) 104, (byte) 127, (byte) 3, (byte) 127, (byte) 3, (byte) 127, (byte) 3, (byte) 127, (byte) 3, (byte) 127, (byte) 3 })]
        protected internal override void serializeProperties(global::java.util.HashMap jsonObject)
        {/*
        access=protected
        name=serializeProperties
        sig=(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V*/

            base.serializeProperties(jsonObject);
            // Each counter is wrapped in a NullableLong, or a NullableInteger for jitter, to match
            // the JsonSerializer helper signatures. Each one is stored under the same key that
            // deserializeProperties checks, so output and input round-trip.
            global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "packetsReceived", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(getPacketsReceived())));
            global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "bytesReceived", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(getBytesReceived())));
            global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "packetsLost", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(getPacketsLost())));
            // jitter is written as an integer, while the other four keys use long serialisation.
            global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "jitter", global::valmebex.mitavik.JsonSerializer.serializeInteger(new global::valmebex.mitavik.NullableInteger(getJitter())));
            global::valmebex.mitavik.HashMapExtensions.@set(global::valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "packetsDiscarded", global::valmebex.mitavik.JsonSerializer.serializeLong(new global::valmebex.mitavik.NullableLong(getPacketsDiscarded())));
        }

        /// <summary>
        /// Instance shortcut that calls the static toJson with this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 173)]
        public virtual string toJson()
        {/*
        name=toJson
        sig=()Ljava/lang/String;*/

            return toJson(this);
        }

        /// <summary>
        /// Factory handed to JsonSerializer.deserializeObject. Each invoke returns a new
        /// MediaReceiverStats with all counters at 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/MediaReceiverStats;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute((string) null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.MediaReceiverStats;")]
        internal sealed class InstanceFactory : global::java.lang.Object, global::valmebex.mitavik.IFunction0
        {/*
        access=final
        enclosing=method=Lfm/mitavik/MediaReceiverStats;fromJson(Ljava/lang/String;)Lfm/mitavik/MediaReceiverStats;
        this$static*/

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 58)]
            public global::valmebex.mitavik.MediaReceiverStats invoke()
            {/*
            final
            name=invoke
            sig=()Lfm/mitavik/MediaReceiverStats;*/

                return new global::valmebex.mitavik.MediaReceiverStats();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 56)]
            internal InstanceFactory()
            {/*
            access=synthetic
            name=<init>
            sig=()V*/
            }

            /// <summary>
            /// Untyped form required by IFunction0. It forwards to the typed invoke, so callers
            /// that hold only the interface get the same new instance.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 56)]
            object global::valmebex.mitavik.IFunction0.invoke()
            {/*
            bridge
            synthetic
            name=invoke
            sig=()Ljava/lang/Object;*/

                return (object) this.invoke();
            }
        }

        /// <summary>
        /// Callback that routes each parsed key and its raw JSON value to the target object's
        /// deserializeProperties.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/MediaReceiverStats;Ljava/lang/String;Ljava/lang/String;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute((string) null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.MediaReceiverStats;")]
        internal sealed class PropertyDeserializer : global::java.lang.Object, global::valmebex.mitavik.IAction3
        {/*
        access=final
        enclosing=method=Lfm/mitavik/MediaReceiverStats;fromJson(Ljava/lang/String;)Lfm/mitavik/MediaReceiverStats;
        this$static*/

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 60)]
            internal PropertyDeserializer()
            {/*
            access=synthetic
            name=<init>
            sig=()V*/
            }

            /// <summary>
            /// Delegates directly, so keys reach deserializeProperties in the order in which
            /// JsonSerializer supplies them.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 127, (byte) 130, (byte) 107 })]
            public void invoke(global::valmebex.mitavik.MediaReceiverStats obj, string key, string valueJson)
            {/*
            final
            name=invoke
            sig=(Lfm/mitavik/MediaReceiverStats;Ljava/lang/String;Ljava/lang/String;)V*/

                obj.deserializeProperties(key, valueJson);
            }

            /// <summary>
            /// Casts the three untyped arguments and forwards them to the typed overload. An
            /// argument of the wrong type raises an InvalidCastException before any property is
            /// set.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 60)]
            public void invoke(object obj1, object obj2, object obj3)
            {/*
            bridge
            synthetic
            name=invoke
            sig=(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)V*/

                this.invoke((global::valmebex.mitavik.MediaReceiverStats) obj1, (string) obj2, (string) obj3);
            }
        }

        /// <summary>
        /// Callback used by the static toJson. It lets the object write its own properties into the
        /// map that JsonSerializer supplies.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/MediaReceiverStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
        [IKVM.Attributes.EnclosingMethodAttribute((string) null, "toJson", "(Lfm.mitavik.MediaReceiverStats;)Ljava.lang.String;")]
        internal sealed class PropertySerializer : global::java.lang.Object, global::valmebex.mitavik.IAction2
        {/*
        access=final
        enclosing=method=Lfm/mitavik/MediaReceiverStats;toJson(Lfm/mitavik/MediaReceiverStats;)Ljava/lang/String;
        this$static*/

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 159)]
            internal PropertySerializer()
            {/*
            access=synthetic
            name=<init>
            sig=()V*/
            }

            /// <summary>
            /// Delegates directly to serializeProperties, so a subclass override of that method
            /// also takes effect here.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.SignatureAttribute("(Lfm/mitavik/MediaReceiverStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
            [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 102, (byte) 98, (byte) 106 })]
            public void invoke(global::valmebex.mitavik.MediaReceiverStats obj, global::java.util.HashMap jsonObject)
            {/*
            final
            name=invoke
            sig=(Lfm/mitavik/MediaReceiverStats;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V*/
                
                obj.serializeProperties(jsonObject);
            }

            /// <summary>
            /// Untyped entry point for IAction2. It casts both arguments and forwards them, so a
            /// wrong argument type fails at the cast.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4161)]
            [IKVM.Attributes.LineNumberTableAttribute((ushort) 159)]
            public void invoke(object obj1, object obj2)
            {/*
            bridge
            synthetic
            name=invoke
            sig=(Ljava/lang/Object;Ljava/lang/Object;)V*/
                
                this.invoke((global::valmebex.mitavik.MediaReceiverStats) obj1, (global::java.util.HashMap) obj2);
            }
        }
    }
}
