namespace valmebex.mitavik
{
    using System;
using System.ComponentModel;

    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

    [Signature("Lfm/mitavik/Collection<Lfm/mitavik/Stream;Lfm/mitavik/StreamCollection;>;")]
    public class StreamCollection : Collection
    {
        
        
        [LineNumberTable(new byte[] { 159, 127, 66, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamCollection()
        {
        }

        /// <summary>
        /// Returns the first stream of the given type in getValues order. Returns null when none
        /// matches, including when the collection is empty.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 134, 162, 122, 111, 3, 231, 69 })]
        [Signature("<T:Lfm/mitavik/Stream;>(Lfm/mitavik/StreamType;)TT;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Stream getByType(StreamType type)
        {
            Stream[] streams = (Stream[])this.getValues();
            int length = streams.Length;
            for (int i = 0; i < length; i++)
            {
                Stream stream = streams[i];
                if (Global.@equals(stream.getType(), type))
                {
                    return stream;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list on every call. The list is empty, never null, when nothing matches.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 130, 130, 103, 123, 112, 10, 231, 69 })]
        [Signature("<T:Lfm/mitavik/Stream;>(Lfm/mitavik/StreamType;)Ljava/util/ArrayList<TT;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual java.util.ArrayList getManyByType(StreamType type)
        {
            var arrayList = new java.util.ArrayList();
            Stream[] streams = (Stream[])this.getValues();
            int count = streams.Length;
            for (int i = 0; i < count; i++)
            {
                Stream stream = streams[i];
                if (Global.@equals(stream.getType(), type))
                {
                    arrayList.add(stream);
                }
            }
            return arrayList;
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual Collection __nfdb18661d34b1a4dcf08081c()
        {
            return createCollection();
        }

        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual object[] __nd1a9fba65c766851c70e0484(java.util.ArrayList al)
        {
            return arrayFromList(al);
        }

        [LineNumberTable(25)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override valmebex.mitavik.Collection createCollection()
        {
            return new StreamCollection();
        }

        [LineNumberTable(16)]
        [Signature("(Ljava/util/ArrayList<Lfm/mitavik/Stream;>;)[Lfm/mitavik/Stream;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // The zero-length Stream[] argument makes toArray return a Stream[], so the cast
            // holds. An empty list gives an empty array.
            return (Stream[])list.toArray(new Stream[0]);
        }
    }
}
