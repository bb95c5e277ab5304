/*
 * Computes HMAC values with the Java javax.crypto Mac engine, picking the algorithm from the
 * MacType and keying it once in the constructor, so every compute call on an instance uses the
 * same key.
 */
namespace valmebex.mitavik
{
    using System;
    
    
    public class MacContext : global::valmebex.mitavik.MacContextBase
    {
        
        private global::javax.crypto.Mac _mac;
        
        public MacContext(global::valmebex.mitavik.MacType type, global::valmebex.mitavik.DataBuffer key) : 
                base(type)
        {
            try
            {
                global::System.String name;
                // Only the MD5, SHA-1 and SHA-256 variants are mapped to their standard JCA names;
                // any other type throws before a Mac is created.
                if (type == MacType.HmacMd5)
                {
                    name = "HmacMD5";
                }
                else if (type == MacType.HmacSha1)
                {
                    name = "HmacSHA1";
                }
                else if (type == MacType.HmacSha256)
                {
                    name = "HmacSHA256";
                }
                else
                {
                    throw new global::java.lang.Exception("Unrecognized MAC type.");
                }
                this._mac = global::javax.crypto.Mac.getInstance(name);
                // Only the slice that starts at the buffer's index and runs for its length is used
                // as the key, not the whole backing array.
                this._mac.init(new global::javax.crypto.spec.SecretKeySpec(key.getData(), key.getIndex(), key.getLength(), name));
            }
            catch (global::System.Exception exception)
            {
                global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
                if (e == null)
                {
                    throw;
                }
                // Java failures, such as an unknown algorithm or an invalid key, are rethrown
                // wrapped in RuntimeException; exceptions that do not map to a Java exception are
                // rethrown unchanged.
                throw new global::java.lang.RuntimeException(e);
            }
        }
        
        protected internal override global::valmebex.mitavik.DataBuffer doCompute(global::valmebex.mitavik.DataBuffer input)
        {
            this._mac.update(input.getData(), input.getIndex(), input.getLength());
            // doFinal returns the MAC and resets the engine with the same key, so the context can
            // compute again.
            return global::valmebex.mitavik.DataBuffer.wrap(this._mac.doFinal());
        }
        
        protected internal override void doDestroy()
        {
        }
    }
}
