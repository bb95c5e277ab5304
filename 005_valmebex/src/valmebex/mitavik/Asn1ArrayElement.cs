/*
 * Describes one slot of an encoded sequence: the Java class expected there, an optional default
 * encoding and whether the slot may be left out. The two shorter constructors chain to the
 * three-argument one, so a slot is required unless optional is passed as true, and has no default
 * unless bytes are given.
 */
namespace valmebex.mitavik
{
    using System;
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	class Asn1ArrayElement : java.lang.Object {
		// @field
        private byte[] _default;
		
		// @field
        private bool _optional;
		
		// @field
        private global::java.lang.Class _type;

        public Asn1ArrayElement(java.lang.Class type)
            : this(type, (byte[])null, false) {
		}
		
        public Asn1ArrayElement(java.lang.Class type, byte[] defaultt)
            : this(type, defaultt, false) {
		}
		
        /// <summary>
        /// Sets type, then optional, then default; each setter only stores its value, so the order
        /// has no effect on the result.
        /// </summary>
        public Asn1ArrayElement(java.lang.Class type, byte[] defaultt, bool optional) {
			@setType(type);
			@setOptional(optional);
			@setDefault(defaultt);
		}
		
        virtual public byte[] getDefault() {
		return _default;
	}
		
        virtual public bool getOptional() {
		return _optional;
	}
		
        virtual public java.lang.Class getType() {
		return _type;
	}
		
        virtual public void setDefault(byte[] value) {
			_default = value;
		}
		
        virtual public void setOptional(bool value) {
			_optional = value;
		}
		
        virtual public void setType(java.lang.Class value) {
			_type = value;
		}
	} // end Asn1ArrayElement
}
