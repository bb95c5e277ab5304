/*
 * Holds one IPv4 address parameter and converts it to and from an 8-byte form: a 16-bit type, a
 * 16-bit length of 8, and the 4 address bytes. parseBytes turns bytes 4 to 7 into an address
 * string and reports through offsetPlus how many bytes it consumed. getBytes writes the same
 * layout back.
 */
using System;

using valmebex.mitavik;

namespace valmebex.mitavik
{
    internal class SctpIPv4ChunkParameter : SctpTlvParameter
    {
        private string _ipv4Address;

        public static SctpIPv4ChunkParameter parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                // The consumed length is set before the address is read; if the read throws a
                // java.lang.Exception, the path below resets it to 0.
                offsetPlus.setValue(8);
                // Bytes 0 to 3 are the type and length header, so the address starts at index 4.
                return new SctpIPv4ChunkParameter(LocalNetwork.getAddress(BitAssistant.subArray(bytes, 4, 4)));
            }
            catch (global::System.Exception exception)
            {
                // Only exceptions that map to java.lang.Exception fall through to the null result;
                // any other exception propagates unchanged.
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                {
                    throw;
                }
            }
            // Reached only after a caught exception, because the try block returns on success.
            Log.debug("Could not read IPv4ChunkParameter.");
            offsetPlus.setValue(0);
            return null;
        }

        public override byte[] getBytes()
        {
            return getBytes(this);
        }

        public static byte[] getBytes(SctpIPv4ChunkParameter parameter)
        {
            ByteCollection byteCollection = new ByteCollection();
            try
            {
                byteCollection.addRange(Binary.toBytes16(SctpParameterType._ipv4Address, false));
                // The length of 8 counts the 4-byte header plus the 4 address bytes.
                byteCollection.addRange(Binary.toBytes16(8, false));
                byteCollection.addRange(LocalNetwork.getAddressBytes(parameter.getIPv4Address()));
            }
            catch (global::System.Exception exception)
            {
                if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None) == null)
                {
                    throw;
                }
                // A conversion failure returns null rather than a partly filled array.
                Log.error("SCTP: could not generate IPv4ChunkParameter");
                return null;
            }
            return byteCollection.toArray();
        }

        public virtual string getIPv4Address()
        {
            return this._ipv4Address;
        }

        public SctpIPv4ChunkParameter(string ipv4Address)
        {
            base.setType(SctpParameterType._ipv4Address);
            this.setIPv4Address(ipv4Address);
        }

        public virtual void setIPv4Address(string value)
        {
            this._ipv4Address = value;
        }
    }
}
