/*
 * Base for one element of an RTP header extension, holding its id, type and form. parseBytes picks
 * the concrete element from the id found in the buffer. Subclasses write themselves through
 * fillBytes and report the byte count, so the enclosing extension can place the next element.
 */
using System;

namespace valmebex.mitavik
{
    internal abstract class RtpHeaderExtensionElement : java.lang.Object
    {
        private int _id;
        public virtual void setId(int value)
        {
            _id = value;
        }

        private RtpHeaderExtensionForm _form;
        public virtual RtpHeaderExtensionForm getForm()
        {
            return _form;
        }

        public virtual int getId()
        {
            return _id;
        }

        /// <summary>
        /// Default size of 1. RtpHeaderExtension.getLength adds these up, so a subclass whose
        /// fillBytes writes more bytes needs to return its real size.
        /// </summary>
        public virtual int getLength()
        {
            return 1;
        }

        /// <summary>
        /// The id comes from read4 at offset for the one-byte form and from a full read8 byte
        /// otherwise. An id of 0 marks a padding byte: one byte is used and null is returned for
        /// the caller to skip. Ids the registry lacks map to Unknown and are parsed generically. A
        /// registered type other than AbsSendTime or Unknown throws a RuntimeException.
        /// </summary>
        internal static valmebex.mitavik.RtpHeaderExtensionElement parseBytes(valmebex.mitavik.DataBuffer buf, int offset, RtpHeaderExtensionForm form, RtpHeaderExtensionRegistry registry, valmebex.mitavik.IntegerHolder bytesRead)
        {
            int id = (form == RtpHeaderExtensionForm.OneByte) ? buf.read4(offset, 0) : buf.read8(offset);
            if (id == 0)
            {
                bytesRead.setValue(1);
                return null;
            }
            RtpHeaderExtensionType type = registry.registeredTypeForRtpHeaderExtensionId(id);
            if (Global.equals(type, RtpHeaderExtensionType.AbsSendTime))
            {
                RtpHeaderAbsSendTime absSendTime = RtpHeaderAbsSendTime.parseBytes(buf, offset, bytesRead);
                return absSendTime;
            }
            if (Global.equals(type, RtpHeaderExtensionType.Unknown))
            {
                return RtpUnknownHeaderExtensionElement.parseBytes(buf, offset, form, bytesRead);
            }
            java.lang.Exception e = new java.lang.Exception(StringExtensions.format("Error parsing an RTP Header Extension element of type {0}.", type.toString()));
            throw new java.lang.RuntimeException((System.Exception)e);
        }

        /// <summary>
        /// Writes the element at index i of db and sets ih to the number of bytes written.
        /// </summary>
        internal abstract void fillBytes(valmebex.mitavik.DataBuffer db, int i, valmebex.mitavik.IntegerHolder ih);

        private RtpHeaderExtensionType _type;
        public virtual RtpHeaderExtensionType getType()
        {
            return _type;
        }

        protected internal virtual void setForm(RtpHeaderExtensionForm value)
        {
            _form = value;
        }

        protected internal virtual void setType(RtpHeaderExtensionType value)
        {
            _type = value;
        }

        protected internal RtpHeaderExtensionElement() { }
    }
}
