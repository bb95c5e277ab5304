using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows;
using valmebex.mitavik;
using InteropCS = valmebex;

namespace valmebex.mitavik
{
    /// <summary>
    /// Linked list enumerator class.
    /// </summary>
    public class LinkedListEnumerator : java.lang.Object
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="root">Root.</param>
        public LinkedListEnumerator(LinkedListNode root)
            : base()
        {
            this.__root = root;
        }

        /// <summary>
        /// Move to the next item.
        /// </summary>
        /// <returns>True if there are more elements.</returns>
        public virtual bool moveNext()
        {
            // The first call, and the first after reset, start at the root; later calls follow
            // next links.
            if (this.__currentNode == null && !this.__started)
            {
                this.__started = true;
                this.__currentNode = this.__root;
            }
            else
            {
                this.__currentNode = this.__currentNode.getNext();
            }
            // False once past the last node; with a null root the first call already returns
            // false.
            return this.__currentNode != null;
        }

        /// <summary>
        /// Get the current item.
        /// </summary>
        public virtual Object getCurrent()
        {
            // Valid only after moveNext has returned true.
            return this.__currentNode.getValue();
        }

        /// <summary>
        /// Get the current node.
        /// </summary>
        public virtual LinkedListNode getCurrentNode()
        {
            return this.__currentNode;
        }

        /// <summary>
        /// Reset the enumerator.
        /// </summary>
        public virtual void reset()
        {
            this.__started = false;
            this.__currentNode = null;
        }

        private LinkedListNode __currentNode;
        private LinkedListNode __root;
        private bool __started;
    }
}
