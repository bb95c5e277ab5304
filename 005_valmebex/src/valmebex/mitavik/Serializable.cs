/*
 * Holds an object's cached JSON text with two flags: whether text has been stored, and whether the
 * object has changed since. The constructor clears both flags, and setSerialized stores the text,
 * sets the first flag and clears the dirty flag in one step.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        public abstract class Serializable : java.lang.Object
        {
            private System.String __serialized;

            private bool _isDirty;

            private bool _isSerialized;

            internal virtual void setIsSerialized(bool value)
            {
                _isSerialized = value;
            }

            protected internal virtual void setIsDirty(bool value)
            {
                _isDirty = value;
            }

            protected internal virtual bool getIsDirty()
            {
                return (bool) _isDirty;
            }

            internal virtual bool getIsSerialized()
            {
                return (bool) _isSerialized;
            }

            internal virtual string getSerialized()
            {
                return __serialized;
            }

            protected internal Serializable()
            {
                setIsSerialized((bool) false);
                setIsDirty((bool) false);
            }

            /// <summary>
            /// After this call only setIsDirty(true) marks the stored text as stale.
            /// </summary>
            internal virtual void setSerialized(string value)
            {
                __serialized = value;
                setIsSerialized((bool) true);
                setIsDirty((bool) false);
            }
        }
    }
}
