/*
 * Keeps the local table of RTP header extensions, mapping each type to one numeric id and back.
 * Every entry is stored twice, once in a map keyed by type and once in a map keyed by id, and
 * register and clear always change both maps together. register hands out ids from 1 to 14, update
 * changes a direction or registers on demand, and populate replaces the whole table. Parsing uses
 * registeredTypeForRtpHeaderExtensionId to turn a wire id into a type. The two AbsTime getters
 * tell whether the absolute send time extension may be received or sent.
 */
using java.util;
namespace valmebex.mitavik
{
    internal class RtpHeaderExtensionRegistry : java.lang.Object
    {
        /// <summary>
        /// Lookup by type, used by update, registeredIdForRtpHeaderExtensionType and the AbsTime
        /// getters. It holds the same element objects as __intRegistry.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Lfm/mitavik/RtpHeaderExtensionType;Lfm/mitavik/RtpHeaderExtensionRegistryElement;>;")]
        private java.util.HashMap __typeRegistry;

        /// <summary>
        /// Lookup by wire id, used when parsing and when choosing a free id.
        /// obtainRegisteredEntries reads its values.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Integer;Lfm/mitavik/RtpHeaderExtensionRegistryElement;>;")]
        private java.util.HashMap __intRegistry;

        private object __lock;

        public RtpHeaderExtensionRegistry()
        {
            __typeRegistry = new java.util.HashMap();
            __intRegistry = new java.util.HashMap();
            __lock = new java.lang.Object();
            __typeRegistry = new java.util.HashMap();
            __intRegistry = new java.util.HashMap();
        }

        /// <summary>
        /// Inclusive range of ids that register may hand out.
        /// </summary>
        private static int _minIdValue = 1;
        private static int _maxIdValue = 14;

        public static int _unset = -1;

        /// <summary>
        /// Starts the search at the lowest id, so the entry gets the smallest free id; with 1 and 2
        /// taken, for example, it gets 3.
        /// </summary>
        public virtual void register(RtpHeaderExtensionType type, StreamDirection direction, string uri)
        {
            register(type, direction, uri, _minIdValue);
        }

        /// <summary>
        /// Returns a snapshot array taken under the lock. Its order follows the map's iteration
        /// order rather than id or insertion order.
        /// </summary>
        public virtual valmebex.mitavik.RtpHeaderExtensionRegistryElement[] obtainRegisteredEntries()
        {
            RtpHeaderExtensionRegistryElement[] elements = null;
            lock (__lock)
            {
                elements = new RtpHeaderExtensionRegistryElement[HashMapExtensions.getCount(__intRegistry)];
                int i = 0;
                for (java.util.Iterator iter = HashMapExtensions.getValues(__intRegistry).iterator(); iter.hasNext(); )
                {
                    valmebex.mitavik.RtpHeaderExtensionRegistryElement current = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)iter.next();
                    elements[i] = current;
                    i++;
                }
            }
            return elements;
        }

        /// <summary>
        /// Handles four cases. An unknown type with a real direction is registered at the lowest
        /// free id. A known type takes the new direction. A known type given Unset is marked
        /// Inactive rather than removed. An unknown type given Unset changes nothing. The nested
        /// register call takes the same lock again, which a C# lock allows on one thread.
        /// </summary>
        public virtual void update(RtpHeaderExtensionType type, StreamDirection direction, string uri)
        {
            RtpHeaderExtensionRegistryElement element = null;
            lock (__lock)
            {
                valmebex.mitavik.Holder holder = new Holder((java.lang.Object)element);
                bool found = HashMapExtensions.tryGetValue(__typeRegistry, (object)type, holder);
                element = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)holder.getValue();
                if (!found && !Global.equals(direction, StreamDirection.Unset))
                { // not found and not unset
                    register(type, direction, uri);
                }
                else if (found)
                {
                    if (!Global.equals(direction, StreamDirection.Unset))
                    { // not unset
                        element.setDirection(direction);
                    }
                    else
                    {
                        element.setDirection(StreamDirection.Inactive);
                    }
                }
            }
        }

        public virtual void clear()
        {
            lock (__lock)
            {
                __typeRegistry.clear();
                __intRegistry.clear();
            }
        }

        /// <summary>
        /// Clears the table, then registers each element with its own id, all under one lock, so
        /// the other locked methods never see a half-replaced table. Ids that collide or exceed 14
        /// are moved to the lowest free id. A repeated type throws partway through, leaving the
        /// earlier elements registered.
        /// </summary>
        internal virtual void populate(valmebex.mitavik.RtpHeaderExtensionRegistryElement[] elements)
        {
            lock (__lock)
            {
                clear();
                valmebex.mitavik.RtpHeaderExtensionRegistryElement[] entries = elements;
                int count = entries.Length;
                for (int index = 0; index < count; ++index)
                {
                    RtpHeaderExtensionRegistryElement element = entries[index];
                    register(element.getType(), element.getDirection(), element.getUri(), element.getId());
                }
            }
        }

        /// <summary>
        /// Returns -1, the same value as _unset, when the type has no entry.
        /// </summary>
        public virtual int registeredIdForRtpHeaderExtensionType(RtpHeaderExtensionType type)
        {
            RtpHeaderExtensionRegistryElement element = null;
            valmebex.mitavik.Holder holder = new Holder((java.lang.Object)element);
            bool found = HashMapExtensions.tryGetValue(__typeRegistry, (object)type, holder);
            element = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)holder.getValue();
            if (found)
            {
                return element.getId();
            }
            return -1;
        }

        /// <summary>
        /// Ids not in the table come back as Unknown, which RtpHeaderExtensionElement.parseBytes
        /// handles generically.
        /// </summary>
        public virtual valmebex.mitavik.RtpHeaderExtensionType registeredTypeForRtpHeaderExtensionId(int idValue)
        {
            RtpHeaderExtensionRegistryElement element = null;
            valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder((java.lang.Object)element);
            bool found = HashMapExtensions.tryGetValue(__intRegistry, (object)java.lang.Integer.valueOf(idValue), holder);
            element = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)holder.getValue();
            if (found)
            {
                return element.getType();
            }
            return RtpHeaderExtensionType.Unknown;
        }

        public virtual void register(RtpHeaderExtensionType type, StreamDirection direction, string uri, int idValue)
        {
            lock (__lock)
            {
                // A requested id that is already used or above 14 falls back to 1, and the probe
                // below then walks up to the first free id. With 1, 2 and 5 taken, a request for 5
                // ends at 3.
                if (__intRegistry.containsKey((object)java.lang.Integer.valueOf(idValue)) || idValue > _maxIdValue)
                {
                    idValue = _minIdValue;
                }
                int found = 0;
                // A duplicate type is refused before anything changes, so the two maps stay in
                // step.
                if (__typeRegistry.containsKey((object)type))
                {
                    java.lang.Exception e = new java.lang.Exception(StringExtensions.format("Attempted to add RTP Header Extension Type {0} but it already exists in the local registry.", type.toString()));
                    throw new java.lang.RuntimeException((System.Exception)e);
                }
                // Probes upward one id at a time. When all ids from 1 to 14 are taken, stepping
                // past 14 throws instead of wrapping round.
                while (found == 0)
                {
                    if (__intRegistry.containsKey((object)java.lang.Integer.valueOf(idValue)))
                    {
                        idValue += 1;
                        if (idValue > _maxIdValue)
                        {
                            java.lang.Exception e = new java.lang.Exception("Ability to register more than 14 RTP Header Extensions is not yet implemented.");
                            throw new java.lang.RuntimeException((System.Exception)e);
                        }
                    }
                    else
                    {
                        found = 1;
                    }
                }
                // The same element object goes into both maps, so a later setDirection from update
                // shows through either lookup.
                RtpHeaderExtensionRegistryElement element = new RtpHeaderExtensionRegistryElement(idValue, type, direction, uri);
                HashMapExtensions.@add(__intRegistry, java.lang.Integer.valueOf(idValue), element);
                HashMapExtensions.@add(__typeRegistry, type, element);
            }
        }

        /// <summary>
        /// True only when AbsSendTime is registered and its direction allows receiving:
        /// ReceiveOnly, SendReceive or Unset. The found check comes first, so a missing entry never
        /// dereferences element.
        /// </summary>
        public virtual bool getRtpHeaderExtensionAbsTimeRecvEnabled()
        {
            lock (__lock)
            {
                RtpHeaderExtensionRegistryElement element = null;
                valmebex.mitavik.Holder holder = new valmebex.mitavik.Holder((java.lang.Object)element);
                bool found = HashMapExtensions.tryGetValue(__typeRegistry, (object)RtpHeaderExtensionType.AbsSendTime, holder);
                element = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)holder.getValue();
                return found && (
                                    Global.equals(element.getDirection(), StreamDirection.ReceiveOnly) ||
                                    Global.equals(element.getDirection(), StreamDirection.SendReceive) ||
                                    Global.equals(element.getDirection(), StreamDirection.Unset)
                                );
            }
        }

        /// <summary>
        /// Send-side counterpart: SendOnly, SendReceive or Unset qualify, and a missing entry gives
        /// false.
        /// </summary>
        public virtual bool getRtpHeaderExtensionAbsTimeSendEnabled()
        {
            lock (__lock)
            {
                RtpHeaderExtensionRegistryElement element = null;
                valmebex.mitavik.Holder holder = new Holder((java.lang.Object)element);
                bool found = HashMapExtensions.tryGetValue(__typeRegistry, (object)RtpHeaderExtensionType.AbsSendTime, holder);
                element = (valmebex.mitavik.RtpHeaderExtensionRegistryElement)holder.getValue();
                return found && (
                                    Global.equals(element.getDirection(), StreamDirection.SendOnly) ||
                                    Global.equals(element.getDirection(), StreamDirection.SendReceive) ||
                                    Global.equals(element.getDirection(), StreamDirection.Unset)
                                );
            }
        }
    }
}
