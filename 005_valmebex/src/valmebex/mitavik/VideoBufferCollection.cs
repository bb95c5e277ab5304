/*
 * Specialises the generic media buffer collection for video buffers. createCollection makes a new,
 * empty instance of this same class, and arrayFromList turns a list into a typed VideoBuffer
 * array. createBaseCollection and arrayFromBaseList only forward to those two, so overriding the
 * first pair changes both paths.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    [Signature("Lfm/mitavik/MediaBufferCollection<Lfm/mitavik/VideoBuffer;Lfm/mitavik/VideoBufferCollection;Lfm/mitavik/VideoFormat;>;")]
    public class VideoBufferCollection : MediaBufferCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoBufferCollection()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Collection createCollection()
        {
            return new VideoBufferCollection();
        }

        [Signature("(Ljava/util/ArrayList<Lfm/mitavik/VideoBuffer;>;)[Lfm/mitavik/VideoBuffer;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // The zero-length VideoBuffer array makes toArray allocate a new array of that element
            // type, sized to the list, so the cast succeeds. A list holding anything other than
            // VideoBuffer fails with an exception here.
            return (VideoBuffer[])list.toArray(new VideoBuffer[0]);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual Collection createBaseCollection()
        {
            return this.createCollection();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual object[] arrayFromBaseList(java.util.ArrayList al)
        {
            return this.arrayFromList(al);
        }
    }
}
