/*
 * Builds, measures, writes and parses the extension block of an RTP packet. Elements sit in a map
 * keyed by the string form of their type and guarded by a lock, so the block holds at most one
 * element per type. The static fillBytes writes a four-byte header, then each element's own bytes,
 * then zero padding up to a multiple of four. The header is the form marker from getId followed by
 * a 16-bit length. getLength predicts that same size. parseBytes reads the form from the first
 * byte, lets RtpHeaderExtensionElement.parseBytes decode each element through a registry, and
 * passes the results to the constructor.
 */
using System;
using java.util;

namespace valmebex.mitavik
{
    internal class RtpHeaderExtension : java.lang.Object, IRtpHeaderExtension
    {
        /// <summary>
        /// Gets the list of <see cref="RtpHeaderExtensionElement"/> instances used
        /// by the RTP Header Extension.
        /// </summary>
        /// <returns>The collection of RTP Header Extension elements.</returns>
        public virtual RtpHeaderExtensionElement[] getHeaderExtensionElements()
        {
            // The copy is made under the lock, so callers get a stable array even while
            // setAbsSendTime changes the map. Element order follows the map's iteration order, not
            // insertion order.
            java.util.ArrayList headerExtensionElements;

            lock (__lock)
            {
                headerExtensionElements = new java.util.ArrayList();
                ArrayListExtensions.addRange(headerExtensionElements, (java.lang.Iterable)HashMapExtensions.getValues(__headerExtensionElements));
            }

            return (RtpHeaderExtensionElement[])headerExtensionElements.toArray(new RtpHeaderExtensionElement[] { });
        }

        /// <summary>
        /// Maps the string form of an element's type to the element. fillBytes, getLength and
        /// getExtensionElementCount all work from this map.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Lfm/mitavik/RtpHeaderExtensionElement;>;")]
        private java.util.HashMap __headerExtensionElements;

        private object __lock;

        private int _appBits;
        public virtual int getAppBits()
        {
            return _appBits;
        }

        private RtpHeaderExtensionForm _form;
        public virtual RtpHeaderExtensionForm getForm()
        {
            return _form;
        }

        /// <summary>
        /// Uses app bits of 0, which only appear in the id of the two-byte form.
        /// </summary>
        public RtpHeaderExtension(RtpHeaderExtensionForm form, params RtpHeaderExtensionElement[] elements) : this(form, elements, 0) { }
        public RtpHeaderExtension(RtpHeaderExtensionForm form, RtpHeaderExtensionElement[] elements, int appBits)
        {
            __headerExtensionElements = new java.util.HashMap();
            __lock = new java.lang.Object();

            setForm(form);

            // Each element is keyed by getType().toString(). A null element fails here, and when
            // two elements share a type only the last one is kept.
            foreach (RtpHeaderExtensionElement element in elements)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(__headerExtensionElements), element.getType().toString(), element);
            }

            setAppBits(appBits);
        }

        private void setForm(RtpHeaderExtensionForm value)
        {
            _form = value;
        }

        private void setAppBits(int value)
        {
            _appBits = value;
        }

        /// <summary>
        /// Cached after first use. Form and app bits are set only in the constructor, so the cached
        /// marker always matches them.
        /// </summary>
        private byte[] __id;

        public virtual byte[] getId()
        {
            if (__id == null)
            {
                // The one-byte form gets the fixed 16-bit marker 0xBEDE. The two-byte form gets
                // 0x10 followed by the low eight bits of the app bits; app bits 0x1F3, for
                // example, give 0x10 0xF3.
                if (Global.equals(getForm(), RtpHeaderExtensionForm.OneByte))
                {
                    __id = Binary.toBytes16((int)unchecked(0xBEDE), false);
                }
                else
                {
                    __id = new byte[] { 0x10, unchecked((byte)getAppBits()) };
                }
            }

            return __id;
        }

        /// <summary>
        /// Writes the block starting at offset and counts bytes in i, which starts at 4 to step
        /// over the marker and the length field. Each element reports its written size through an
        /// IntegerHolder, so the next element lands right after it.
        /// </summary>
        private static void fillBytes(valmebex.mitavik.RtpHeaderExtension @extension, DataBuffer buffer, int offset)
        {
            int i = 4;
            buffer.writeBytes(@extension.getId(), offset);
            RtpHeaderExtensionElement[] extensions = @extension.getHeaderExtensionElements();
            int count = extensions.Length;
            for (int index = 0; index < count; ++index)
            {
                RtpHeaderExtensionElement element = extensions[index];
                int length = 0;
                valmebex.mitavik.IntegerHolder ih = new IntegerHolder(length);
                element.fillBytes(buffer, offset + i, ih);
                length = ih.getValue();
                i += length;
            }
            // The length field counts 32-bit words after the four-byte header, rounded up. With
            // one element writing 3 bytes, i is 7, and (7 + 3) / 4 - 1 gives 1.
            int subLength = (int)MathAssistant.ceil((int)(i + 3) / 4 - 1);
            buffer.write16(subLength, offset + 2);
            // Pads with zero bytes up to the next multiple of four. In the example above i is 7,
            // so one zero byte goes to offset + 7 and the block ends after 8 bytes.
            int modPad = 4 - (i % 4);
            if (modPad == 4)
            {
                modPad = 0;
            }
            for (int j = 0; j < modPad; j++)
            {
                buffer.write8(0, offset + i);
                i++;
            }
        }

        public virtual void fillBuffer(valmebex.mitavik.DataBuffer buffer, int offset)
        {
            fillBytes(this, buffer, offset);
        }
        
        public virtual void free()
        { }

        /// <summary>
        /// Looks up the same type-string key that setAbsSendTime writes. The holder starts as null,
        /// and whatever the lookup leaves in it is cast to RtpHeaderAbsSendTime.
        /// </summary>
        public virtual valmebex.mitavik.RtpHeaderAbsSendTime getAbsSendTime()
        {
            RtpHeaderExtensionElement element = null;
            string name = RtpHeaderExtensionType.AbsSendTime.toString();
            valmebex.mitavik.Holder holder = new Holder((java.lang.Object)element);
            HashMapExtensions.tryGetValue(__headerExtensionElements, (object)name, holder);
            element = (valmebex.mitavik.RtpHeaderExtensionElement)holder.getValue();
            return (RtpHeaderAbsSendTime)element;
        }

        /// <summary>
        /// Takes a buffer of size 8 from the shared pool and writes the whole block into it at
        /// offset 0.
        /// </summary>
        internal virtual valmebex.mitavik.DataBuffer getData()
        {
            valmebex.mitavik.DataBuffer buffer = DataBufferPool.getInstance().take(8);
            fillBytes(this, buffer, 0);
            return buffer;
        }

        public virtual int getExtensionElementCount()
        {
            return HashMapExtensions.getCount(__headerExtensionElements);
        }

        /// <summary>
        /// Mirrors fillBytes: 4 header bytes plus each element's getLength, rounded up to a
        /// multiple of 4. Elements of lengths 4 and 3 give 11, padded to 12, and no elements give
        /// 4. Each element's getLength must match what its fillBytes writes, or the two sizes
        /// differ.
        /// </summary>
        public virtual int getLength()
        {
            RtpHeaderExtensionElement[] extensions = getHeaderExtensionElements();
            if (extensions == null || extensions.Length == 0)
            {
                return 4;
            }
            int length = 4;
            valmebex.mitavik.RtpHeaderExtensionElement[] elements = extensions;
            int count = elements.Length;
            for (int index = 0; index < count; ++index)
            {
                RtpHeaderExtensionElement element = elements[index];
                length += element.getLength();
            }
            int modPad = 4 - (length % 4);
            if (modPad == 4)
            {
                modPad = 0;
            }
            return length + modPad;
        }

        /// <summary>
        /// Element bytes start at offset 4. The loop runs while fewer than headerExtensionLength
        /// 32-bit words have been used, so a length of 2 stops it once i reaches 8. Padding bytes
        /// come back as null and are skipped, but they still advance i by the size reported.
        /// </summary>
        internal static valmebex.mitavik.RtpHeaderExtension parseBytes(valmebex.mitavik.DataBuffer bytes, valmebex.mitavik.RtpHeaderExtensionRegistry registry)
        {
            int preByte = bytes.read8(0);
            RtpHeaderExtensionForm form = RtpHeaderExtensionForm.OneByte;
            int appBits = 0;
            // Only a first byte of 0x10 selects the two-byte form, which also carries app bits in
            // the second byte. Any other first byte is read as the one-byte form with app bits of
            // 0.
            if (preByte == 0x10)
            {
                form = RtpHeaderExtensionForm.TwoByte;
                appBits = bytes.read8(1);
            }
            int headerExtensionLength = bytes.read16(2);
            int i = 0;
            java.util.ArrayList headerExtensions = new java.util.ArrayList();
            valmebex.mitavik.RtpHeaderExtensionElement headerExtension = null;
            while (i / 4 < headerExtensionLength)
            {
                int bytesRead = 0;
                valmebex.mitavik.IntegerHolder bytesReadOutput = new IntegerHolder(bytesRead);
                valmebex.mitavik.RtpHeaderExtensionElement curr = RtpHeaderExtensionElement.parseBytes(bytes, i + 4, form, registry, bytesReadOutput);
                bytesRead = bytesReadOutput.getValue();
                headerExtension = curr;
                if (headerExtension != null)
                {
                    headerExtensions.add(headerExtension);
                }
                i += bytesRead;
            }
            return new RtpHeaderExtension(form, (RtpHeaderExtensionElement[])headerExtensions.toArray(new RtpHeaderExtensionElement[] { }), appBits);
        }
        
        /// <summary>
        /// A null value removes the entry, so getAbsSendTime and fillBytes no longer see it. Any
        /// other value replaces an existing element of that type.
        /// </summary>
        public virtual void setAbsSendTime(valmebex.mitavik.RtpHeaderAbsSendTime value)
        {
            lock (__lock)
            {
                if (value == null)
                {
                    __headerExtensionElements.remove(RtpHeaderExtensionType.AbsSendTime.toString());
                }
                else
                {
                    HashMapExtensions.@set(HashMapExtensions.getItem(__headerExtensionElements), RtpHeaderExtensionType.AbsSendTime.toString(), value);
                }
            }
        }
    }
}
