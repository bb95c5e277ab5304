namespace valmebex.mitavik
{
    /// <summary>
    /// An IP address and port. Two addresses are equal when both parts are; the text form is
    /// "ip:port" ("[ip]:port" for IPv6).
    /// </summary>
    public class TransportAddress : java.lang.Object
    {
        private string _ipAddress;

        private int _port;

        public TransportAddress(string ipAddress, int port)
        {
            this._ipAddress = sanitizeIPAddress(ipAddress);
            this._port = port;
        }

        /// <summary>
        /// Runs the static initializer (callers call it before the constructor).
        /// </summary>
        public static void ensureInitialized()
        {
        }

        public virtual string getIPAddress()
        {
            return this._ipAddress;
        }

        public virtual void setIPAddress(string value)
        {
            this._ipAddress = sanitizeIPAddress(value);
        }

        public virtual int getPort()
        {
            return this._port;
        }

        public virtual void setPort(int value)
        {
            this._port = value;
        }

        public override string toString()
        {
            if (this._ipAddress != null && this._ipAddress.IndexOf(':') >= 0)
            {
                return "[" + this._ipAddress + "]:" + this._port;
            }
            return this._ipAddress + ":" + this._port;
        }

        public static string toString(TransportAddress address)
        {
            return address == null ? null : address.toString();
        }

        public override bool equals(object obj)
        {
            TransportAddress other = obj as TransportAddress;
            return other != null && other._port == this._port && string.Equals(other._ipAddress, this._ipAddress, global::System.StringComparison.OrdinalIgnoreCase);
        }

        public override int hashCode()
        {
            return (this._ipAddress == null ? 0 : this._ipAddress.ToLowerInvariant().GetHashCode()) * 31 + this._port;
        }

        /// <summary>
        /// Drops brackets, an IPv6 zone ("%eth0") and a "/" prefix (as Java prints InetAddress),
        /// and writes a parsed address in its normal form.
        /// </summary>
        public static string sanitizeIPAddress(string ipAddress)
        {
            if (ipAddress == null)
            {
                return null;
            }
            string text = ipAddress.Trim();
            int slash = text.IndexOf('/');
            if (slash >= 0)
            {
                text = text.Substring(slash + 1);
            }
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                text = text.Substring(1, text.Length - 2);
            }
            int zone = text.IndexOf('%');
            if (zone >= 0)
            {
                text = text.Substring(0, zone);
            }
            global::System.Net.IPAddress parsed;
            if (global::System.Net.IPAddress.TryParse(text, out parsed))
            {
                return parsed.ToString();
            }
            return text;
        }

        private static byte[] getBytes(string ipAddress)
        {
            global::System.Net.IPAddress parsed;
            if (ipAddress == null || !global::System.Net.IPAddress.TryParse(sanitizeIPAddress(ipAddress), out parsed))
            {
                return null;
            }
            return parsed.GetAddressBytes();
        }

        public static bool isAny(string ipAddress)
        {
            byte[] bytes = getBytes(ipAddress);
            if (bytes == null)
            {
                return false;
            }
            foreach (byte b in bytes)
            {
                if (b != 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool isLoopback(string ipAddress)
        {
            byte[] bytes = getBytes(ipAddress);
            return bytes != null && global::System.Net.IPAddress.IsLoopback(new global::System.Net.IPAddress(bytes));
        }

        /// <summary>
        /// 169.254.0.0/16 and fe80::/10.
        /// </summary>
        public static bool isLinkLocal(string ipAddress)
        {
            byte[] bytes = getBytes(ipAddress);
            if (bytes == null)
            {
                return false;
            }
            if (bytes.Length == 4)
            {
                return bytes[0] == 169 && bytes[1] == 254;
            }
            return bytes[0] == 0xFE && (bytes[1] & 0xC0) == 0x80;
        }

        /// <summary>
        /// 10.0.0.0/8, 172.16.0.0/12, 192.168.0.0/16 (RFC 1918) and fc00::/7 (RFC 4193).
        /// </summary>
        public static bool isPrivate(string ipAddress)
        {
            byte[] bytes = getBytes(ipAddress);
            if (bytes == null)
            {
                return false;
            }
            if (bytes.Length == 4)
            {
                return bytes[0] == 10 || (bytes[0] == 172 && (bytes[1] & 0xF0) == 16) || (bytes[0] == 192 && bytes[1] == 168);
            }
            return (bytes[0] & 0xFE) == 0xFC;
        }

        /// <summary>
        /// IPv4 ranges reserved from public use: 0.0.0.0/8, 100.64.0.0/10, 192.0.0.0/24,
        /// 192.0.2.0/24, 198.18.0.0/15, 198.51.100.0/24, 203.0.113.0/24, 224.0.0.0/3; IPv6
        /// unspecified, multicast and documentation (2001:db8::/32).
        /// </summary>
        public static bool isReserved(string ipAddress)
        {
            byte[] b = getBytes(ipAddress);
            if (b == null)
            {
                return false;
            }
            if (b.Length == 4)
            {
                return b[0] == 0 || (b[0] == 100 && (b[1] & 0xC0) == 64) || (b[0] == 192 && b[1] == 0 && (b[2] == 0 || b[2] == 2)) ||
                    (b[0] == 198 && (b[1] & 0xFE) == 18) || (b[0] == 198 && b[1] == 51 && b[2] == 100) || (b[0] == 203 && b[1] == 0 && b[2] == 113) || b[0] >= 224;
            }
            return isAny(ipAddress) || b[0] == 0xFF || (b[0] == 0x20 && b[1] == 0x01 && b[2] == 0x0D && b[3] == 0xB8);
        }

        /// <summary>
        /// The IPv4 mask of a prefix length, e.g. 24 gives "255.255.255.0".
        /// </summary>
        public static string maskFromPrefixLength(int prefixLength)
        {
            if (prefixLength > 32)
            {
                byte[] mask6 = new byte[16];
                for (int i = 0; i < 128 && i < prefixLength; i++)
                {
                    mask6[i / 8] |= (byte)(0x80 >> (i % 8));
                }
                return new global::System.Net.IPAddress(mask6).ToString();
            }
            long mask = prefixLength <= 0 ? 0 : (0xFFFFFFFFL << (32 - prefixLength)) & 0xFFFFFFFFL;
            return ((mask >> 24) & 0xFF) + "." + ((mask >> 16) & 0xFF) + "." + ((mask >> 8) & 0xFF) + "." + (mask & 0xFF);
        }

        /// <summary>
        /// Whether two addresses are in the same network under the mask.
        /// </summary>
        public static bool checkMask(string ipAddress1, string ipAddress2, string mask)
        {
            byte[] a = getBytes(ipAddress1);
            byte[] b = getBytes(ipAddress2);
            byte[] m = getBytes(mask);
            if (a == null || b == null || m == null || a.Length != b.Length || a.Length != m.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if ((a[i] & m[i]) != (b[i] & m[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
