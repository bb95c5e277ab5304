/*
 * Base for MAC contexts: compute and destroy forward to the subclass hooks doCompute and
 * doDestroy, and the type is fixed at construction.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public abstract class MacContextBase : java.lang.Object
    {
        
        protected internal abstract global::valmebex.mitavik.DataBuffer doCompute(global::valmebex.mitavik.DataBuffer input);
        
        protected internal abstract void doDestroy();
        
        public virtual global::valmebex.mitavik.DataBuffer compute(global::valmebex.mitavik.DataBuffer input)
        {
            return this.doCompute(input);
        }
        
        public virtual void destroy()
        {
            this.doDestroy();
        }
        
        private void setType(global::valmebex.mitavik.MacType value)
        {
            this._type = value;
        }
        
        /// <summary>
        /// One-shot helper that builds a MacContext for the type and key, computes a single MAC
        /// over the input and then destroys the context.
        /// </summary>
        public static global::valmebex.mitavik.DataBuffer compute(global::valmebex.mitavik.MacType type, global::valmebex.mitavik.DataBuffer key, global::valmebex.mitavik.DataBuffer input)
        {
            global::valmebex.mitavik.MacContext macContext = new global::valmebex.mitavik.MacContext(type, key);
            global::valmebex.mitavik.DataBuffer result = macContext.compute(input);
            macContext.destroy();
            return result;
        }
        
        public virtual global::valmebex.mitavik.MacType getType()
        {
            return this._type;
        }
        
        public MacContextBase(global::valmebex.mitavik.MacType type) : 
                base()
        {
            // The type has only a private setter, so it cannot change after construction.
            this.setType(type);
        }
        
        private global::valmebex.mitavik.MacType _type;
    }
}
