/*
 * Wraps java.net URI parsing and URL encoding in static helpers that report failure through return
 * values instead of exceptions. The tryCreate overloads store the parsed URI in the caller's
 * Holder and return true on success, or return false and leave the Holder unchanged. The getters
 * read parts of an existing URI, and getQuery adds the leading question mark.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex {
    
    
    public class UriExtensions : global::java.lang.Object {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 135, 130, 127, 8, 98})]
        public static string escapeDataString(string s) {
            try {
                // Uses form encoding, so a space becomes '+' and reserved characters are
                // percent-escaped from their UTF-8 bytes; for example, "a b&c" gives "a+b%26c".
                return global::java.net.URLEncoder.encode(s, "UTF-8");
            } catch (global::System.Exception ex) {
                // Exceptions that map to a java.lang.Exception are swallowed and the method
                // returns null. Anything else is rethrown unchanged.
                global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null) {
                    throw;
                }
            }
            return null;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(6)]
        public UriExtensions() {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Signature("(Ljava/lang/String;Lfm/UriKind;Lfm/Holder<Ljava/net/URI;>;)Z")]
        [LineNumberTable(new byte[] {
            159, 140, 98, 223, 5, 3, 98, 131})]
        public static bool tryCreate(string uriString, global::valmebex.UriKind uriKind, global::valmebex.Holder result) {
            try {
                // URI.create rejects malformed text, such as the unescaped space in "a b", and
                // control lands in the catch below. The Holder is written only after a successful
                // parse.
                result.setValue(global::java.net.URI.create(uriString));
            } catch (global::System.Exception ex) {
                global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (mapped == null) {
                    throw;
                }
                return false;
            }
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Signature("(Ljava/net/URI;Ljava/lang/String;Lfm/Holder<Ljava/net/URI;>;)Z")]
        [LineNumberTable(new byte[] {
            159, 138, 98, 100, 163, 223, 16, 3, 98, 131})]
        public static bool tryCreate(global::java.net.URI baseUri, string relativeUri, global::valmebex.Holder result) {
            bool result2;
            // A null base returns false at once and does not touch the Holder.
            if (baseUri == null) {
                result2 = false;
            } else {
                try {
                    result.setValue(global::java.net.URI.create(baseUri.toString()).resolve(relativeUri));
                    result2 = true;
                } catch (global::System.Exception ex) {
                    global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (mapped == null) {
                        throw;
                    }
                    result2 = false;
                }
            }
            return result2;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(36)]
        public static string getAbsolutePath(global::java.net.URI uri) {
            // getPath returns the decoded path, so "%20" comes back as a space. It is null for an
            // opaque URI such as "mailto:x".
            return uri.getPath();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(39)]
        public static string getDnsSafeHost(global::java.net.URI uri) {
            // Returns the host as written, or null when the URI has no parseable host component.
            return uri.getHost();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 132, 130, 103, 104, 109, 109, 137})]
        public static string getQuery(global::java.net.URI uri) {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
            string text = uri.getQuery();
            if (text != null && global::java.lang.String.instancehelper_length(text) > 0) {
                stringBuilder.append("?");
                stringBuilder.append(text);
            }
            return stringBuilder.toString();
        }
    }
}
