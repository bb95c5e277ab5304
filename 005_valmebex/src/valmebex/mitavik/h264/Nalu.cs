/*
 * Finds and represents single H.264 NAL units in a byte stream where units are separated by 00 00
 * 01 or 00 00 00 01 start codes. findNextNalu scans for a start code. getNalu uses it to cut the
 * bytes up to the next code into a Nalu, and it skips units whose forbidden bit is set or whose
 * type NaluType maps to 0. The accessors decode the one-byte header with fixed masks. The shared
 * start code is what Fragment writes before each unit.
 */
using System;
using java.lang;

namespace valmebex.mitavik.h264
{
	public class Nalu : java.lang.Object
	{
		private static global::valmebex.mitavik.DataBuffer __startCode;

		/// <summary>
		/// These are slice-level values held per unit. They are read through the protected getters
		/// and combined by getNaluKey.
		/// </summary>
		private int _bottomFieldFlag;

		private global::valmebex.mitavik.DataBuffer _buffer;

		private int[] _deltaPicOrderCnt;

		private int _fieldPicFlag;

		private int _firstMbInSlice;

		private int _frameNum;

		private int _idrPicFlag;

		private int _idrPicId;

		private int _picOrderCntLsb;

		private int _picOrderCntType;

		private int _ppsId;

		private int _sliceType;

		private int _spsId;

		public static global::valmebex.mitavik.DataBuffer getStartCode()
		{
			return global::valmebex.mitavik.h264.Nalu.__startCode;
		}

		public virtual global::valmebex.mitavik.DataBuffer getBuffer()
		{
			return _buffer;
		}

		private void setBuffer(valmebex.mitavik.DataBuffer value)
		{
			_buffer = value;
		}

		public static int findNalu(valmebex.mitavik.DataBuffer encodedData)
		{
			return global::valmebex.mitavik.h264.Nalu.findNextNalu(encodedData, 0);
		}

		/// <summary>
		/// Tests each position from start up to length - 4 for the 24-bit value 1 and returns the
		/// index just past it, or -1 if there is none. For example, in a 10-byte buffer 00 00 00 01
		/// 65..., lastStart is 7, position 0 reads 0 and position 1 reads 1, so the result is 4.
		/// </summary>
		public static int findNextNalu(valmebex.mitavik.DataBuffer encodedData, int start)
		{
			int index = start;
			int lastStart = encodedData.getLength() - 3;
			bool atEnd = index >= lastStart;
			bool found = !atEnd && encodedData.read24(index) == 1;
			while (!atEnd && !found)
			{
				index++;
				atEnd = (index >= lastStart);
				found = (!atEnd && encodedData.read24(index) == 1);
			}
			if (atEnd)
			{
				return -1;
			}
			return index + 3;
		}

		private void setBottomFieldFlag(int value)
		{
			_bottomFieldFlag = value;
		}

		public virtual global::valmebex.mitavik.DataBuffer getBytes()
		{
			return getBuffer();
		}

		protected internal virtual int[] getDeltaPicOrderCnt()
		{
			return _deltaPicOrderCnt;
		}

		private void setDeltaPicOrderCnt(int[] value)
		{
			_deltaPicOrderCnt = value;
		}

		private void setFieldPicFlag(int value)
		{
			_fieldPicFlag = value;
		}

		private void setFirstMbInSlice(int value)
		{
			_firstMbInSlice = value;
		}

		private void setFrameNum(int value)
		{
			_frameNum = value;
		}

		private void setIdrPicFlag(int value)
		{
			_idrPicFlag = value;
		}

		private void setIdrPicId(int value)
		{
			_idrPicId = value;
		}

		private void setPicOrderCntLsb(int value)
		{
			_picOrderCntLsb = value;
		}

		private void setPicOrderCntType(int value)
		{
			_picOrderCntType = value;
		}

		private void setPpsId(int value)
		{
			_ppsId = value;
		}

		private void setSliceType(int value)
		{
			_sliceType = value;
		}

		private void setSpsId(int value)
		{
			_spsId = value;
		}

		/// <summary>
		/// The masks follow the H.264 NAL header byte: 0x80 is the forbidden bit, 0x60 is
		/// nal_ref_idc and 0x1F is the unit type.
		/// </summary>
		public static int getFBitMask()
		{
			return 128;
		}

		/// <summary>
		/// The bits are masked but not shifted, so the result is 0, 32, 64 or 96.
		/// </summary>
		public virtual int getNalRefIdc()
		{
			return getBuffer().read8(0) & global::valmebex.mitavik.h264.Nalu.getNriMask();
		}

		public virtual int getType()
		{
			return global::valmebex.mitavik.h264.NaluType.getNaluType(getBuffer().read8(0));
		}

		public static int getNriMask()
		{
			return 96;
		}

		public virtual bool getFBit()
		{
			return (getBuffer().read8(0) & global::valmebex.mitavik.h264.Nalu.getFBitMask()) != 0;
		}

		public static int getTypeMask()
		{
			return 31;
		}

		/// <summary>
		/// nalStart is the first header byte of a unit. A unit ends where the next start code
		/// begins, or at the end of the data when there is no later code.
		/// </summary>
		public static global::valmebex.mitavik.h264.Nalu getNalu(valmebex.mitavik.DataBuffer encodedData, int nalStart, valmebex.mitavik.IntegerHolder nextStartCodeLength)
		{
			if (nalStart > encodedData.getLength())
			{
				nextStartCodeLength.setValue(0);
				return null;
			}
			int nalEnd = global::valmebex.mitavik.h264.Nalu.findNextNalu(encodedData, nalStart);
			nextStartCodeLength.setValue(nalStart);
			if (nalEnd < 0)
			{
				nalEnd = encodedData.getLength();
			}
			else
			{
				// findNextNalu has returned the index after 00 00 01, so nalEnd - 4 is the byte
				// before that code. If it is zero, the code counts as four bytes. For example, a
				// unit at 4 with 00 00 00 01 at 20–23 gives nalEnd = 24 - 4 = 20, so the unit
				// covers bytes 4–19.
				if (encodedData.getData()[nalEnd - 4] == 0)
				{
					nextStartCodeLength.setValue(4);
				}
				else
				{
					nextStartCodeLength.setValue(3);
				}
				nalEnd -= nextStartCodeLength.getValue();
			}
			global::valmebex.mitavik.h264.Nalu nalu = new global::valmebex.mitavik.h264.Nalu(encodedData.subset(nalStart, nalEnd - nalStart));
			// Unusable units are skipped by recursing from the byte after the next start code, 20
			// + 4 = 24 in the example above.
			if (nalu.getFBit() || nalu.getType() == 0)
			{
				return global::valmebex.mitavik.h264.Nalu.getNalu(encodedData, nalEnd + nextStartCodeLength.getValue(), nextStartCodeLength);
			}
			return nalu;
		}

		/// <summary>
		/// Parses from offset 0, so the data is expected to begin with a NAL header byte. The
		/// offset written back into the holder is not returned.
		/// </summary>
		public static global::valmebex.mitavik.h264.Nalu getNalu(valmebex.mitavik.DataBuffer encodedData)
		{
			int start = 0;
			valmebex.mitavik.IntegerHolder integerHolder = new valmebex.mitavik.IntegerHolder(start);
			global::valmebex.mitavik.h264.Nalu result = global::valmebex.mitavik.h264.Nalu.getNalu(encodedData, 0, integerHolder);
			start = integerHolder.getValue();
			return result;
		}

		public Nalu(valmebex.mitavik.DataBuffer naluBytes)
		{
			setBuffer(naluBytes);
		}

		public Nalu()
		{
		}

		protected internal virtual int getFrameNum()
		{
			return _frameNum;
		}

		protected internal virtual int getPpsId()
		{
			return _ppsId;
		}

		protected internal virtual int getFieldPicFlag()
		{
			return _fieldPicFlag;
		}

		protected internal virtual int getPicOrderCntType()
		{
			return _picOrderCntType;
		}

		protected internal virtual int getIdrPicFlag()
		{
			return _idrPicFlag;
		}

		protected internal virtual int getFirstMbInSlice()
		{
			return _firstMbInSlice;
		}

		/// <summary>
		/// Because the NRI and type bits do not overlap, the sum rebuilds the header without the
		/// forbidden bit. For example, byte 0x65 gives 96 + 5 = 101. Types that NaluType remaps,
		/// such as 29, yield the remapped value.
		/// </summary>
		public virtual int getHeader()
		{
			return getNalRefIdc() + getType();
		}

		protected internal virtual int getIdrPicId()
		{
			return _idrPicId;
		}

		protected internal virtual int getBottomFieldFlag()
		{
			return _bottomFieldFlag;
		}

		/// <summary>
		/// Joins the slice values with dots, for example "3.0.0.0.96.0.1". The NRI appears in its
		/// unshifted form.
		/// </summary>
		private string getNaluKey()
		{
			return "" + new java.lang.Integer(getFrameNum()) + "." + new java.lang.Integer(getPpsId()) + "." + new java.lang.Integer(getFieldPicFlag()) + "." + new java.lang.Integer(getBottomFieldFlag()) + "." + new java.lang.Integer(getNalRefIdc()) + "." + new java.lang.Integer(getPicOrderCntType()) + "." + new java.lang.Integer(getIdrPicFlag());
		}

		/// <summary>
		/// Returns the unit without its one-byte header.
		/// </summary>
		public virtual global::valmebex.mitavik.DataBuffer getPayload()
		{
			return getBuffer().subset(1);
		}

		protected internal virtual int getPicOrderCntLsb()
		{
			return _picOrderCntLsb;
		}

		/// <summary>
		/// Encodes the unit's full length, header included, as two bytes using Binary.toBytes16
		/// with its flag set to false.
		/// </summary>
		public virtual global::valmebex.mitavik.DataBuffer getShortLength()
		{
			return global::valmebex.mitavik.DataBuffer.wrap(global::valmebex.mitavik.Binary.toBytes16(getBuffer().getLength(), false));
		}

		protected internal virtual int getSliceType()
		{
			return _sliceType;
		}

		protected internal virtual int getSpsId()
		{
			return _spsId;
		}

		/// <summary>
		/// Builds the four-byte start code 00 00 00 01, which is shared by every caller of
		/// getStartCode.
		/// </summary>
		static Nalu()
		{
			byte[] data = new byte[4];
			data[3] = 1;
			global::valmebex.mitavik.h264.Nalu.__startCode = global::valmebex.mitavik.DataBuffer.wrap(data);
		}
	}
}
