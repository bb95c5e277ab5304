using System;
namespace valmebex
{
    /// <summary>
    /// Base class for serializable objects.
    /// </summary>
    public abstract class Serializable : java.lang.Object
    {
        private System.String __serialized;
        private bool _isDirty, _isSerialized;

        internal virtual void setIsSerialized(bool value)
        {
            this._isSerialized = value;
        }

        protected internal virtual void setIsDirty(bool value)
        {
            this._isDirty = value;
        }

        protected internal virtual bool getIsDirty()
        {
            return _isDirty;
        }

        internal virtual bool getIsSerialized()
        {
            return _isSerialized;
        }

        internal virtual System.String getSerialized()
        {
            return __serialized;
        }

        protected internal Serializable()
        {
            // A new object is neither serialized nor dirty, and getSerialized returns null until
            // setSerialized runs.
            this.setIsSerialized(false);
            this.setIsDirty(false);
        }

        internal virtual void setSerialized(System.String value)
        {
            // Storing the text marks it current. A later setIsDirty(true) shows it is out of date.
            __serialized = value;
            this.setIsSerialized(true);
            this.setIsDirty(false);
        }
    }
    /// <summary>
    /// The invoke method populates the <seealso cref="java.util.HashMap"/>
    /// with the key-value pairs representing the state of the object that is being
    /// serialized.
    /// </summary>
    public class SerializeCallback : java.lang.Object
    {
        /// <summary>
        /// The base adds no pairs. Derived classes put the object's state into the map.
        /// </summary>
        public virtual void invoke(object source, java.util.HashMap/*<java.lang.String,java.lang.String>*/ jsonObject)
        {
        }
    }
}
