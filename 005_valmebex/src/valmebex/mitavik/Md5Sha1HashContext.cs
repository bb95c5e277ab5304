/*
 * Builds one 36-byte result from an MD5 digest at offset 0 and a SHA-1 digest at offset 16 of the
 * same input, using a buffer taken once from DataBufferPool. destroy releases both hash contexts
 * and frees that buffer.
 */
using System;
using ikvm.runtime;
using java.lang;
namespace valmebex.mitavik
{
    public class Md5Sha1HashContext : java.lang.Object
    {
        public Md5Sha1HashContext()
        {
            this._md5 = new HashContext(HashType.Md5);
            this._sha1 = new HashContext(HashType.Sha1);
            // 36 bytes holds the 16-byte MD5 digest followed by the 20-byte SHA-1 digest.
            this._output = DataBufferPool.getInstance().take(36);
        }

        public virtual DataBuffer compute(DataBuffer input)
        {
            DataBuffer md5Buffer = this._md5.compute(input);
            DataBuffer sha1Buffer = this._sha1.compute(input);
            this._output.write(md5Buffer, 0);
            this._output.write(sha1Buffer, 16);
            // The same buffer is returned on every call, so the next compute overwrites a result
            // the caller still holds.
            return this._output;
        }

        public virtual void destroy()
        {
            this._md5.destroy();
            this._sha1.destroy();
            this._output.free();
        }

        private HashContext _md5;
        private DataBuffer _output;
        private HashContext _sha1;
    }

}
