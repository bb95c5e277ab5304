// Stand-in for the IKVM runtime (ikvm.internal.AnnotationAttributeBase): the base of the attribute classes IKVM generates
// for Java annotations; it keeps the annotation's element values by name.
namespace ikvm.@internal
{
    public abstract class AnnotationAttributeBase : global::System.Attribute
    {
        private readonly java.lang.Class annotationClass;
        private readonly global::System.Collections.Generic.Dictionary<string, object> values = new global::System.Collections.Generic.Dictionary<string, object>();

        protected AnnotationAttributeBase(java.lang.Class annotationType)
        {
            this.annotationClass = annotationType;
        }

        public java.lang.Class annotationType()
        {
            return annotationClass;
        }

        /// <summary>Reads IKVM's stored definition: { '@', descriptor, name1, value1, name2, value2, ... }.</summary>
        protected void setDefinition(object[] definition)
        {
            if (definition == null)
            {
                return;
            }
            for (int i = 2; i + 1 < definition.Length; i += 2)
            {
                if (definition[i] is string name)
                {
                    values[name] = definition[i + 1];
                }
            }
        }

        protected void setValue(string name, object value)
        {
            values[name] = value;
        }

        protected object getValue(string name)
        {
            object v;
            return values.TryGetValue(name, out v) ? v : null;
        }

        protected bool getBooleanValue(string name)
        {
            object v = getValue(name);
            return v is bool b && b;
        }

        protected int getIntValue(string name)
        {
            object v = getValue(name);
            return v is int i ? i : 0;
        }
    }
}
