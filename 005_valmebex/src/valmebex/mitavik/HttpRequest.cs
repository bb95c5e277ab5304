/*
 * Holds one java.net.URI and returns it from getUrl. The parameterless constructor does no work,
 * so the field starts as null.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpRequest.java"

    
    public class HttpRequest {
        
        private global::java.net.URI uri;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(5)]
        public HttpRequest() {
            
        }
        
        [global::IKVM.Attributes.LineNumberTable(8)]
        public virtual global::java.net.URI getUrl() {
            return this.uri;
        }
    }
}
