/*
 * Specializes the media format collection for video. createCollection supplies a new empty
 * VideoFormatCollection, and arrayFromList turns an ArrayList of formats into a typed VideoFormat
 * array. The two hidden methods at the end only forward to these overrides, so callers using the
 * general signatures get the same video-typed results.
 */
using System.Collections;
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
    public class VideoFormatCollection : MediaFormatCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VideoFormatCollection()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override Collection createCollection()
        {
            return new VideoFormatCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/VideoFormat;>;)[Lfm/mitavik/VideoFormat;")]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // The zero-length array only fixes the element type. toArray allocates an array of the
            // list's size, so the cast to VideoFormat[] holds, and an empty list gives an empty
            // array.
            return (VideoFormat[])list.toArray(new VideoFormat[0]);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual Collection __nfdb18661d34b1a4dcf08081c()
        {
            return createCollection();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Bridge | IKVM.Attributes.Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual object[] __nd1a9fba65c766851c70e0484(java.util.ArrayList al)
        {
            return arrayFromList(al);
        }
    }
}
