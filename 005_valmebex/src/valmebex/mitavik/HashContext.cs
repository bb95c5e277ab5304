/*
 * Hashes a DataBuffer's bytes with MD5, SHA-1 or SHA-256 through a Java MessageDigest picked once
 * in the constructor, and any other type fails construction with a RuntimeException. doCompute
 * feeds the buffer's bytes, starting at its index and running for its length, into the digest and
 * wraps the finished digest in a new DataBuffer. doDestroy does nothing.
 */
using System;
using java.lang;
using java.util.concurrent;
using System.Net.NetworkInformation;
using java.net;
using System.Security.Cryptography;
using java.security;
using System.Security.Cryptography.X509Certificates;
using java.util;

namespace valmebex.mitavik
{
    public class HashContext : valmebex.mitavik.HashContextBase
    {

        private MessageDigest _digest;

        public HashContext(valmebex.mitavik.HashType type)
            : base(type)
        {
            try
            {
                string digestName;
                if (type == HashType.md5)
                {
                    digestName = "MD5";
                }
                else if (type == HashType.sha1)
                {
                    digestName = "SHA-1";
                }
                else if (type == HashType.sha256)
                {
                    digestName = "SHA-256";
                }
                else
                {
                    // This is thrown inside the try, so it reaches the caller wrapped in a
                    // RuntimeException, just like a failed getInstance lookup.
                    throw new java.lang.Exception("Unrecognized hash type.");
                }
                _digest = MessageDigest.getInstance(digestName);
            }
            catch (java.lang.Exception ex)
            {
                throw new RuntimeException(ex);
            }
        }

        protected internal override void doDestroy()
        {

        }
        
        protected internal override valmebex.mitavik.DataBuffer doCompute(valmebex.mitavik.DataBuffer input)
        {
            _digest.update(input.getData(), input.getIndex(), input.getLength());
            // digest() finishes the hash and resets the MessageDigest, so each compute call hashes
            // only its own input and does not add to earlier ones.
            valmebex.mitavik.DataBuffer output = valmebex.mitavik.DataBuffer.wrap(_digest.digest());
            return output;
        }
    }
}
