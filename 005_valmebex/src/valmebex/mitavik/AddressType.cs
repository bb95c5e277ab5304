using ikvm.@internal;
using java.lang;
using java.util;
using System;

namespace valmebex.mitavik
{
	/// <summary>
	/// Represents the type of an address.
	/// </summary>
	[Serializable]
	public sealed class AddressType : java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly AddressType Ipv6 = new AddressType("Ipv6", 5, 6);

		[Serializable]
		public enum __Enum
		{
			IPv4,
			IPv6,
			Unknown
		}

		/// <summary>
		/// Represents an IPv4 address.
		/// </summary>
		internal static AddressType ipv4;

		/// <summary>
		/// Represents an IPv6 address.
		/// </summary>
		internal static AddressType ipv6;

		/// <summary>
		/// Represents an unknown address type.
		/// </summary>
		internal static AddressType unknown;

		private int value;

		private static global::java.util.Map lookup;

		private static AddressType[] valuesArray;

		/// <summary>
		/// The assigned value is separate from the ordinal. For example, IPv4 has ordinal 0 and
		/// value 1.
		/// </summary>
		private AddressType(string name, int ordinal, int value) : base(name, ordinal)
		{
			this.value = value;
		}

		/// <summary>
		/// Gets the assigned value of the current AddressType.
		/// </summary>
		/// <return>
		/// The assigned value of the current AddressType.
		/// </return>
		public int getAssignedValue()
		{
			return value;
		}

		/// <summary>
		/// Returns an array of the address types.
		/// </summary>
		/// <return>
		/// The values of this enum.
		/// </return>
		public static AddressType[] values()
		{
			// Returns a copy so callers cannot change the shared array.
			return (AddressType[])valuesArray.Clone();
		}

		/// <summary>
		/// Matches the enum name ("IPv4", "IPv6", "Unknown"), not the assigned value.
		/// </summary>
		public static AddressType valueOf(string name)
		{
			return (AddressType)java.lang.Enum.valueOf(ClassLiteral<AddressType>.Value, name);
		}

		/// <summary>
		/// Gets the address type by the assigned value.
		/// </summary>
		/// <return>
		/// The address type, or null if an invalid value was provided.
		/// </return>
		public static AddressType getByAssignedValue(int value)
		{
			// Values with no type, such as 0 or 4, are not in the map, so this returns null.
			return (AddressType)lookup.get(Integer.valueOf(value));
		}

		/// <summary>
		/// The lookup is filled only after all three instances exist, because EnumSet.allOf
		/// enumerates them. Assigned values must be distinct, or a later entry replaces an earlier
		/// one.
		/// </summary>
		static AddressType()
		{
			ipv4 = new AddressType("IPv4", 0, 1);
			ipv6 = new AddressType("IPv6", 1, 2);
			unknown = new AddressType("Unknown", 2, 3);
			valuesArray = new AddressType[]
			{
				ipv4,
				ipv6,
				unknown
			};
			lookup = new HashMap();
			Iterator iterator = EnumSet.allOf(ClassLiteral<AddressType>.Value).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				AddressType addressType = (AddressType)iterator.next();
				lookup.put(Integer.valueOf(addressType.getAssignedValue()), addressType);
			}
		}

		public static AddressType IPv4
		{
			get
			{
				return ipv4;
			}
		}

		public static AddressType IPv6
		{
			get
			{
				return ipv6;
			}
		}

		public static AddressType Unknown
		{
			get
			{
				return unknown;
			}
		}
	}
}
