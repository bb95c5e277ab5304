// Stand-in for the Java class library as IKVM exposes it to .NET: java.util.zip.ZipEntry.
namespace java.util.zip
{
    public class ZipEntry : java.lang.Object, java.lang.Cloneable
    {
        public const int STORED = 0;
        public const int DEFLATED = 8;

        private readonly string name;
        private long size = -1;
        private long csize = -1;
        private long crc = -1;
        private long time = -1;
        private int method = -1;
        private string comment;

        public ZipEntry(string name)
        {
            if (name == null)
            {
                throw new java.lang.NullPointerException("name");
            }
            if (name.Length > 0xFFFF)
            {
                throw new java.lang.IllegalArgumentException("entry name too long");
            }
            this.name = name;
        }

        public ZipEntry(ZipEntry e)
        {
            name = e.name;
            size = e.size;
            csize = e.csize;
            crc = e.crc;
            time = e.time;
            method = e.method;
            comment = e.comment;
        }

        public virtual string getName() => name;

        /// <summary>A folder entry is one whose name ends with '/'.</summary>
        public virtual bool isDirectory() => name.EndsWith("/");

        public virtual long getSize() => size;

        public virtual void setSize(long size)
        {
            if (size < 0)
            {
                throw new java.lang.IllegalArgumentException("invalid entry size");
            }
            this.size = size;
        }

        public virtual long getCompressedSize() => csize;

        public virtual void setCompressedSize(long csize) => this.csize = csize;

        public virtual long getCrc() => crc;

        public virtual void setCrc(long crc) => this.crc = crc;

        public virtual long getTime() => time;

        public virtual void setTime(long time) => this.time = time;

        public virtual int getMethod() => method;

        public virtual void setMethod(int method)
        {
            if (method != STORED && method != DEFLATED)
            {
                throw new java.lang.IllegalArgumentException("invalid compression method");
            }
            this.method = method;
        }

        public virtual string getComment() => comment;

        public virtual void setComment(string comment) => this.comment = comment;

        public override int hashCode() => java.lang.String.instancehelper_hashCode(name);

        public override string toString() => name;
    }
}
