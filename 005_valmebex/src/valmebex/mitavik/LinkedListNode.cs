using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows;
using valmebex.mitavik;
using InteropCS = valmebex;

namespace valmebex.mitavik
{
    /// <summary>
    /// Linked list node class.
    /// </summary>
    public class LinkedListNode : java.lang.Object
    {
        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="item">Item.</param>
        public LinkedListNode(Object item)
            : base()
        {
            setValue(item);
        }

        /// <summary>
        /// Get the value of the item.
        /// </summary>
        public virtual Object getValue()
        {
            return this._value;
        }

        /// <summary>
        /// Get the next node.
        /// </summary>
        public virtual LinkedListNode getNext()
        {
            return this._next;
        }

        /// <summary>
        /// Only code in this assembly can relink nodes, which lets the list keep first, last and
        /// its count in step with these links.
        /// </summary>
        internal virtual void setPrevious(LinkedListNode value)
        {
            this._previous = value;
        }

        internal virtual void setNext(LinkedListNode value)
        {
            this._next = value;
        }

        /// <summary>
        /// Get the previous node.
        /// </summary>
        public virtual LinkedListNode getPrevious()
        {
            return this._previous;
        }

        /// <summary>
        /// Private, so a node keeps the value given at construction; a different value needs a new
        /// node.
        /// </summary>
        private void setValue(Object value)
        {
            this._value = value;
        }

        private LinkedListNode _next;
        private LinkedListNode _previous;
        private Object _value;
    }
}
