/*
 * Classifies H.264 NAL unit type numbers. getNaluType reduces a header byte to a recognised type,
 * and isSingleNalu tells whole-unit types apart from the aggregate and fragment types from 24
 * upward. The static fields name the type numbers.
 */
using System;

namespace valmebex.mitavik.h264
{
	internal class NaluType : java.lang.Object
	{
		public static int getNaluType(int type)
		{
			// Keeps the low five type bits and returns recognised types unchanged. Type 29 is
			// folded into 28, so callers that test for 28 also match it. Every other value, such
			// as 2 or 9, becomes 0, which Nalu.getNalu treats as a unit to skip.
			switch (type & 31)
			{
			case 1:
				return 1;
			case 5:
				return 5;
			case 6:
				return 6;
			case 7:
				return 7;
			case 8:
				return 8;
			case 24:
				return 24;
			case 25:
				return 25;
			case 26:
				return 26;
			case 27:
				return 27;
			case 28:
				return 28;
			case 29:
				return 28;
			default:
				return 0;
			}
		}

		/// <summary>
		/// Returns true only for types 0 through 22. For example, 5 is true, while 24 and any
		/// negative value are false.
		/// </summary>
		public static bool isSingleNalu(int type)
		{
			if (type >= 0)
			{
				return type < 23;
			}
			return false;
		}

		/// <summary>
		/// These fields only name the numbers. getNaluType switches on literals, so changing a
		/// field does not change its mapping.
		/// </summary>
		static NaluType()
		{
			global::valmebex.mitavik.h264.NaluType._aud = 9;
			global::valmebex.mitavik.h264.NaluType._fuA = 28;
			global::valmebex.mitavik.h264.NaluType._fuB = 29;
			global::valmebex.mitavik.h264.NaluType._idr = 5;
			global::valmebex.mitavik.h264.NaluType._mtap16 = 26;
			global::valmebex.mitavik.h264.NaluType._mtap24 = 27;
			global::valmebex.mitavik.h264.NaluType._pps = 8;
			global::valmebex.mitavik.h264.NaluType._sei = 6;
			global::valmebex.mitavik.h264.NaluType._slice = 1;
			global::valmebex.mitavik.h264.NaluType._sps = 7;
			global::valmebex.mitavik.h264.NaluType._stapA = 24;
			global::valmebex.mitavik.h264.NaluType._stapB = 25;
			global::valmebex.mitavik.h264.NaluType._unknown = 0;
		}

		public static int _aud;

		public static int _fuA;

		public static int _fuB;

		public static int _idr;

		public static int _mtap16;

		public static int _mtap24;

		public static int _pps;

		public static int _sei;

		public static int _slice;

		public static int _sps;

		public static int _stapA;

		public static int _stapB;

		public static int _unknown;
	}
}
