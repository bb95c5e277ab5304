/*
 * Holds the numeric codes that identify SCTP TLV parameter types, as public static ints assigned
 * once in the static constructor. SctpPadChunkParameter, for example, writes _pad as its 16-bit
 * type field, so each value must fit in 16 bits.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using Math = System.Math;
using StringBuilder = System.Text.StringBuilder;

namespace valmebex.mitavik
{
	internal class SctpParameterType : Object
	{
		/// <summary>
		/// The fields are not readonly, so any reassignment changes the code every later reader
		/// sees.
		/// </summary>
		public static int _chunkList;

		public static int _cookiePreservative;

		public static int _forwardTsnSupportedParameter;

		public static int _heartbeatInfo;

		public static int _hostNameAddress;

		public static int _ipv4Address;

		public static int _pad;

		public static int _randomParameter;

		public static int _requestedHmacAlgorithmParameter;

		public static int _stateCookie;

		public static int _supportedAddressTypes;

		public static int _supportedExtensionsParameter;

		public static int _unrecognizedParameter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 138, 162, 105
		})]
		public SctpParameterType()
		{
		}

		/// <summary>
		/// All values lie between 1 and 49152, so each fits the 16-bit type field that toBytes16
		/// writes.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 141, 66, 107, 104, 107, 103, 104,
			103, 107, 107, 107, 103, 104, 107
		})]
		static SctpParameterType()
		{
			_chunkList = 32771;
			_cookiePreservative = 9;
			_forwardTsnSupportedParameter = 49152;
			_heartbeatInfo = 1;
			_hostNameAddress = 11;
			_ipv4Address = 5;
			_pad = 32773;
			_randomParameter = 32770;
			_requestedHmacAlgorithmParameter = 32772;
			_stateCookie = 7;
			_supportedAddressTypes = 12;
			_supportedExtensionsParameter = 32776;
			_unrecognizedParameter = 8;
		}
	}
}
