/*
 * Video-specific media frame. The base frame builds a VideoBufferCollection to hold its buffers,
 * and the factory and copy methods return VideoFrame so callers need no cast. The constructors
 * pass one video buffer, an array of them, or nothing to the base. The three hidden methods at the
 * end forward to createMediaBufferCollection, createInstance and clone, so code reaching the frame
 * through the base-typed signatures gets the same video-specific results.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    public class VideoFrame : MediaFrame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoFrame(VideoBuffer buffer) : base((MediaBuffer)buffer)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoFrame()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.MediaBufferCollection createMediaBufferCollection()
        {
            return new VideoBufferCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override valmebex.mitavik.MediaFrame createInstance()
        {
            return new VideoFrame();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual VideoFrame clone()
        {
            // The cast throws if the base clone returns an object that is not a VideoFrame, so
            // this method relies on the base copy keeping the runtime type.
            return (VideoFrame)base.clone();
        }
        public override string toString()
        {
            // The fixed label carries no buffer, format or timestamp detail, so it is of no use
            // for telling frames apart in logs.
            return "Video Frame";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoFrame(VideoBuffer[] buffers) : base(buffers)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual MediaBufferCollection __ncfb94a20e9619578440185e5()
        {
            return createMediaBufferCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual MediaFrame __n29fd496bd90a4781aa7c9e0b()
        {
            return createInstance();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Throws("java.lang.CloneNotSupportedException")]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object __n5a29863c39811c002e3c2751()
        {
            // This signature declares CloneNotSupportedException, so callers going through it must
            // allow for that exception even though the body only calls the typed clone.
            return clone();
        }
    }
}
