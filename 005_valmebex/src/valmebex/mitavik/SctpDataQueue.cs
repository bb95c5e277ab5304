/*
 * Holds DATA chunks ordered by TSN in two structures that are kept in step. One is a linked list
 * in wrap-aware ascending TSN order, decided by SctpDataChunk.compareTsns; the other is a HashMap
 * from each TSN's string form to its list node, used for direct lookup. add inserts into the list
 * and then records the node in the map, while remove, purge and removeAll take chunks out of both.
 * Every instance method runs under __lock, and nested calls re-enter the same lock, which C#
 * monitors allow.
 */
using System;
namespace valmebex.mitavik
{
    internal abstract class SctpDataQueue : java.lang.Object {

        // Called by subclasses' static constructors to make this class initialise first.
        public static void ensureInitialized() {
        }
        
        /// <summary>
        /// The constructor does not assign __lock, and locking on a null reference throws, so it
        /// has to hold an object before any instance method is called.
        /// </summary>
        internal object __lock;
        /// <summary>
        /// Keys are TSNs converted to strings, and values are the LinkedListNode holding that
        /// chunk, so a lookup jumps straight to a list position.
        /// </summary>
        internal java.util.HashMap __tsnDataDictionary;
        internal valmebex.mitavik.LinkedList __tsnDataLinkedList;
        
        /// <summary>
        /// The static constructor sets this to -1, the same value getEarliestTSN returns for an
        /// empty queue.
        /// </summary>
        public static long _unset;
        
        public virtual bool chunkExists(long tsn) {
            lock(__lock) {
                return this.__tsnDataDictionary.containsKey(LongExtensions.toString(java.lang.Long.valueOf(tsn)));
            }
        }
        
        
        public virtual valmebex.mitavik.SctpDataChunk getChunk(long tsn) {
            lock(__lock) {
                if (this.chunkExists(tsn)) {
                    return ((valmebex.mitavik.SctpDataChunk)((valmebex.mitavik.LinkedListNode)HashMapExtensions.getItem(this.__tsnDataDictionary).get(LongExtensions.toString(java.lang.Long.valueOf(tsn)))).getValue());
                }
                
            }
            
            return null;
        }
        
        
        /// <summary>
        /// Walks backward from the tail until it finds a node whose TSN comes before the new one
        /// (compareTsns gives 2), then inserts after it; if no node does, the chunk goes to the
        /// front. Chunks arriving in increasing TSN order therefore stop at the tail on the first
        /// step. Example: with 10, 12 and 13 queued, adding 11 steps back past 13 and 12 and lands
        /// after 10.
        /// </summary>
        public virtual void add(valmebex.mitavik.SctpDataChunk dataChunk) {
            lock(__lock) {
                int added = 0;
                valmebex.mitavik.LinkedListNode t = this.__tsnDataLinkedList.getLast();
                valmebex.mitavik.LinkedListNode addedNode = null;
                if (t == null) {
                    addedNode = this.__tsnDataLinkedList.addFirst(dataChunk);
                } else {
                    while (added == 0) {
                        // A node with the same TSN compares as 0, so the walk moves past it and a
                        // duplicate is placed before the existing chunk.
                        if (valmebex.mitavik.SctpDataChunk.compareTsns(((valmebex.mitavik.SctpDataChunk)(t.getValue())).getTsn(), dataChunk.getTsn()) > 1) {
                            addedNode = this.__tsnDataLinkedList.addAfterNode(t, dataChunk);
                            added = 1;
                        }
                        else {
                            if (t.getPrevious() != null) {
                                t = t.getPrevious();
                            }
                            else {
                                addedNode = this.__tsnDataLinkedList.addFirst(dataChunk);
                                added = 1;
                            }
                            
                        }
                        
                    }
                    
                }
                
                // The map entry is written after insertion because it needs the node the list
                // created.
                HashMapExtensions.@add(this.__tsnDataDictionary, LongExtensions.toString(java.lang.Long.valueOf(dataChunk.getTsn())), addedNode);
            }
        }
        
        
        public virtual int getCount() {
            lock(__lock) {
                return HashMapExtensions.getCount(this.__tsnDataDictionary);
            }
        }
        
        
        public virtual long getEarliestTSN() {
            lock(__lock) {
                return ((this.__tsnDataLinkedList.getFirst() != null ? ((valmebex.mitavik.SctpDataChunk)(this.__tsnDataLinkedList.getFirst().getValue())).getTsn() : - 1));
            }
        }
        
        
        /// <summary>
        /// When the TSN is present, the answer is the following list node, or null at the tail.
        /// Otherwise a forward scan returns the first chunk whose TSN comes after tsn: with 10, 12
        /// and 13 queued, getNextChunk(11) returns 12, and null comes back if no chunk is later.
        /// </summary>
        public virtual valmebex.mitavik.SctpDataChunk getNextChunk(long tsn) {
            lock(__lock) {
                //return the chunk from the dictionary with the next tsn if the given tsn is present
                if (this.chunkExists(tsn)) {
                    valmebex.mitavik.LinkedListNode linkedNode = ((valmebex.mitavik.LinkedListNode)HashMapExtensions.getItem(this.__tsnDataDictionary).get(LongExtensions.toString(java.lang.Long.valueOf(tsn)))).getNext();
                    return ((linkedNode != null ? ((valmebex.mitavik.SctpDataChunk)(linkedNode.getValue())) : null));
                }
                
                //if the given tsn is not present, return the first chunk with a higher tsn
                valmebex.mitavik.LinkedListNode current = this.__tsnDataLinkedList.getFirst();
                while (current != null) {
                    if (valmebex.mitavik.SctpDataChunk.compareTsns(((valmebex.mitavik.SctpDataChunk)(current.getValue())).getTsn(), tsn) == 1) {
                        return ((valmebex.mitavik.SctpDataChunk)(current.getValue()));
                    }
                    else if (valmebex.mitavik.SctpDataChunk.compareTsns(((valmebex.mitavik.SctpDataChunk)(current.getValue())).getTsn(), tsn) == 0) {
                        return ((current.getNext() != null ? ((valmebex.mitavik.SctpDataChunk)(current.getNext().getValue())) : null));
                    }
                    
                    current = current.getNext();
                }
                
            }
            
            return null;
        }
        
        
        /// <summary>
        /// Mirror of getNextChunk, scanning back from the tail. With 10, 12 and 13 queued,
        /// getPreviousChunk(11) returns 10, and getPreviousChunk(10) returns null because 10 has no
        /// predecessor.
        /// </summary>
        public virtual valmebex.mitavik.SctpDataChunk getPreviousChunk(long tsn) {
            lock(__lock) {
                //return the chunk from the dictionary with the previous tsn if the given tsn is present
                if (this.chunkExists(tsn)) {
                    valmebex.mitavik.LinkedListNode linkedNode = ((valmebex.mitavik.LinkedListNode)HashMapExtensions.getItem(this.__tsnDataDictionary).get(LongExtensions.toString(java.lang.Long.valueOf(tsn)))).getPrevious();
                    return ((linkedNode != null ? ((valmebex.mitavik.SctpDataChunk)(linkedNode.getValue())) : null));
                }
                
                //if the given tsn is not present, return the last chunk with a lower tsn
                valmebex.mitavik.LinkedListNode current = this.__tsnDataLinkedList.getLast();
                while (!((current == null) 
                            || (current.getValue() == null))) {
                    if (valmebex.mitavik.SctpDataChunk.compareTsns(((valmebex.mitavik.SctpDataChunk)(current.getValue())).getTsn(), tsn) == 2) {
                        return ((valmebex.mitavik.SctpDataChunk)(current.getValue()));
                    }
                    else if (valmebex.mitavik.SctpDataChunk.compareTsns(((valmebex.mitavik.SctpDataChunk)(current.getValue())).getTsn(), tsn) == 0) {
                        return (((!((current.getPrevious() == null) 
                                        || (current.getPrevious().getValue() == null))) ? ((valmebex.mitavik.SctpDataChunk)(current.getPrevious().getValue())) : null));
                    }
                    
                    current = current.getPrevious();
                }
                
            }
            
            return null;
        }
        
        
        /// <summary>
        /// The array is sized from the map count but filled from the list, so both must hold the
        /// same chunks. The result is in list order, which is ascending by wrap-aware TSN.
        /// </summary>
        public virtual long[] getTsns() {
            lock(__lock) {
                long[] tsns = new long[HashMapExtensions.getCount(this.__tsnDataDictionary)];
                int count = 0;
                valmebex.mitavik.LinkedListNode node = this.__tsnDataLinkedList.getFirst();
                while (node != null) {
                    tsns[count] = ((valmebex.mitavik.SctpDataChunk)(node.getValue())).getTsn();
                    node = node.getNext();
                    count += 1;
                }
                
                return tsns;
            }
        }
        
        
        /// <summary>
        /// Relies on the list's order: it removes chunks from the front while each TSN is not after
        /// tsn, and stops at the first later one. With 10, 11 and 12 queued, purge(11) leaves only
        /// 12; a tsn that comes before every chunk removes nothing.
        /// </summary>
        public virtual void purge(long tsn) {
            lock(__lock) {
                //remove all chunks up to and including the given tsn
                valmebex.mitavik.LinkedListNode node = this.__tsnDataLinkedList.getFirst();
                while (!((node == null) 
                            || (valmebex.mitavik.SctpDataChunk.compareTsns(tsn, ((valmebex.mitavik.SctpDataChunk)(node.getValue())).getTsn()) == 2))) {
                    // next is read before the node is removed so the walk can continue from it.
                    valmebex.mitavik.LinkedListNode next = node.getNext();
                    HashMapExtensions.@remove(this.__tsnDataDictionary, LongExtensions.toString(java.lang.Long.valueOf(((valmebex.mitavik.SctpDataChunk)(node.getValue())).getTsn())));
                    this.__tsnDataLinkedList.remove(node.getValue());
                    node = next;
                }
                
            }
        }
        
        
        /// <summary>
        /// Returns false when the TSN is absent. Otherwise it unlinks the node found through the
        /// map and then deletes the map entry, so both structures lose the chunk together.
        /// </summary>
        public virtual bool remove(long tsn) {
            lock(__lock) {
                if (this.getChunk(tsn) != null) {
                    valmebex.mitavik.LinkedListNode linkedListNode = null;
                    valmebex.mitavik.Holder linkedListNodeRef = new valmebex.mitavik.Holder(null);
                    int foundNode = ((HashMapExtensions.tryGetValue(this.__tsnDataDictionary, LongExtensions.toString(java.lang.Long.valueOf(tsn)), linkedListNodeRef)) ? 1 : 0);
                    linkedListNode = ((valmebex.mitavik.LinkedListNode)(linkedListNodeRef.getValue()));
                    if (foundNode != 0) {
                        this.__tsnDataLinkedList.removeNode(linkedListNode);
                    }
                    
                    HashMapExtensions.@remove(this.__tsnDataDictionary, LongExtensions.toString(java.lang.Long.valueOf(tsn)));
                    return true;
                }
                
                return false;
            }
        }
        
        
        public virtual void removeAll() {
            lock(__lock) {
                this.__tsnDataDictionary.clear();
                this.__tsnDataLinkedList.clear();
            }
        }
        
        
        protected internal SctpDataQueue() {
            this.__tsnDataDictionary = new java.util.HashMap();
            this.__tsnDataLinkedList = new valmebex.mitavik.LinkedList();
        }
        static SctpDataQueue() {
            _unset = ((long)(-1));
        }
    }
}
