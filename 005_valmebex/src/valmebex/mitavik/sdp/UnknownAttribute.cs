/*
 * Keeps an attribute that has no dedicated type as its raw name and value text, tagged with the
 * unknown attribute type. getAttributeValue returns the stored value unchanged.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            public class UnknownAttribute : Attribute
            {
                private System.String _name;
                private System.String _value;

                /// <summary>
                /// No null checks are made, unlike ToolAttribute; name and value are stored as
                /// given.
                /// </summary>
                public UnknownAttribute(string name, string value)
                {
                    setName(name);
                    setValue(value);
                    setAttributeType(AttributeType.unknown);
                }

                public virtual string getName()
                {
                    return _name;
                }

                public virtual string getValue()
                {
                    return _value;
                }

                private void setName(string value)
                {
                    _name = value;
                }

                private void setValue(string value)
                {
                    _value = value;
                }

                protected internal override string getAttributeValue()
                {
                    return getValue();
                }
            }
        }
    }
}
