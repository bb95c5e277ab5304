/*
 * Encryption key given by reference to a URI. It stores a required java.net.URI and renders it for
 * the key line as uri: followed by the URI text.
 */
using System;

namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            public class UriEncryptionKey : EncryptionKey
            {
                private java.net.URI _uri;

                public UriEncryptionKey(java.net.URI uri)
                {
                    // Null is rejected with a RuntimeException wrapping a plain Exception. The
                    // setter is private and called only here, so getUri and getMethodAndValue
                    // never see null.
                    if ((System.Object)uri == null)
                    {
                        java.lang.Exception e = new java.lang.Exception("uri cannot be null.");
                        throw new java.lang.RuntimeException((global::System.Exception)e);
                    }

                    setUri((java.net.URI)uri);
                }

                public virtual java.net.URI getUri()
                {
                    return (java.net.URI)_uri;
                }

                private void setUri(java.net.URI value)
                {
                    _uri = (java.net.URI)value;
                }

                internal override System.String getMethodAndValue()
                {
                    // Example: a URI whose text is x gives uri:x. The result joins the fixed
                    // method name and getUri().toString() in a StringBuilder.
                    java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
                    valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, "uri:");
                    valmebex.mitavik.StringBuilderExtensions.append((java.lang.StringBuilder)stringBuilder, getUri().toString());
                    return (System.String) stringBuilder.toString();
                }
            }
        }
    }
}
