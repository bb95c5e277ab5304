/*
 * Shared front end for hash contexts: it stores the hash type and routes compute and destroy to
 * the subclass's doCompute and doDestroy. String input is UTF-8 encoded through Utf8.encode before
 * hashing. The static compute overloads are one-shot helpers that build a HashContext, hash once,
 * destroy it and return the digest.
 */
using java.lang;
using java.util.concurrent;
using java.net;

namespace valmebex.mitavik
{
    public abstract class HashContextBase
    {

        /// <summary>
        /// This always builds the concrete HashContext, so the type must be md5, sha1 or sha256 or
        /// the constructor throws.
        /// </summary>
        public static valmebex.mitavik.DataBuffer compute(valmebex.mitavik.HashType type, valmebex.mitavik.DataBuffer input)
        {
            valmebex.mitavik.HashContext context = new HashContext(type);
            valmebex.mitavik.DataBuffer output = context.compute(input);
            context.destroy();
            return output;
        }
        
        private valmebex.mitavik.HashType _type;
        
        public virtual valmebex.mitavik.HashType getType()
        {
            return _type;
        }
        
        protected internal abstract valmebex.mitavik.DataBuffer doCompute(valmebex.mitavik.DataBuffer db);
        
        protected internal abstract void doDestroy();
        
        public virtual valmebex.mitavik.DataBuffer compute(valmebex.mitavik.DataBuffer input)
        {
            return doCompute(input);
        }

        public virtual void destroy()
        {
            doDestroy();
        }

        public virtual valmebex.mitavik.DataBuffer compute(string inputString)
        {
            return doCompute(valmebex.mitavik.DataBuffer.wrap(Utf8.encode(inputString)));
        }
    
        public static valmebex.mitavik.DataBuffer compute(valmebex.mitavik.HashType type, string inputString)
		{
            valmebex.mitavik.HashContext context = new HashContext(type);
			valmebex.mitavik.DataBuffer output = context.compute(inputString);
			context.destroy();
			return output;
		}

        private void setType(valmebex.mitavik.HashType value)
        {
            _type = value;
        }
        
        /// <summary>
        /// The type is stored through the private setter, and getType returns it unchanged.
        /// </summary>
        public HashContextBase(valmebex.mitavik.HashType type)
        {
            setType(type);
        }
    }
}
