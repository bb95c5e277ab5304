/*
 * Models an SDP tool attribute that carries a single text value. The constructor sets the
 * attribute type to tool and rejects a null value; getAttributeValue returns that text unchanged,
 * and fromAttributeValue just calls the constructor.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            public class ToolAttribute : Attribute
            {
                private System.String _tool;

                public static ToolAttribute fromAttributeValue(string value)
                {
                    return new ToolAttribute(value);
                }

                public ToolAttribute(string tool)
                {
                    setAttributeType(AttributeType.tool);

                    // A null tool throws a RuntimeException wrapping a plain Exception; the empty
                    // string is accepted.
                    if ((System.Object)tool == null)
                    {
                        java.lang.Exception e = new java.lang.Exception("tool cannot be null.");
                        throw new java.lang.RuntimeException((global::System.Exception)e);
                    }

                    setTool(tool);
                }

                public virtual string getTool()
                {
                    return _tool;
                }

                private void setTool(string value)
                {
                    _tool = value;
                }

                protected internal override string getAttributeValue()
                {
                    return getTool();
                }
            }
        }
    }
}
