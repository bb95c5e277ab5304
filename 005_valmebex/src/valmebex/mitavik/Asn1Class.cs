/*
 * Holds the class values as they sit in the top two bits of an identifier byte: universal 0,
 * application 64 (0x40), context-specific 128 (0x80), private 192 (0xC0).
 */
namespace valmebex.mitavik
{
    using System;
    using java.io;
    using java.lang;
    using java.security;
    using java.util;
    
	class Asn1Class : java.lang.Object {
		// @field
        public static int _application;
		
		// @field
        public static int _contextSpecific;
		
		// @field
        public static int _private;
		
		// @field
        public static int _universal;

        public Asn1Class() {
		}
		
        static Asn1Class() {
			_application = 64;
			_contextSpecific = 128;
			_private = 192;
			_universal = 0;
		}
	} // end Asn1Class
}
