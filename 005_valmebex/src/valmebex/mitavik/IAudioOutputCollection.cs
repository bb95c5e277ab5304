/*
 * Typed collection of the audio outputs attached to one audio input, built on the generic
 * GardaRaOutputCollection. createCollection makes a new, separate collection bound to the same
 * input, and arrayFromList turns the base's internal list into an IAudioOutput array. The two
 * hidden bridge methods only forward to these overrides.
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
    [IKVM.Attributes.Signature("Lfm/mitavik/GardaRaOutputCollection<Lfm/mitavik/IAudioOutput;Lfm/mitavik/IAudioInput;Lfm/mitavik/AudioFrame;Lfm/mitavik/AudioBuffer;Lfm/mitavik/AudioBufferCollection;Lfm/mitavik/AudioFormat;Lfm/mitavik/IAudioOutputCollection;>;")]
    public class IAudioOutputCollection : GardaRaOutputCollection
    {
        [LineNumberTable(new byte[] { 159, 134, 162, 106 })]
        public IAudioOutputCollection(IAudioInput input) : base(input)
        {
        }

        [LineNumberTable(25)]
        protected internal override valmebex.mitavik.Collection createCollection()
        {
            // The new collection is tied to the same input but does not share this collection's
            // contents.
            return new IAudioOutputCollection((IAudioInput)getInput());
        }

        [LineNumberTable(16)]
        [IKVM.Attributes.Signature("(Ljava/util/ArrayList<Lfm/mitavik/IAudioOutput;>;)[Lfm/mitavik/IAudioOutput;")]
        protected internal override object[] arrayFromList(java.util.ArrayList list)
        {
            // Passing a zero-length IAudioOutput array makes toArray allocate a correctly typed
            // array of the list's size, which is why the cast to IAudioOutput[] succeeds.
            return (IAudioOutput[])(object[])list.toArray((object[])new IAudioOutput[0]);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [LineNumberTable(8)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        protected internal virtual Collection __nfdb18661d34b1a4dcf08081c()
        {
            // Bridge that forwards to createCollection.
            return createCollection();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Modifiers(Modifiers.Protected | Modifiers.Bridge | Modifiers.Synthetic)]
        [LineNumberTable(8)]
        protected internal virtual object[] __nd1a9fba65c766851c70e0484(java.util.ArrayList al)
        {
            // Bridge that forwards to arrayFromList.
            return arrayFromList(al);
        }
    }
}
