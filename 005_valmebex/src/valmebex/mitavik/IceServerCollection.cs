/*
 * Typed collection of IceServer entries built on the generic Collection base, with no owner
 * object. createCollection supplies a new empty instance of the same type, and arrayFromList
 * converts the base's internal list into an IceServer array. The hidden bridge methods only
 * forward to these two overrides.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Net.Configuration;
using java.lang;
using java.util;
using System.ComponentModel;
using IKVM.Attributes;
using IKVM.Runtime;
namespace valmebex.mitavik
{
    [IKVM.Attributes.Signature("Lfm/mitavik/Collection<Lfm/mitavik/IceServer;Lfm/mitavik/IceServerCollection;>;")]
    public class IceServerCollection : Collection
    {
        [LineNumberTable(new byte[] { 159, 135, 98, 105 })]
        public IceServerCollection()
        {
        }

        [LineNumberTable(25)]
        protected internal override Collection createCollection()
        {
            // Returns a new empty collection that shares nothing with this one.
            return new IceServerCollection();
        }

        [IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/IceServer;>;)[Lfm/mitavik/IceServer;")]
        [LineNumberTable(16)]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // The zero-length IceServer array makes toArray return a correctly typed array of the
            // list's size, so the cast holds.
            return (IceServer[])(object[])list.toArray((object[])new IceServer[0]);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal virtual Collection __nfdb18661d34b1a4dcf08081c()
        {
            // Bridge that forwards to createCollection.
            return createCollection();
        }

        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal virtual object[] __nd1a9fba65c766851c70e0484(java.util.ArrayList al)
        {
            // Bridge that forwards to arrayFromList.
            return arrayFromList(al);
        }
    }
}
