/*
 * Derives STUN message-integrity keys from credentials. The short-term key is the password's UTF-8
 * bytes, and the long-term key is an MD5 digest of the joined credentials.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun
{
    public abstract class Utility : java.lang.Object
    {
        public static byte[] createShortTermKey(string password)
        {
            return valmebex.mitavik.Utf8.encode(password);
        }

        public static byte[] createLongTermKey(string username, string realm, string password)
        {
            // The values are joined with colons, so u, r and p give "u:r:p" before hashing.
            string text = valmebex.StringExtensions.format("{0}:{1}:{2}", (object)username, (object)realm, (object)password);
            return valmebex.mitavik.HashContextBase.compute(valmebex.mitavik.HashType.Md5, text).toArray();
        }
    }
}
