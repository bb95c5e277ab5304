using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows;
using valmebex.mitavik;
using InteropCS = valmebex;

namespace valmebex.mitavik
{
    /// <summary>
    /// Linked list class.
    /// </summary>
    public class LinkedList : java.lang.Object
    {
        /// <summary>
        /// Create a new list.
        /// </summary>
        public LinkedList()
            : base()
        {
        }

        /// <summary>
        /// Add to the end of the list.
        /// </summary>
        /// <returns>The node.</returns>
        /// <param name="value">Value.</param>
        public virtual LinkedListNode addLast(Object value)
        {
            // An empty list has no last node, so the new node becomes both first and last and the
            // count starts at one.
            if (getLast() == null)
            {
                setLast(new LinkedListNode(value));
                setFirst(getLast());
                this.__count = 1;
                return getLast();
            }
            else
            {
                // The new node has no next node, so addAfterNode also makes it the last.
                return addAfterNode(getLast(), value);
            }
        }

        /// <summary>
        /// Get the first item.
        /// </summary>
        public virtual LinkedListNode getFirst()
        {
            return this._first;
        }

        /// <summary>
        /// Remove a node.
        /// </summary>
        /// <returns>True if the node was successfully removed.</returns>
        /// <param name="node">Node.</param>
        public virtual bool removeNode(LinkedListNode node)
        {
            if (node == null)
            {
                return false;
            }
            var next = node.getNext();
            var previous = node.getPrevious();
            // A node with no links that is neither first nor last is taken as not in this list, so
            // a second removal of the same node returns false and leaves the count alone.
            if (next == null && previous == null && !Global.equals(getFirst(), node) && !Global.equals(getLast(), node))
            {
                return false;
            }
            // First and last are moved before the neighbours are relinked; removing the only node
            // leaves both null.
            if (Global.equals(getFirst(), node))
            {
                setFirst(next);
            }
            if (Global.equals(getLast(), node))
            {
                setLast(previous);
            }
            if (next != null)
            {
                next.setPrevious(previous);
            }
            if (previous != null)
            {
                previous.setNext(next);
            }
            // Clearing the links lets the detached check above reject this node later, and ends
            // any enumeration standing on it.
            node.setNext(null);
            node.setPrevious(null);
            this.__count--;
            return true;
        }

        /// <summary>
        /// Get the item count.
        /// </summary>
        public virtual int getCount()
        {
            return this.__count;
        }

        /// <summary>
        /// Remove the first item.
        /// </summary>
        /// <returns>True if the item was successfully removed.</returns>
        public virtual bool removeFirst()
        {
            return removeNode(getFirst());
        }

        private void setLast(LinkedListNode value)
        {
            this._last = value;
        }

        private void setFirst(LinkedListNode value)
        {
            this._first = value;
        }

        /// <summary>
        /// Add before a certain node.
        /// </summary>
        /// <returns>The before node.</returns>
        /// <param name="node">Node.</param>
        /// <param name="value">Value.</param>
        public virtual LinkedListNode addBeforeNode(LinkedListNode node, Object value)
        {
            if (node == null)
            {
                throw new Exception("Node cannot be null.");
            }
            var n = new LinkedListNode(value);
            n.setPrevious(node.getPrevious());
            n.setNext(node);
            var p = n;
            if (node.getPrevious() != null)
            {
                node.getPrevious().setNext(p);
            }
            node.setPrevious(p);
            // Only the head has no previous node, so a node inserted before the head becomes the
            // new first.
            if (p.getPrevious() == null)
            {
                setFirst(p);
            }
            this.__count++;
            return p;
        }

        /// <summary>
        /// Get the last item.
        /// </summary>
        public virtual LinkedListNode getLast()
        {
            return this._last;
        }

        /// <summary>
        /// Add after a certain node.
        /// </summary>
        /// <returns>The after node.</returns>
        /// <param name="node">Node.</param>
        /// <param name="value">Value.</param>
        public virtual LinkedListNode addAfterNode(LinkedListNode node, Object value)
        {
            if (node == null)
            {
                throw new Exception("Node cannot be null.");
            }
            var n = new LinkedListNode(value);
            n.setPrevious(node);
            n.setNext(node.getNext());
            var p = n;
            if (node.getNext() != null)
            {
                node.getNext().setPrevious(p);
            }
            node.setNext(p);
            // Inserting after the tail leaves the new node with no next node, so it becomes the
            // last.
            if (p.getNext() == null)
            {
                setLast(p);
            }
            this.__count++;
            return p;
        }

        /// <summary>
        /// Get the enumerator.
        /// </summary>
        public virtual LinkedListEnumerator getEnumerator()
        {
            // The enumerator keeps the first node as of this call, so a node later added before it
            // is not visited.
            return new LinkedListEnumerator(getFirst());
        }

        /// <summary>
        /// Add to the beginning of the list.
        /// </summary>
        /// <returns>The first node.</returns>
        /// <param name="value">Value.</param>
        public virtual LinkedListNode addFirst(Object value)
        {
            if (getFirst() == null)
            {
                setFirst(new LinkedListNode(value));
                setLast(getFirst());
                this.__count = 1;
                return getFirst();
            }
            else
            {
                return addBeforeNode(getFirst(), value);
            }
        }

        /// <summary>
        /// Clear the list.
        /// </summary>
        public virtual void clear()
        {
            // Nodes are removed one at a time so each is unlinked, not just dropped from first and
            // last.
            while (getFirst() != null)
            {
                removeFirst();
            }
            this.__count = 0;
        }

        /// <summary>
        /// Remove.
        /// </summary>
        /// <returns>True if the item was successfully removed.</returns>
        /// <param name="value">Value.</param>
        public virtual bool remove(Object value)
        {
            var ie = getEnumerator();
            while (ie.moveNext())
            {
                // Reference equality; only the first matching node is removed, and the enumeration
                // stops there.
                if (ie.getCurrent() == value)
                {
                    return removeNode(ie.getCurrentNode());
                }
            }
            return false;
        }

        /// <summary>
        /// Remove the last item.
        /// </summary>
        /// <returns>True if the item was successfully removed.</returns>
        public virtual bool removeLast()
        {
            return removeNode(getLast());
        }

        /// <summary>
        /// Get as array list.
        /// </summary>
        public virtual java.util.ArrayList toList()
        {
            // Values are copied in order from first to last.
            var list = new java.util.ArrayList();
            var ie = getEnumerator();
            while (ie.moveNext())
            {
                list.add(ie.getCurrent());
            }
            return list;
        }

        private int __count;
        private LinkedListNode _first;
        private LinkedListNode _last;
    }
}
