/*
 * Models one video frame on top of the MediaBuffer base. The base receives the data buffers and
 * the format, and this class adds width, height, per-plane strides, orientation and a muted flag.
 * Pixels are reached by raster index: private offset helpers turn an index into a byte position
 * from the format's channel order and the row stride, and the public get/set channel methods pick
 * which data buffer to touch depending on whether the frame is packed into one buffer or split
 * into planes. convert reads every channel into int arrays through Holder out-parameters, converts
 * between quarter-size-chroma YUV and RGB using 2x2 chroma blocks, and writes the result into a
 * new buffer. createCustom and its colour shortcuts fill buffers with one solid colour, toPacked
 * and toPlanar move YUV data between one buffer and per-plane buffers, and nested helper classes
 * carry a frame to and from JSON.
 */
#pragma warning disable 109


namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Lfm/mitavik/MediaBuffer<Lfm/mitavik/VideoFormat;Lfm/mitavik/VideoBuffer;>;")]
	public partial class VideoBuffer : global::valmebex.mitavik.MediaBuffer
	{
		/// <summary>
		/// Frame height in pixels, normally written through setHeight, which rounds positive odd
		/// values down to even so that the 2x2 chroma blocks used by the YUV code fit inside the
		/// frame.
		/// </summary>
		internal int __height;
		/// <summary>
		/// Set by mute once the pixels have been overwritten and by the JSON reader through
		/// setIsMuted; clone copies it directly and the JSON writer emits it as "isMuted".
		/// </summary>
		internal bool __isMuted;
		/// <summary>
		/// Rotation in degrees; setOrientation accepts only 0, 90, 180 or 270 and throws for
		/// anything else, and every constructor starts it at 0.
		/// </summary>
		internal int __orientation;
		/// <summary>
		/// Frame width in pixels, normally written through setWidth, which rounds positive odd
		/// values down to even; for example 641 is stored as 640.
		/// </summary>
		internal int __width;
		/// <summary>
		/// Bytes per row for each plane, indexed like the data buffers when the frame is planar; a
		/// packed frame uses only element 0. setStrides keeps the array reference itself, so a
		/// clone shares the same array with its source.
		/// </summary>
		internal int[] _strides;

		[global::IKVM.Attributes.LineNumberTable(1217)]
		public virtual int getWidth()
		{
			return this.__width;
		}

		[global::IKVM.Attributes.LineNumberTable(770)]
		public virtual int getHeight()
		{
			return this.__height;
		}

		/// <summary>
		/// The base constructor runs first and stores the buffer and format, which
		/// getDefaultStrides needs to test the format and whether the frame is packed. The width
		/// argument reaches getDefaultStrides as passed, before setWidth rounds it, so a 641-wide
		/// RGB frame gets width 640 but a stride of 1923 bytes.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 224, 98, 108, 104, 104, 104, 114 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VideoBuffer(int width, int height, global::valmebex.mitavik.DataBuffer dataBuffer, global::valmebex.mitavik.VideoFormat format) : base(dataBuffer, (global::valmebex.mitavik.MediaFormat) format)
		{
			this.__orientation = 0;
			this.setWidth(width);
			this.setHeight(height);
			this.setStrides(this.getDefaultStrides(width, format));
		}

		/// <summary>
		/// Returns the byte count a tightly packed frame needs: three bytes per pixel for BGR and
		/// RGB, four for the four alpha formats, and one and a half for NV12, NV21, I420 and YV12,
		/// whose two chroma planes are each a quarter of the luma size. For 640x480 that gives
		/// 921600, 1228800 and 460800. Any other name, encoded formats included, is logged as an
		/// error and yields -1, which createCustom turns into an exception.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 144, 130, 101, 123, 133, 127, 22, 133, 127, 22, 147, 113 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int getMinimumBufferLength(int width, int height, string formatName)
		{
			int pixelCount = width * height;
			if (global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getBgrName()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getRgbName()))
			{
				return pixelCount * 3;
			}

			if (global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getBgraName()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getRgbaName()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getAbgrName()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getArgbName()))
			{
				return pixelCount * 4;
			}

			if (global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getNv12Name()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getNv21Name()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getI420Name()) || global::valmebex.mitavik.Global.equals(formatName, global::valmebex.mitavik.VideoFormat.getYv12Name()))
			{
				// The double-to-int step truncates toward zero, so an odd pixel count loses the
				// half byte: 3x3 gives 13.5 and returns 13.
				return (int) global::IKVM.Runtime.ByteCodeHelper.d2i((double) pixelCount * 1.5);
			}

			global::valmebex.mitavik.Log.error(global::valmebex.StringExtensions.format("Could not get minimum buffer length. Format \'{0}\' is not supported.", (object) formatName));
			return -1;
		}

		/// <summary>
		/// Fills a buffer with one colour in the named format and wraps it as a new frame. The
		/// length check runs first, so an unsupported name fails before anything is allocated or
		/// written. The red, green and blue values go straight into write8 or through castByte, so
		/// values outside 0 to 255 are not clamped here.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 71, 130, 107, 101, 157, 101, 137, 107, 159, 24, 115, 115, 108, 116, 116, 116, 116, 119, 116, 116, 116, 116, 119, 102, 103, 106, 148, 100, 100, 109, 115, 114, 242, 61, 233, 70, 100, 106, 114, 114, 115, 233, 69, 104, 100, 104, 104, 109, 115, 114, 114, 243, 60, 233, 71, 104, 109, 114, 114, 115, 243, 60, 233, 71, 104, 109, 115, 115, 114, 242, 60, 233, 71, 104, 106, 115, 114, 114, 243, 60, 233, 74, 102, 101, 157, 127, 16, 127, 22, 127, 22, 101, 115, 108, 103, 103, 101, 104, 101, 101, 136, 116, 116, 102, 103, 101, 100, 100, 101, 100, 132, 110, 112, 16, 233, 71 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createCustom(int width, int height, int red, int green, int blue, string formatName, global::valmebex.mitavik.DataBuffer buffer)
		{
			int length = valmebex.mitavik.VideoBuffer.getMinimumBufferLength(width, height, formatName);
			if (length == -1)
			{
				global::java.lang.Exception exception = new global::java.lang.Exception(global::valmebex.StringExtensions.format("Could not create custom video buffer. Format \'{0}\' is not supported.", (object) formatName));
				throw new global::java.lang.RuntimeException((global::System.Exception) exception);
			}

			if (buffer == null)
			{
				// With no caller buffer, exactly the minimum length is allocated, so the loops
				// below fill it from first to last byte.
				buffer = global::valmebex.mitavik.DataBuffer.allocate(length);
			}
			
			// A caller buffer may be longer than needed; the per-pixel loops then write only the
			// first length bytes and leave the rest as they were. For 4x2 RGB the minimum is 24,
			// so a 20-byte buffer is rejected with "Minimum buffer length is 24 but buffer length
			// is 20."
			if (buffer.getLength() < length)
			{
				global::java.lang.Exception exception = new global::java.lang.Exception(global::valmebex.StringExtensions.format("Buffer too small. Minimum buffer length is {0} but buffer length is {1}.", (object) global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(length)), (object) global::valmebex.mitavik.IntegerExtensions.toString(global::java.lang.Integer.valueOf(buffer.getLength()))));
				throw new global::java.lang.RuntimeException((global::System.Exception) exception);
			}

			// These flags compare names case-insensitively against the VideoFormat names; at most
			// one of them can be true for a given name, and the three family flags below choose
			// the fill branch.
			bool isBgr = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getBgrName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isRgb = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getRgbName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isRgbType = isBgr || isRgb;
			bool isBgra = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getBgraName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isRgba = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getRgbaName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isAbgr = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getAbgrName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isArgb = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getArgbName(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isRgbaType = isBgra || isRgba || isAbgr || isArgb;
			bool isI420 = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getI420Name(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isYv12 = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getYv12Name(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isNv12 = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getNv12Name(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isNv21 = global::valmebex.StringExtensions.isEqual(global::valmebex.mitavik.VideoFormat.getNv21Name(), formatName, global::valmebex.mitavik.StringComparison.InvariantCultureIgnoreCase);
			bool isYuvType = isI420 || isYv12 || isNv12 || isNv21;
			int pixelCount = width * height;
			if (isRgbType)
			{
				// When all three channels are equal the byte order no longer matters, so one fill
				// with that byte replaces the per-pixel loop; this fill covers the whole buffer,
				// including any bytes past the minimum length.
				if (red == green && red == blue)
				{
					buffer.set(global::valmebex.mitavik.BitAssistant.castByte(red));
				}
				else
				{
					int offset = 0;
					// RGB writes red, green, blue for each pixel and BGR writes them reversed;
					// offset advances by three per pixel, so pixel i starts at byte 3i.
					if (!isBgr)
					{
						for (int i = 0; i < pixelCount; i++)
						{
							buffer.write8(red, offset++);
							buffer.write8(green, offset++);
							buffer.write8(blue, offset++);
						}
					}
					else
					{
						for (int i = 0; i < pixelCount; i++)
						{
							buffer.write8(blue, offset++);
							buffer.write8(green, offset++);
							buffer.write8(red, offset++);
						}
					}
				}
			}
			else if (!isRgbaType)
			{
				// Reached when the name passed the length check but matched none of the
				// case-insensitive flags, so the buffer is left unwritten and an exception is
				// raised.
				if (!isYuvType)
				{
					global::java.lang.Exception exception = new global::java.lang.Exception(global::valmebex.StringExtensions.format("Could not create custom video buffer. Format \'{0}\' is not recognized.", (object) formatName));
					throw new global::java.lang.RuntimeException((global::System.Exception) exception);
				}
				
				// The colour is converted once, with each value truncated toward zero and the
				// chroma values moved up by 128 so a neutral colour lands on 128. For pure red
				// (255, 0, 0) this gives y 76, u -43 + 128 = 85 and v 127 + 128 = 255; for black
				// all three inputs are 0, giving y 0 and u and v 128.
				int y = (int) global::IKVM.Runtime.ByteCodeHelper.d2i(0.299 * (double) red + 0.587 * (double) green + 0.110004 * (double) blue);
				int u = (int) global::IKVM.Runtime.ByteCodeHelper.d2i(-0.168736 * (double) red - 0.331264 * (double) green + 0.5 * (double) blue) + 128;
				int v = (int) global::IKVM.Runtime.ByteCodeHelper.d2i(0.5 * (double) red - 0.418688 * (double) green - 0.081312 * (double) blue) + 128;
				int chromaStart = pixelCount;
				// The luma plane is the first pixelCount bytes, filled with one byte value in a
				// single call; the chroma bytes start right after it.
				buffer.set(global::valmebex.mitavik.BitAssistant.castByte(y), 0, chromaStart);
				// NV12 and NV21 keep chroma as one interleaved area of pixelCount / 2 bytes,
				// alternating the two chroma values; the shifts pick which of each pair is U.
				if (!isI420 && !isYv12)
				{
					int chromaLength = pixelCount / 2;
					int offset = chromaStart;
					int uShift = 0;
					int vShift = 1;
					if (isNv21)
					{
						uShift = 1;
						vShift = 0;
					}
					// Each step writes one pair and moves two bytes. For 4x2 NV12, luma fills
					// bytes 0 to 7 and the loop writes U at 8, V at 9, U at 10 and V at 11; NV21
					// swaps each pair.
					while (offset < chromaStart + chromaLength)
					{
						buffer.write8(u, offset + uShift);
						buffer.write8(v, offset + vShift);
						offset += 2;
					}
				}
				else
				{
					// I420 and YV12 keep two separate chroma areas of pixelCount / 4 bytes each:
					// I420 puts U first, YV12 puts V first. For 4x2, I420 has U at bytes 8 and 9
					// and V at 10 and 11.
					int uLength = pixelCount / 4;
					int vLength = pixelCount / 4;
					int uStart = chromaStart;
					int vStart = chromaStart + uLength;
					if (isYv12)
					{
						vStart = chromaStart;
						uStart = chromaStart + vLength;
					}
					
					buffer.set(global::valmebex.mitavik.BitAssistant.castByte(u), uStart, uLength);
					buffer.set(global::valmebex.mitavik.BitAssistant.castByte(v), vStart, vLength);
				}
			}
			else
			{
				// The four alpha formats differ only in byte order; alpha is written as 255, fully
				// opaque, and there is no equal-channel shortcut because the alpha byte differs
				// from the colour bytes.
				int offset = 0;
				int alpha = 255;
				if (!isBgra)
				{
					if (!isRgba)
					{
						if (!isAbgr)
						{
							if (isArgb)
							{
								for (int i = 0; i < pixelCount; i++)
								{
									buffer.write8(alpha, offset++);
									buffer.write8(red, offset++);
									buffer.write8(green, offset++);
									buffer.write8(blue, offset++);
								}
							}
						}
						else
						{
							for (int i = 0; i < pixelCount; i++)
							{
								buffer.write8(alpha, offset++);
								buffer.write8(blue, offset++);
								buffer.write8(green, offset++);
								buffer.write8(red, offset++);
							}
						}
					}
					else
					{
						for (int i = 0; i < pixelCount; i++)
						{
							buffer.write8(red, offset++);
							buffer.write8(green, offset++);
							buffer.write8(blue, offset++);
							buffer.write8(alpha, offset++);
						}
					}
				}
				else
				{
					for (int i = 0; i < pixelCount; i++)
					{
						buffer.write8(blue, offset++);
						buffer.write8(green, offset++);
						buffer.write8(red, offset++);
						buffer.write8(alpha, offset++);
					}
				}
			}
				
			// The new frame gets a fresh VideoFormat built from the name and, through the
			// constructor, the default tightly packed strides for that format.
			return new valmebex.mitavik.VideoBuffer(width, height, buffer, new global::valmebex.mitavik.VideoFormat(formatName));
		}

		/// <summary>
		/// Returns this frame unchanged when no target is given or the current format is already
		/// equivalent to it, so callers must not assume they receive a new object; otherwise a
		/// fresh buffer is allocated by the two-argument overload.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 124, 98, 120, 131 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer convert(global::valmebex.mitavik.VideoFormat format)
		{
			if (format == null || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).isEquivalent(format, false))
			{
				return this;
			}
				
			return this.convert(format, null);
		}

		[global::IKVM.Attributes.LineNumberTable(1096)]
		public virtual int[] getStrides()
		{
			return this._strides;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 44, 130, 104 })]
		public virtual void setStrides(int[] value)
		{
			this._strides = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 30, 98, 116, 134, 104 })]
		public virtual void setWidth(int value)
		{
			if (value != -1)
			{
				if (value % 2 > 0)
				{
					value += -1;
				}
			}

			this.__width = value;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 57, 162, 116, 134, 104 })]
		public virtual void setHeight(int value)
		{
			if (value != -1)
			{
				if (value % 2 > 0)
				{
					value += -1;
				}
			}

			this.__height = value;
		}

		[global::IKVM.Attributes.LineNumberTable(1038)]
		public virtual int getOrientation()
		{
			return this.__orientation;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 53, 162, 121, 150, 104 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setOrientation(int value)
		{
			switch (value)
			{
				case 0:
				case 90:
				case 180:
				case 270:
				{
					this.__orientation = value;
					return;
				}
			}

			global::java.lang.Exception exception = new global::java.lang.Exception("Video orientation can only be 0, 90, 180 or 270.");
			throw new global::java.lang.RuntimeException((global::System.Exception) exception);
		}

		/// <summary>
		/// Converts raw pixel data into a new frame of the target format, leaving this frame
		/// untouched. Data flows through int arrays: YUV sources are read as Y, U and V, others as
		/// R, G, B and A, then converted if the colour model changes and written with the target's
		/// offset rules. A caller-supplied dataBuffer must already be large enough for the target
		/// layout.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 162, 123, 150, 100, 154, 117, 118, 99, 99, 99, 105, 105, 105, 109, 110, 110, 110, 105, 106, 131, 100, 100, 100, 100, 105, 105, 105, 105, 114, 111, 111, 111, 
111, 111, 131, 100, 100, 100, 100, 105, 105, 105, 105, 111, 111, 111, 111, 111, 108, 100, 100, 100, 105, 105, 105, 117, 111, 111, 111, 109, 
131, 111 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer convert(global::valmebex.mitavik.VideoFormat format, global::valmebex.mitavik.DataBuffer dataBuffer)
		{
			// Only raw formats can be converted; if either side is encoded, the method ends in the
			// exception at the bottom.
			bool isEncoded = !((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRaw() || !format.getIsRaw();
			if (!isEncoded)
			{
				if (dataBuffer == null)
				{
					// The target buffer is sized from the target format: for 4x2 that is 12 bytes
					// for YUV, 24 for RGB and 32 for the alpha formats.
					int byteCount = valmebex.mitavik.VideoBuffer.calculateByteCount(format, this.getWidth(), this.getHeight());
					dataBuffer = global::valmebex.mitavik.DataBuffer.allocate(byteCount);
				}
				
				// The new frame uses the default strides for the target, that is rows of exactly
				// width times bytes per pixel, or width for luma.
				valmebex.mitavik.VideoBuffer videoBuffer = new valmebex.mitavik.VideoBuffer(this.getWidth(), this.getHeight(), dataBuffer, format);
				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
				{
					global::valmebex.mitavik.Holder yHolder = new global::valmebex.mitavik.Holder(null);
					global::valmebex.mitavik.Holder uHolder = new global::valmebex.mitavik.Holder(null);
					global::valmebex.mitavik.Holder vHolder = new global::valmebex.mitavik.Holder(null);
					// Holders act as out-parameters: readYuv fills each with a newly allocated
					// array that is then pulled back out and cast.
					this.readYuv(yHolder, uHolder, vHolder);
					int[] yValues = (int[]) yHolder.getValue();
					int[] uValues = (int[]) uHolder.getValue();
					int[] vValues = (int[]) vHolder.getValue();
					if (format.getIsYuvType())
					{
						// YUV to YUV copies values plane by plane, so, for example, NV12 to I420
						// only changes where each chroma byte is stored.
						videoBuffer.writeYuv(yValues, uValues, vValues);
						return videoBuffer;
					}
					else
					{
						global::valmebex.mitavik.Holder rHolder = new global::valmebex.mitavik.Holder(null);
						global::valmebex.mitavik.Holder gHolder = new global::valmebex.mitavik.Holder(null);
						global::valmebex.mitavik.Holder bHolder = new global::valmebex.mitavik.Holder(null);
						global::valmebex.mitavik.Holder aHolder = new global::valmebex.mitavik.Holder(null);
						// YUV to an RGB-family target first expands each 2x2 chroma block to its
						// four pixels and sets alpha to 255.
						this.convertYuvToRgba(yValues, uValues, vValues, rHolder, gHolder, bHolder, aHolder);
						int[] rValues = (int[]) rHolder.getValue();
						int[] gValues = (int[]) gHolder.getValue();
						int[] bValues = (int[]) bHolder.getValue();
						int[] aValues = (int[]) aHolder.getValue();
						videoBuffer.writeRgba(rValues, gValues, bValues, aValues);
						return videoBuffer;
					}
				}
				else
				{
					global::valmebex.mitavik.Holder rHolder = new global::valmebex.mitavik.Holder(null);
					global::valmebex.mitavik.Holder gHolder = new global::valmebex.mitavik.Holder(null);
					global::valmebex.mitavik.Holder bHolder = new global::valmebex.mitavik.Holder(null);
					global::valmebex.mitavik.Holder aHolder = new global::valmebex.mitavik.Holder(null);
					// For a three-byte source, getAValue yields 255, so every pixel reads as
					// opaque.
					this.readRgba(rHolder, gHolder, bHolder, aHolder);
					int[] rValues = (int[]) rHolder.getValue();
					int[] gValues = (int[]) gHolder.getValue();
					int[] bValues = (int[]) bHolder.getValue();
					int[] aValues = (int[]) aHolder.getValue();
					if (format.getIsYuvType())
					{
						global::valmebex.mitavik.Holder yHolder = new global::valmebex.mitavik.Holder(null);
						global::valmebex.mitavik.Holder uHolder = new global::valmebex.mitavik.Holder(null);
						global::valmebex.mitavik.Holder vHolder = new global::valmebex.mitavik.Holder(null);
						// The alpha array is passed along but the conversion reads only red, green
						// and blue, so alpha does not survive into YUV.
						this.convertRgbaToYuv(rValues, gValues, bValues, aValues, yHolder, uHolder, vHolder);
						int[] yValues = (int[]) yHolder.getValue();
						int[] uValues = (int[]) uHolder.getValue();
						int[] vValues = (int[]) vHolder.getValue();
						videoBuffer.writeYuv(yValues, uValues, vValues);
						return videoBuffer;
					}
					else
					{
						// RGB-family to RGB-family is a pure reordering through the channel
						// offsets; when the target has no alpha byte setAValue writes nothing and
						// its false result is ignored.
						videoBuffer.writeRgba(rValues, gValues, bValues, aValues);
						return videoBuffer;
					}
				}
			}
			else
			{
				global::java.lang.Exception exception = new global::java.lang.Exception("Cannot convert to or from encoded formats.");
				throw new global::java.lang.RuntimeException((global::System.Exception) exception);
			}
		}

		/// <summary>
		/// Same sizes as getMinimumBufferLength but chosen through the format's type flags instead
		/// of its name; any other format yields -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 66, 105, 149, 105, 135, 105, 135 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int calculateByteCount(global::valmebex.mitavik.VideoFormat format, int width, int height)
		{
			if (format.getIsYuvType())
			{
				return (int) global::IKVM.Runtime.ByteCodeHelper.d2i((double) (width * height) * 1.5);
			}

			if (format.getIsRgbType())
			{
				return width * height * 3;
			}

			if (format.getIsRgbaType())
			{
				return width * height * 4;
			}

			return -1;
		}

		/// <summary>
		/// Reads every luma value and every quarter-size chroma value into new arrays placed in the
		/// holders; the counts come from width times height, so a 4x2 frame gives 8 luma and 2 of
		/// each chroma value.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 72, 98, 111, 109, 111, 111, 103, 53, 167, 105, 117, 21, 199 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void readYuv(global::valmebex.mitavik.Holder yValues, global::valmebex.mitavik.Holder uValues, global::valmebex.mitavik.Holder vValues)
		{
			int count = this.getWidth() * this.getHeight();
			yValues.setValue(new int[count]);
			uValues.setValue(new int[count / 4]);
			vValues.setValue(new int[count / 4]);
			int i = 0;
			while (i < count)
			{
				((int[]) yValues.getValue())[i] = (int) this.getYValue(i);
				i++;
			}

			i = 0;
			// One loop covers both chroma planes because they have the same count; getUValue and
			// getVValue pick the right buffer and offset for packed or planar layouts.
			while (i < count / 4)
			{
				((int[]) uValues.getValue())[i] = (int) this.getUValue(i);
				((int[]) vValues.getValue())[i] = this.getVValue(i);
				i++;
			}
		}

		/// <summary>
		/// Writes each array to the frame through the per-value setters; the loop bounds come from
		/// the array lengths, so the arrays must not be longer than the frame's planes. The boolean
		/// results of the setters are ignored.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 217, 130, 108, 44, 167, 108, 44, 167, 108, 44, 167 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void writeYuv(int[] yValues, int[] uValues, int[] vValues)
		{
			int i = 0;
			while (i < global::valmebex.mitavik.ArrayExtensions.getLength(yValues))
			{
				this.setYValue(yValues[i], i);
				i++;
			}

			i = 0;
			while (i < global::valmebex.mitavik.ArrayExtensions.getLength(uValues))
			{
				this.setUValue(uValues[i], i);
				i++;
			}

			i = 0;
			while (i < global::valmebex.mitavik.ArrayExtensions.getLength(vValues))
			{
				this.setVValue(vValues[i], i);
				i++;
			}
		}

		/// <summary>
		/// Builds full-size red, green, blue and alpha arrays from luma and quarter-size chroma;
		/// each pixel takes the chroma value of the 2x2 block it lies in, and alpha is always 255.
		/// Each result is rounded and kept inside 0 to 255 by clamp.
		/// </summary>
		[global::IKVM.Attributes.Signature("([I[I[ILfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 90, 162, 111, 110, 110, 110, 110, 106, 101, 103, 104, 108, 108, 108, 127, 12, 127, 44, 127, 11, 244, 54, 234, 76 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void convertYuvToRgba(int[] yValues, int[] uValues, int[] vValues, global::valmebex.mitavik.Holder rValues, global::valmebex.mitavik.Holder gValues, global::valmebex.mitavik.Holder bValues, global::valmebex.mitavik.Holder aValues)
		{
			int count = this.getWidth() * this.getHeight();
			rValues.setValue(new int[count]);
			gValues.setValue(new int[count]);
			bValues.setValue(new int[count]);
			aValues.setValue(new int[count]);
			int chromaWidth = this.getWidth() / 2;
			int i = 0;
			while (i < count)
			{
				// Row index halved times chroma width, plus column halved, picks the block. With
				// width 4, pixel 5 is row 1, column 1 and maps to chroma 0, while pixel 6 is row
				// 1, column 2 and maps to chroma 1.
				int chromaIndex = i / this.getWidth() / 2 * chromaWidth + i % this.getWidth() / 2;
				int y = yValues[i];
				int u = uValues[chromaIndex];
				int v = vValues[chromaIndex];
				// kr, kg and kb weight red, green and blue in the luma value; the formulas below
				// invert the chroma definitions used in convertRgbaToYuv. With y 100 and u and v
				// both 128 every channel is 100; with v 200 red becomes 100 + 2 * 72 * 0.701,
				// about 200.9, stored as 201.
				double kr = 0.299;
				double kg = 0.587;
				double kb = 0.114;
				((int[]) rValues.getValue())[i] = valmebex.mitavik.VideoBuffer.clamp(y + 2 * (v - 128) * (1.0 - kr));
				((int[]) gValues.getValue())[i] = valmebex.mitavik.VideoBuffer.clamp(y - 2 * (u - 128) * (1.0 - kb) * kb / kg - 2 * (v - 128) * (1.0 - kr) * kr / kg);
				((int[]) bValues.getValue())[i] = valmebex.mitavik.VideoBuffer.clamp(y + 2 * (u - 128) * (1.0 - kb));
				((int[]) aValues.getValue())[i] = 255;
				i++;
			}
		}

		/// <summary>
		/// Writes all four channels for each of width times height pixels; the arrays must hold at
		/// least that many values, and channels the target lacks are skipped by the setters
		/// returning false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 220, 162, 111, 103, 108, 108, 108, 237, 60, 231, 70 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void writeRgba(int[] rValues, int[] gValues, int[] bValues, int[] aValues)
		{
			int count = this.getWidth() * this.getHeight();
			int i = 0;
			while (i < count)
			{
				this.setRValue(rValues[i], i);
				this.setGValue(gValues[i], i);
				this.setBValue(bValues[i], i);
				this.setAValue(aValues[i], i);
				i++;
			}
		}

		/// <summary>
		/// Allocates four full-size arrays and reads each channel through the public getters, which
		/// already apply the format's byte order and row stride.
		/// </summary>
		[global::IKVM.Attributes.Signature("(Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 76, 130, 111, 109, 109, 109, 110, 106, 117, 117, 117, 246, 60, 234, 70 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void readRgba(global::valmebex.mitavik.Holder rValues, global::valmebex.mitavik.Holder gValues, global::valmebex.mitavik.Holder bValues, global::valmebex.mitavik.Holder aValues)
		{
			int count = this.getWidth() * this.getHeight();
			rValues.setValue(new int[count]);
			gValues.setValue(new int[count]);
			bValues.setValue(new int[count]);
			aValues.setValue(new int[count]);
			int i = 0;
			while (i < count)
			{
				((int[]) rValues.getValue())[i] = (int) this.getRValue(i);
				((int[]) gValues.getValue())[i] = (int) this.getGValue(i);
				((int[]) bValues.getValue())[i] = (int) this.getBValue(i);
				((int[]) aValues.getValue())[i] = (int) this.getAValue(i);
				i++;
			}
		}

		/// <summary>
		/// Computes one luma value per pixel and one U and one V per 2x2 block, each chroma value
		/// being the average of the four pixels' own chroma values. Reading the right and lower
		/// neighbours relies on width and height being even, which setWidth and setHeight keep for
		/// positive sizes.
		/// </summary>
		[global::IKVM.Attributes.Signature("([I[I[I[ILfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;Lfm/mitavik/Holder<[I>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 101, 98, 111, 110, 112, 112, 99, 99, 111, 113, 102, 102, 102, 108, 108, 108, 127, 9, 127, 5, 102, 104, 109, 111, 102, 104, 109, 111, 102, 104, 
109, 111, 127, 48, 127, 48, 127, 48, 127, 48, 127, 48, 127, 48, 127, 48, 127, 48, 127, 10, 127, 10, 133, 229, 31, 44, 234, 101 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void convertRgbaToYuv(int[] rValues, int[] gValues, int[] bValues, int[] aValues, global::valmebex.mitavik.Holder yValues, global::valmebex.mitavik.Holder uValues, global::valmebex.mitavik.Holder vValues)
		{
			int count = this.getWidth() * this.getHeight();
			yValues.setValue(new int[count]);
			uValues.setValue(new int[count / 4]);
			vValues.setValue(new int[count / 4]);
			int index = 0;
			int chromaIndex = 0;
			int row = 0;
			while (row < this.getHeight())
			{
				int column = 0;
				while (column < this.getWidth())
				{
					int r = rValues[index];
					int g = gValues[index];
					int b = bValues[index];
					double kr = 0.299;
					double kg = 0.587;
					double kb = 0.114;
					((int[]) yValues.getValue())[index] = valmebex.mitavik.VideoBuffer.clamp(kr * r + kg * g + kb * b);
					// Chroma is produced only at even rows and even columns, the top-left pixel of
					// each block, so chromaIndex advances once per block in raster order; for
					// width 4 and height 2 the blocks at columns 0 and 2 become chroma 0 and 1,
					// matching the index used in convertYuvToRgba.
					if (column % 2 == 0)
					{
						if (row % 2 == 0)
						{
							int r00 = rValues[index];
							int r01 = rValues[index + 1];
							int r10 = rValues[index + this.getWidth()];
							int r11 = rValues[index + this.getWidth() + 1];
							int g00 = gValues[index];
							int g01 = gValues[index + 1];
							int g10 = gValues[index + this.getWidth()];
							int g11 = gValues[index + this.getWidth() + 1];
							int b00 = bValues[index];
							int b01 = bValues[index + 1];
							int b10 = bValues[index + this.getWidth()];
							int b11 = bValues[index + this.getWidth() + 1];
							// Each pixel's U and V are centred on 128; for any gray pixel with
							// equal channels the red and green terms cancel the blue term, so U
							// and V come out as exactly 128.
							double u00 = -0.5 * r00 * kr / (1.0 - kb) - 0.5 * g00 * kg / (1.0 - kb) + 0.5 * b00 + 128.0;
							double u01 = -0.5 * r01 * kr / (1.0 - kb) - 0.5 * g01 * kg / (1.0 - kb) + 0.5 * b01 + 128.0;
							double u10 = -0.5 * r10 * kr / (1.0 - kb) - 0.5 * g10 * kg / (1.0 - kb) + 0.5 * b10 + 128.0;
							double u11 = -0.5 * r11 * kr / (1.0 - kb) - 0.5 * g11 * kg / (1.0 - kb) + 0.5 * b11 + 128.0;
							double v00 = 0.5 * r00 - 0.5 * g00 * kg / (1.0 - kr) - 0.5 * b00 * kb / (1.0 - kr) + 128.0;
							double v01 = 0.5 * r01 - 0.5 * g01 * kg / (1.0 - kr) - 0.5 * b01 * kb / (1.0 - kr) + 128.0;
							double v10 = 0.5 * r10 - 0.5 * g10 * kg / (1.0 - kr) - 0.5 * b10 * kb / (1.0 - kr) + 128.0;
							double v11 = 0.5 * r11 - 0.5 * g11 * kg / (1.0 - kr) - 0.5 * b11 * kb / (1.0 - kr) + 128.0;
							((int[]) uValues.getValue())[chromaIndex] = valmebex.mitavik.VideoBuffer.clamp((u00 + u01 + u10 + u11) / 4.0);
							((int[]) vValues.getValue())[chromaIndex] = valmebex.mitavik.VideoBuffer.clamp((v00 + v01 + v10 + v11) / 4.0);
							chromaIndex++;
						}
					}

					index++;
					column++;
				}

				row++;
			}
		}

		/// <summary>
		/// Rounds, converts to int, then keeps the result inside 0 to 255: 300.4 becomes 255 and
		/// -3.6 becomes 0.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(47), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static int clamp(double value)
		{
			return (int) valmebex.mitavik.MathAssistant.max(0, valmebex.mitavik.MathAssistant.min(255, (int) global::IKVM.Runtime.ByteCodeHelper.d2i(valmebex.mitavik.MathAssistant.round(value))));
		}

		/// <summary>
		/// Same as the seven-argument createCustom with no caller buffer, so a buffer of exactly
		/// the minimum length is allocated.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(267), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createCustom(int width, int height, int red, int green, int blue, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, red, green, blue, formatName, null);
		}

		/// <summary>
		/// Leaves width and height at 0 and strides null, so getStride returns 0 until the
		/// properties are set; used by createInstance and by the JSON creator, which fill the frame
		/// afterwards.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 221, 130, 105, 104 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal VideoBuffer()
		{
			this.__orientation = 0;
		}

		/// <summary>
		/// Byte position of alpha for pixel index: row is index / width, column is index % width,
		/// row start is row times stride, and each pixel takes four bytes. Alpha is byte 3 for RGBA
		/// and BGRA and byte 0 for ARGB and ABGR; for width 640, stride 2560 and index 641 the RGBA
		/// result is 2560 + 4 + 3 = 2567. Formats without alpha give -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 232, 162, 127, 6, 159, 16, 127, 6, 159, 14 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getAValueOffset(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgba() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgra())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 3;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsArgb() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsAbgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4;
			}

			return -1;
		}

		/// <summary>
		/// The first stride is the luma stride for YUV and the only stride for packed RGB formats;
		/// with no strides array the result is 0.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 128, 162, 104, 100, 131 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getStride()
		{
			int[] strides = this.getStrides();
			if (strides == null)
			{
				return 0;
			}

			return strides[0];
		}

		/// <summary>
		/// Byte position of blue: offset 2 in RGB and RGBA, 0 in BGR and BGRA, 3 in ARGB and 1 in
		/// ABGR, added to row start plus column times bytes per pixel. Rows start at multiples of
		/// the stride, not of width times bytes, so padded rows are handled. Other formats give -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 226, 162, 115, 159, 16, 115, 159, 14, 115, 159, 16, 115, 159, 14, 115, 159, 16, 115, 159, 16 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getBValueOffset(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgb())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 3 + 2;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 3;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgba())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 2;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgra())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsArgb())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 3;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsAbgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 1;
			}

			return -1;
		}

		/// <summary>
		/// A frame is packed when its data sits in exactly one buffer; for YUV this means all
		/// planes follow each other inside that buffer.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(907), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsPacked()
		{
			return global::valmebex.mitavik.ArrayExtensions.getLength(this.getDataBuffers()) == 1;
		}

		/// <summary>
		/// Green sits at byte 1 in the three-byte formats and the RGBA and BGRA layouts and at byte
		/// 2 in ARGB and ABGR; other formats give -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 210, 66, 127, 6, 159, 16, 127, 6, 159, 16, 127, 6, 159, 16 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getGValueOffset(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgb() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 3 + 1;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgba() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgra())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 1;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsArgb() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsAbgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 2;
			}

			return -1;
		}

		/// <summary>
		/// Red sits at byte 0 in RGB and RGBA, 2 in BGR and BGRA, 1 in ARGB and 3 in ABGR; other
		/// formats give -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 134, 66, 115, 159, 14, 115, 159, 16, 115, 159, 14, 115, 159, 16, 115, 159, 16, 115, 159, 16 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getRValueOffset(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgb())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 3;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 3 + 2;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgba())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgra())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 2;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsArgb())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 1;
			}

			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsAbgr())
			{
				return index / this.getWidth() * this.getStride() + index % this.getWidth() * 4 + 3;
			}

			return -1;
		}

		/// <summary>
		/// Maps a chroma index to the byte holding U. Packed frames add the luma size, height times
		/// stride, to reach the chroma area; planar frames return an offset inside the U plane or
		/// the interleaved chroma plane, and getUValue chooses which buffer to read.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 118, 162, 108, 116, 106, 106, 124, 105, 145, 149, 101, 127, 13, 105, 146, 148, 116, 107, 105, 159, 6, 159, 6, 102, 127, 17, 105, 132 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getUValueOffset(int index)
		{
			if (this.getIsPacked())
			{
				if (this.getIsI420() || this.getIsYv12())
				{
					// Packed I420 and YV12 chroma rows use half the luma stride and half the
					// width. For width 4, height 2 and stride 4, luma takes 8 bytes, so I420 U
					// starts at byte 8 while YV12 U follows its V plane at 8 * 5 / 4 = 10,
					// matching the layout createCustom writes.
					int chromaStride = this.getStride() / 2;
					int chromaWidth = this.getWidth() / 2;
					int planeOffset = index / chromaWidth * chromaStride + index % chromaWidth;
					if (this.getIsI420())
					{
						return this.getHeight() * this.getStride() + planeOffset;
					}
					else
					{
						return this.getHeight() * this.getStride() * 5 / 4 + planeOffset;
					}
				}
				else
				{
					// NV12 and NV21 keep two bytes per chroma sample, so index * 2 is a byte
					// position in the interleaved area, split into rows of width bytes. With width
					// 4, chroma index 2 lands at row 1, column 0; NV21 stores V first, so its U is
					// one byte later.
					int position = index * 2;
					int planeOffset = position / this.getWidth() * this.getStride() + position % this.getWidth();
					if (this.getIsNv12())
					{
						return this.getHeight() * this.getStride() + planeOffset;
					}
					else
					{
						return this.getHeight() * this.getStride() + planeOffset + 1;
					}
				}
			}
			else if (this.getIsI420() || this.getIsYv12())
			{
				// In planar YUV the I420 U plane uses stride 1 while YV12 keeps U as its third
				// plane with stride 2, matching the plane order toPlanar builds.
				int chromaWidth = this.getWidth() / 2;
				if (this.getIsI420())
				{
					return index / chromaWidth * this.getStrides()[1] + index % chromaWidth;
				}
				else
				{
					return index / chromaWidth * this.getStrides()[2] + index % chromaWidth;
				}
			}
			else
			{
				// The interleaved chroma plane uses stride 1; NV12 stores U at even byte positions
				// and NV21 at odd ones.
				int position = index * 2;
				int planeOffset = position / this.getWidth() * this.getStrides()[1] + position % this.getWidth();
				if (this.getIsNv12())
				{
					return planeOffset;
				}
				else
				{
					return planeOffset + 1;
				}
			}
		}

		/// <summary>
		/// Like the other format predicates in this class, returns false when no format is set
		/// instead of failing.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 147, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsYv12()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsYv12();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 191, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsI420()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsI420();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 177, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsNv12()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsNv12();
		}

		/// <summary>
		/// Mirror of getUValueOffset for V: packed I420 puts V after the U plane at five quarters
		/// of the luma size while YV12 puts it right after luma, planar I420 uses stride 2 and YV12
		/// stride 1, and in interleaved chroma NV12 stores V at odd bytes and NV21 at even ones.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 104, 162, 108, 116, 106, 106, 124, 105, 149, 145, 101, 127, 13, 105, 148, 146, 116, 107, 105, 159, 6, 159, 6, 102, 127, 17, 105, 134 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getVValueOffset(int index)
		{
			if (this.getIsPacked())
			{
				if (this.getIsI420() || this.getIsYv12())
				{
					int chromaStride = this.getStride() / 2;
					int chromaWidth = this.getWidth() / 2;
					int planeOffset = index / chromaWidth * chromaStride + index % chromaWidth;
					if (this.getIsI420())
					{
						return this.getHeight() * this.getStride() * 5 / 4 + planeOffset;
					}
					else
					{
						return this.getHeight() * this.getStride() + planeOffset;
					}
				}
				else
				{
					int position = index * 2;
					int planeOffset = position / this.getWidth() * this.getStride() + position % this.getWidth();
					if (this.getIsNv12())
					{
						return this.getHeight() * this.getStride() + planeOffset + 1;
					}
					else
					{
						return this.getHeight() * this.getStride() + planeOffset;
					}
				}
			}
			else if (this.getIsI420() || this.getIsYv12())
			{
				int chromaWidth = this.getWidth() / 2;
				if (this.getIsI420())
				{
					return index / chromaWidth * this.getStrides()[2] + index % chromaWidth;
				}
				else
				{
					return index / chromaWidth * this.getStrides()[1] + index % chromaWidth;
				}
			}
			else
			{
				int position = index * 2;
				int planeOffset = position / this.getWidth() * this.getStrides()[1] + position % this.getWidth();
				if (this.getIsNv12())
				{
					return planeOffset + 1;
				}
				else
				{
					return planeOffset;
				}
			}
		}

		/// <summary>
		/// Luma is one byte per pixel, so the position is row times stride plus column; it is the
		/// same for packed and planar frames because luma always comes first.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1235), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int getYValueOffset(int index)
		{
			return index / this.getWidth() * this.getStride() + index % this.getWidth();
		}

		/// <summary>
		/// True when the data is split over more than one buffer, as toPlanar produces.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(916), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsPlanar()
		{
			return global::valmebex.mitavik.ArrayExtensions.getLength(this.getDataBuffers()) > 1;
		}

		/// <summary>
		/// Reads red from the first data buffer for any three- or four-byte format; YUV and encoded
		/// formats return -1 instead of a byte.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 136, 98, 127, 6, 150 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getRValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
			{
				return (int) this.getDataBuffer().read8(this.getRValueOffset(index));
			}

			return -1;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 212, 98, 127, 6, 150 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getGValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
			{
				return (int) this.getDataBuffer().read8(this.getGValueOffset(index));
			}

			return -1;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 227, 66, 127, 6, 150 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getBValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
			{
				return (int) this.getDataBuffer().read8(this.getBValueOffset(index));
			}

			return -1;
		}

		/// <summary>
		/// Formats without an alpha byte return 255, so a three-byte frame reads as fully opaque;
		/// this is what readRgba relies on.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 233, 66, 115, 150 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getAValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
			{
				return this.getDataBuffer().read8(this.getAValueOffset(index));
			}

			return 255;
		}

		/// <summary>
		/// Reads luma from the first data buffer, which is the whole frame when packed and the Y
		/// plane when planar; non-YUV formats return -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 91, 66, 115, 150 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getYValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				return (int) this.getDataBuffer().read8(this.getYValueOffset(index));
			}

			return -1;
		}

		/// <summary>
		/// Packed frames read from the single buffer; planar YV12 stores U in buffer 2, while I420,
		/// NV12 and NV21 keep it in buffer 1. Non-YUV formats return -1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 122, 162, 115, 105, 152, 105, 152, 152 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getUValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				if (this.getIsPacked())
				{
					return (int) this.getDataBuffers()[0].read8(this.getUValueOffset(index));
				}

				if (this.getIsYv12())
				{
					return (int) this.getDataBuffers()[2].read8(this.getUValueOffset(index));
				}

				return (int) this.getDataBuffers()[1].read8(this.getUValueOffset(index));
			}

			return -1;
		}

		/// <summary>
		/// Packed frames read from the single buffer; planar I420 stores V in buffer 2, while YV12
		/// has V in buffer 1 and NV12 and NV21 keep it in the shared chroma buffer 1.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 108, 162, 115, 105, 152, 105, 152, 152 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getVValue(int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				if (this.getIsPacked())
				{
					return (int) this.getDataBuffers()[0].read8(this.getVValueOffset(index));
				}

				if (this.getIsI420())
				{
					return (int) this.getDataBuffers()[2].read8(this.getVValueOffset(index));
				}

				return (int) this.getDataBuffers()[1].read8(this.getVValueOffset(index));
			}

			return -1;
		}

		/// <summary>
		/// Serializes the frame through JsonSerializer, with VideoBufferPropertyWriter supplying
		/// the seven named properties.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1511), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string toJson(valmebex.mitavik.VideoBuffer videoBuffer)
		{
			return global::valmebex.mitavik.JsonSerializer.serializeObject(videoBuffer, new global::valmebex.mitavik.VideoBuffer.VideoBufferPropertyWriter(videoBuffer));
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 150, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsYuvType()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsYuvType();
		}

		/// <summary>
		/// Copies the base state through base.clone, then the video fields. The strides array is
		/// passed by reference, so both frames share it; the width and height setters see values
		/// already even and keep them, and setOrientation accepts the value because it was
		/// validated when first set.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 109, 109, 109, 109, 109, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer clone()
		{
			valmebex.mitavik.VideoBuffer videoBuffer = (valmebex.mitavik.VideoBuffer) base.clone();
			videoBuffer.setStrides(this.getStrides());
			videoBuffer.setWidth(this.getWidth());
			videoBuffer.setHeight(this.getHeight());
			videoBuffer.setOrientation(this.getOrientation());
			videoBuffer.__isMuted = this.__isMuted;
			return videoBuffer;
		}

		/// <summary>
		/// Tells whether planes already lie back to back in one byte array: every buffer must share
		/// the first buffer's backing array, and each must start exactly where the previous one
		/// ends. For Y at 0 with length 8, U at 8 with length 2 and V at 10 with length 2 the
		/// result is true. The array must hold at least one buffer.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 98, 106, 106, 106, 108, 102, 107, 131, 109, 131, 105, 233, 55, 231, 75 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool canPackWithoutCopy(global::valmebex.mitavik.DataBuffer[] dataBuffers)
		{
			byte[] data = dataBuffers[0].getData();
			int index = dataBuffers[0].getIndex();
			int length = dataBuffers[0].getLength();
			for (int i = 1; i < global::valmebex.mitavik.ArrayExtensions.getLength(dataBuffers); i++)
			{
				global::valmebex.mitavik.DataBuffer dataBuffer = dataBuffers[i];
				if (dataBuffer.getData() != data)
				{
					return false;
				}

				if (dataBuffer.getIndex() != index + length)
				{
					return false;
				}

				index = dataBuffer.getIndex();
				length = dataBuffer.getLength();
			}

			return true;
		}

		/// <summary>
		/// Replaces all strides with a single value, which is what a packed frame uses.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 46, 98, 115 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setStride(int value)
		{
			this.setStrides(new int[] { value });
		}

		/// <summary>
		/// Returns a frame whose YUV planes sit in one buffer. Non-YUV frames and frames with at
		/// most one buffer are returned as they are. Otherwise a clone is made; if the planes are
		/// already contiguous in one array, the first buffer's length is stretched to cover them
		/// all, else a new buffer is filled plane by plane. The result has a single stride, the old
		/// luma stride.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 9, 129, 67, 119, 131, 104, 104, 104, 108, 100, 121, 45, 169, 102, 106, 142, 113, 100, 145, 138, 100, 121, 106, 110, 234, 61, 233, 69, 137, 106 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer toPacked(bool usePool)
		{
			bool isPacked = !this.getIsYuvType() || global::valmebex.mitavik.ArrayExtensions.getLength(this.getDataBuffers()) <= 1;
			if (isPacked)
			{
				return this;
			}
			
			valmebex.mitavik.VideoBuffer videoBuffer = this.clone();
			global::valmebex.mitavik.DataBuffer[] dataBuffers = videoBuffer.getDataBuffers();
			int[] strides = videoBuffer.getStrides();
			bool canPack = valmebex.mitavik.VideoBuffer.canPackWithoutCopy(dataBuffers);
			if (!canPack)
			{
				// The packed size assumes quarter-size chroma planes, luma stride times height
				// times 3 / 2; for stride 4 and height 2 that is 12 bytes. The pool or a fresh
				// allocation supplies it.
				int packedLength = strides[0] * videoBuffer.getHeight() * 3 / 2;
				global::valmebex.mitavik.DataBuffer dataBuffer = null;
				if (usePool)
				{
					dataBuffer = global::valmebex.mitavik.DataBufferPool.getInstance().take(packedLength);
				}
				else
				{
					dataBuffer = global::valmebex.mitavik.DataBuffer.allocate(packedLength);
				}

				int offset = 0;
				for (int i = 0; i < dataBuffers.Length; i++)
				{
					// The holder passes in the write position and its value after the call is used
					// as the position for the next plane, so planes are placed one after another
					// in array order.
					global::valmebex.mitavik.IntegerHolder integerHolder = new valmebex.mitavik.IntegerHolder(offset);
					dataBuffer.write(dataBuffers[i], offset, integerHolder);
					offset = integerHolder.getValue();
				}

				videoBuffer.setDataBuffer(dataBuffer);
			}
			else
			{
				int length = 0;
				for (int i = 0; i < dataBuffers.Length; i++)
				{
					length += dataBuffers[i].getLength();
				}

				global::valmebex.mitavik.DataBuffer firstBuffer = dataBuffers[0];
				// No bytes move here: the first buffer's length is widened to the sum of all plane
				// lengths, so it spans every plane in the shared array.
				firstBuffer.setLength(length);
				videoBuffer.setDataBuffer(firstBuffer);
			}

			// strides was read before the data buffer was replaced, so element 0 is still the luma
			// stride.
			videoBuffer.setStride(strides[0]);
			return videoBuffer;
		}

		/// <summary>
		/// Picks strides for tightly packed rows: width * 3 or width * 4 for the RGB families,
		/// width for packed YUV, [width, width / 2, width / 2] for planar I420 and YV12, and
		/// [width, width] for planar NV12 and NV21, whose interleaved chroma rows are as wide as
		/// luma. VP8, VP9, H.264, RED and ULPFEC get a single zero stride, and any other format
		/// throws.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 220, 98, 105, 142, 105, 142, 113, 105, 140, 152, 113, 105, 140, 144, 127, 60, 159, 7 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int[] getDefaultStrides(int width, global::valmebex.mitavik.VideoFormat format)
		{
			if (format.getIsRgbType())
			{
				return new int[] { width * 3 };
			}

			if (format.getIsRgbaType())
			{
				return new int[] { width * 4 };
			}

			if (!format.getIsI420() && !format.getIsYv12())
			{
				if (!format.getIsNv12() && !format.getIsNv21())
				{
					if (!global::valmebex.mitavik.Global.equals(format.getName(), global::valmebex.mitavik.VideoFormat.getVp8Name()) && !global::valmebex.mitavik.Global.equals(format.getName(), global::valmebex.mitavik.VideoFormat.getVp9Name()) && !global::valmebex.mitavik.Global.equals(format.getName(), global::valmebex.mitavik.VideoFormat.getH264Name()) && !global::valmebex.mitavik.Global.equals(format.getName(), global::valmebex.mitavik.MediaFormat.getRedName()) && !global::valmebex.mitavik.Global.equals(format.getName(), global::valmebex.mitavik.MediaFormat.getUlpFecName()))
					{
						global::java.lang.Exception exception = new global::java.lang.Exception(global::valmebex.StringExtensions.concat("Unsupported video format \'", format.getName(), "\'."));
						throw new global::java.lang.RuntimeException((global::System.Exception) exception);
					}
					else
					{
						return new int[1];
					}
				}
				else if (this.getIsPacked())
				{
					return new int[] { width };
				}
				else
				{
					return new int[] { width, width };
				}
			}
			else if (this.getIsPacked())
			{
				return new int[] { width };
			}
			else
			{
				return new int[] { width, width / 2, width / 2 };
			}
		}

		/// <summary>
		/// Writes red only for three- and four-byte formats; the result is false for other formats
		/// and otherwise whatever write8 returns.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1400), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setRValue(int rValue, int index)
		{
			bool isRgbFormat = ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType();
			return isRgbFormat && this.getDataBuffer().write8(rValue, this.getRValueOffset(index));
		}

		[global::IKVM.Attributes.LineNumberTable(1358), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setGValue(int gValue, int index)
		{
			bool isRgbFormat = ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType();
			return isRgbFormat && this.getDataBuffer().write8(gValue, this.getGValueOffset(index));
		}

		[global::IKVM.Attributes.LineNumberTable(1344), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setBValue(int bValue, int index)
		{
			bool isRgbFormat = ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType();
			return isRgbFormat && this.getDataBuffer().write8(bValue, this.getBValueOffset(index));
		}

		/// <summary>
		/// Writes alpha only for the four alpha formats and returns false for everything else,
		/// which lets writeRgba pass alpha to any target.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1330), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setAValue(int aValue, int index)
		{
			bool written;
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
			{
				written = this.getDataBuffer().write8(aValue, this.getAValueOffset(index));
			}
			else
			{
				written = false;
			}
				
			return written;
		}

		/// <summary>
		/// Writes luma into the first data buffer when the format is YUV; otherwise nothing is
		/// written and false is returned.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1490), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setYValue(int yValue, int index)
		{
			bool written;
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				written = this.getDataBuffer().write8(yValue, this.getYValueOffset(index));
			}
			else
			{
				written = false;
			}
				
			return written;
		}

		/// <summary>
		/// Buffer choice matches getUValue: the single buffer when packed, buffer 2 for planar YV12
		/// and buffer 1 otherwise. Non-YUV formats return false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 40, 66, 115, 105, 153, 105, 153, 153 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setUValue(int uValue, int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				if (this.getIsPacked())
				{
					return this.getDataBuffers()[0].write8(uValue, this.getUValueOffset(index));
				}

				if (this.getIsYv12())
				{
					return this.getDataBuffers()[2].write8(uValue, this.getUValueOffset(index));
				}

				return this.getDataBuffers()[1].write8(uValue, this.getUValueOffset(index));
			}

			return false;
		}

		/// <summary>
		/// Buffer choice matches getVValue: the single buffer when packed, buffer 2 for planar I420
		/// and buffer 1 otherwise. Non-YUV formats return false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 35, 162, 115, 105, 153, 105, 153, 153 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool setVValue(int vValue, int index)
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
			{
				if (this.getIsPacked())
				{
					return this.getDataBuffers()[0].write8(vValue, this.getVValueOffset(index));
				}

				if (this.getIsI420())
				{
					return this.getDataBuffers()[2].write8(vValue, this.getVValueOffset(index));
				}

				return this.getDataBuffers()[1].write8(vValue, this.getVValueOffset(index));
			}

			return false;
		}

		/// <summary>
		/// Supplies an empty frame of this type for the base class to fill; the video fields are
		/// then copied by clone.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(487), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override valmebex.mitavik.MediaBuffer createInstance()
		{
			return new valmebex.mitavik.VideoBuffer();
		}

		/// <summary>
		/// All channels are equal, so RGB formats take the single-fill path and become all zero
		/// bytes; YUV formats get luma 0 with chroma 128, and the alpha formats keep alpha at 255.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(239), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createBlack(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 0, 0, formatName);
		}

		/// <summary>
		/// RGB writes 0, 0, 255 for each pixel while BGR writes 255, 0, 0, since the byte order
		/// follows the format.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(251), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createBlue(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 0, 255, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(418), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createCyan(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 255, 255, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(430), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createDarkBlue(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 0, 128, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(442), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createDarkGreen(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 128, 0, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(454), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createDarkRed(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 128, 0, 0, formatName);
		}

		/// <summary>
		/// Equal channels again take the single-fill path for RGB and BGR, filling every byte with
		/// 128.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(466), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createGray(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 128, 128, 128, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(478), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createGreen(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 255, 0, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(499), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createMagenta(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 255, 0, 255, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(511), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createOlive(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 128, 128, 0, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(523), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createPurple(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 128, 0, 128, formatName);
		}

		/// <summary>
		/// For YUV formats this fills luma with 76, U with 85 and V with 255, after truncating the
		/// converted values.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(535), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createRed(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 255, 0, 0, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(547), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createTeal(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 0, 128, 128, formatName);
		}

		/// <summary>
		/// For RGB and BGR the single-fill path sets every byte to 255; the alpha formats write the
		/// colour per pixel with alpha 255.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(559), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createWhite(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 255, 255, 255, formatName);
		}

		[global::IKVM.Attributes.LineNumberTable(571), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer createYellow(int width, int height, string formatName)
		{
			return valmebex.mitavik.VideoBuffer.createCustom(width, height, 255, 255, 0, formatName);
		}

		/// <summary>
		/// Creates an empty frame with VideoBufferCreator and lets VideoBufferPropertyReader apply
		/// each JSON property by name, so properties missing from the JSON keep the defaults of the
		/// empty constructor.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(582), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer fromJson(string videoBufferJson)
		{
			return (valmebex.mitavik.VideoBuffer) global::valmebex.mitavik.JsonSerializer.deserializeObject(videoBufferJson, new global::valmebex.mitavik.VideoBuffer.VideoBufferCreator(), new global::valmebex.mitavik.VideoBuffer.VideoBufferPropertyReader());
		}

		/// <summary>
		/// Returns null when the serializer returns no list; otherwise every element is parsed with
		/// fromJson through VideoBufferDeserializer.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 239, 98, 237, 72, 100, 131 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.VideoBuffer[] fromJsonArray(string videoBuffersJson)
		{
			global::java.util.ArrayList arrayList = global::valmebex.mitavik.JsonSerializer.deserializeObjectArray(videoBuffersJson, new global::valmebex.mitavik.VideoBuffer.VideoBufferDeserializer());
			if (arrayList == null)
			{
				return null;
			}
			else
			{
				return (valmebex.mitavik.VideoBuffer[]) arrayList.toArray(new valmebex.mitavik.VideoBuffer[0]);
			}
		}

		/// <summary>
		/// The colour-layout predicates below each check one named layout of the current format and
		/// are false when no format is set.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 204, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsAbgr()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsAbgr();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 201, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsArgb()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsArgb();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 199, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsBgr()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsBgr();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 196, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsBgra()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsBgra();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 194, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsH264()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsH264();
		}

		/// <summary>
		/// Only VP8, VP9 and H.264 are inspected; every other format, raw ones included, counts as
		/// a key frame and returns true. An encoded frame with no data buffer returns false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 189, 162, 127, 27, 104, 100, 131, 118, 99, 115, 144, 115, 144, 115, 206, 136, 115, 138, 115, 138, 115, 170 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsKeyFrame()
		{
			if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp8() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp9() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsH264())
			{
				global::valmebex.mitavik.DataBuffer dataBuffer = this.getDataBuffer();
				if (dataBuffer == null)
				{
					return false;
				}

				// Packetized data still carries the codec's payload header, so it is wrapped in
				// that codec's Fragment together with the RTP header, and the fragment's buffer is
				// what gets inspected.
				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsPacketized())
				{
					global::valmebex.mitavik.VideoFragment fragment = null;
					if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp8())
					{
						fragment = new global::valmebex.mitavik.vp8.Fragment(this.getRtpHeader(), dataBuffer);
					}
					else if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp9())
					{
						fragment = new global::valmebex.mitavik.vp9.Fragment(this.getRtpHeader(), dataBuffer);
					}
					else if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsH264())
					{
						fragment = new global::valmebex.mitavik.h264.Fragment(this.getRtpHeader(), dataBuffer);
					}

					dataBuffer = fragment.getBuffer();
				}

				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp8())
				{
					return global::valmebex.mitavik.vp8.Utility.isKeyFrame(dataBuffer);
				}

				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsVp9())
				{
					return global::valmebex.mitavik.vp9.Utility.isKeyFrame(dataBuffer);
				}

				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsH264())
				{
					return global::valmebex.mitavik.h264.Utility.isKeyFrame(dataBuffer);
				}
			}

			return true;
		}

		/// <summary>
		/// Reports the flag that mute sets; it does not examine the pixels.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(878)]
		public override bool getIsMuted()
		{
			return this.__isMuted;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 174, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsNv21()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsNv21();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 167, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsRaw()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsRaw();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 165, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsRgb()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsRgb();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 162, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsRgba()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsRgba();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 160, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsRgbaType()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsRgbaType();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 157, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsRgbType()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsRgbType();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 155, 162, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsVp8()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsVp8();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 152, 98, 109 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool getIsVp9()
		{
			global::valmebex.mitavik.VideoFormat videoFormat = (global::valmebex.mitavik.VideoFormat) this.getFormat();
			return videoFormat != null && videoFormat.getIsVp9();
		}

		/// <summary>
		/// Overwrites the pixels with black once; later calls see the flag and return true without
		/// touching the data. RGB becomes all zeros, alpha formats become black with alpha 255, and
		/// YUV gets luma 0 with chroma 128. Formats outside these families return false and leave
		/// the flag unset.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 87, 98, 108, 115, 210, 118, 104, 99, 99, 127, 6, 99, 131, 108, 108, 22, 199, 102, 118, 105, 105, 112, 103, 108, 117, 99, 105, 107, 111, 54, 233, 69, 99, 195, 136 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool mute()
		{
			if (!this.__isMuted)
			{
				if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbType())
				{
					this.getDataBuffer().set(0);
				}
				else if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgbaType())
				{
					global::valmebex.mitavik.DataBuffer dataBuffer = this.getDataBuffer();
					// ARGB and ABGR store alpha first, so colour begins at byte 1; the branch
					// below switches to colour at 0 and alpha at 3 for BGRA and RGBA.
					int colorOffset = 1;
					int alphaOffset = 0;
					if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsBgra() || ((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsRgba())
					{
						colorOffset = 0;
						alphaOffset = 3;
					}
					
					// Each pass handles one four-byte pixel: three colour bytes are zeroed and the
					// alpha byte is set to 255, so bytes 0 to 3 of an RGBA frame become 0, 0, 0,
					// 255.
					for (int i = 0; i < dataBuffer.getLength(); i += 4)
					{
						dataBuffer.set(0, i + colorOffset, 3);
						dataBuffer.set(global::valmebex.mitavik.BitAssistant.castByte(255), i + alphaOffset, 1);
					}
				}
				else if (((global::valmebex.mitavik.VideoFormat) this.getFormat()).getIsYuvType())
				{
					global::valmebex.mitavik.DataBuffer[] dataBuffers = this.getDataBuffers();
					if (this.getIsPacked())
					{
						// In a packed frame luma is the first width times height bytes; those are
						// zeroed and the chroma bytes from that offset on are set to 128.
						int length = this.getWidth() * this.getHeight();
						global::valmebex.mitavik.DataBuffer packedBuffer = dataBuffers[0];
						packedBuffer.set(0, 0, length);
						packedBuffer.set(global::valmebex.mitavik.BitAssistant.castByte(128), length);
					}
					else if (this.getIsPlanar())
					{
						// In a planar frame buffer 0 holds luma and every later buffer holds
						// chroma, so the first is zeroed and the others are set to 128.
						dataBuffers[0].set(0);
						for (int j = 1; j < global::valmebex.mitavik.ArrayExtensions.getLength(dataBuffers); j++)
						{
							dataBuffers[j].set(global::valmebex.mitavik.BitAssistant.castByte(128));
						}
					}
				}
				else
				{
					// Encoded and unknown formats cannot be blanked this way, so the frame stays
					// unmuted.
					return false;
				}

				this.__isMuted = true;
			}

			return true;
		}

		/// <summary>
		/// Sets the flag without touching any pixels; the JSON reader uses it to restore the saved
		/// state.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 55, 129, 67, 104 })]
		internal virtual void setIsMuted(bool value)
		{
			this.__isMuted = value;
		}

		[global::IKVM.Attributes.LineNumberTable(1500), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string toJson()
		{
			return valmebex.mitavik.VideoBuffer.toJson(this);
		}

		/// <summary>
		/// Serializes each frame with toJson through VideoBufferSerializer.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1532), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string toJsonArray(valmebex.mitavik.VideoBuffer[] videoBuffers)
		{
			return global::valmebex.mitavik.JsonSerializer.serializeObjectArray(videoBuffers, new global::valmebex.mitavik.VideoBuffer.VideoBufferSerializer());
		}

		/// <summary>
		/// Same as toPacked with usePool false, so any new buffer is allocated rather than taken
		/// from the pool.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(1603), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer toPacked()
		{
			return this.toPacked(false);
		}

		/// <summary>
		/// Returns a frame whose YUV planes are separate buffers. Non-YUV frames and frames that
		/// already have more than one buffer are returned as they are. Otherwise a clone's single
		/// buffer is split with subset into one view per plane, and the strides are set to match
		/// the new buffer order.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 250, 130, 119, 131, 104, 104, 104, 180, 99, 102, 102, 107, 103, 103, 100, 108, 101, 104, 127, 21, 159, 1, 101, 104, 127, 21, 155, 131, 100, 100, 107, 103, 100, 101, 127, 8, 119 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual valmebex.mitavik.VideoBuffer toPlanar()
		{
			bool isPlanar = !this.getIsYuvType() || global::valmebex.mitavik.ArrayExtensions.getLength(this.getDataBuffers()) > 1;
			if (isPlanar)
			{
				return this;
			}
			
			valmebex.mitavik.VideoBuffer videoBuffer = this.clone();
			global::valmebex.mitavik.DataBuffer dataBuffer = videoBuffer.getDataBuffer();
			int stride = videoBuffer.getStride();
			if (videoBuffer.getIsI420() || videoBuffer.getIsYv12())
			{
				// Quarter-size chroma planes use half the luma stride and a quarter of the luma
				// length; for stride 4 and height 2 the luma plane is 8 bytes and each chroma
				// plane 2.
				int yStride = stride;
				int uStride = stride / 2;
				int vStride = stride / 2;
				int yLength = stride * videoBuffer.getHeight();
				int uLength = yLength / 4;
				int vLength = yLength / 4;
				int yOffset = 0;
				// YV12 stores V before U, so the planes and strides are listed as Y, V, U; this
				// order is what getUValue and getVValue expect when they pick buffer 2 and buffer
				// 1.
				if (!videoBuffer.getIsI420())
				{
					int vOffset = yLength;
					int uOffset = yLength + vLength;
					videoBuffer.setDataBuffers(new global::valmebex.mitavik.DataBuffer[] { dataBuffer.subset(yOffset, yLength), dataBuffer.subset(vOffset, vLength), dataBuffer.subset(uOffset, uLength) });
					videoBuffer.setStrides(new int[] { yStride, vStride, uStride });
				}
				else
				{
					int uOffset = yLength;
					int vOffset = yLength + uLength;
					videoBuffer.setDataBuffers(new global::valmebex.mitavik.DataBuffer[] { dataBuffer.subset(yOffset, yLength), dataBuffer.subset(uOffset, uLength), dataBuffer.subset(vOffset, vLength) });
					videoBuffer.setStrides(new int[] { yStride, uStride, vStride });
				}
			}
			else
			{
				// NV12 and NV21 have one interleaved chroma plane, half the luma length, whose
				// rows are as long as luma rows, so both strides equal the luma stride.
				int yStride = stride;
				int uvStride = stride;
				int yLength = stride * videoBuffer.getHeight();
				int uvLength = yLength / 2;
				int yOffset = 0;
				int uvOffset = yLength;
				videoBuffer.setDataBuffers(new global::valmebex.mitavik.DataBuffer[] { dataBuffer.subset(yOffset, yLength), dataBuffer.subset(uvOffset, uvLength) });
				videoBuffer.setStrides(new int[] { yStride, uvStride });
			}

			return videoBuffer;
		}

		/// <summary>
		/// Uses the caller's stride as the only stride instead of the defaults, for packed data
		/// whose rows are padded.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 237, 98, 109, 104, 104, 104, 106 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VideoBuffer(int width, int height, int stride, global::valmebex.mitavik.DataBuffer dataBuffer, global::valmebex.mitavik.VideoFormat format) : base(dataBuffer, (global::valmebex.mitavik.MediaFormat) format)
		{
			this.__orientation = 0;
			this.setWidth(width);
			this.setHeight(height);
			this.setStride(stride);
		}

		/// <summary>
		/// Like the single-buffer constructor, but the base receives several buffers, so
		/// getDefaultStrides sees a planar frame and returns one stride per plane for YUV.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 233, 130, 108, 104, 104, 104, 114 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VideoBuffer(int width, int height, global::valmebex.mitavik.DataBuffer[] dataBuffers, global::valmebex.mitavik.VideoFormat format) : base(dataBuffers, (global::valmebex.mitavik.MediaFormat) format)
		{
			this.__orientation = 0;
			this.setWidth(width);
			this.setHeight(height);
			this.setStrides(this.getDefaultStrides(width, format));
		}

		/// <summary>
		/// Takes the caller's strides as they are; they must be ordered like the buffers, as
		/// toPlanar does.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 157, 228, 66, 109, 104, 104, 104, 106 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VideoBuffer(int width, int height, int[] strides, global::valmebex.mitavik.DataBuffer[] dataBuffers, global::valmebex.mitavik.VideoFormat format) : base(dataBuffers, (global::valmebex.mitavik.MediaFormat) format)
		{
			this.__orientation = 0;
			this.setWidth(width);
			this.setHeight(height);
			this.setStrides(strides);
		}

		/// <summary>
		/// Creates the empty frame that fromJson fills; the untyped invoke simply forwards to the
		/// typed one.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunction0<Lfm/mitavik/VideoBuffer;>;")]
		[global::IKVM.Attributes.EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.VideoBuffer;")]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal sealed class VideoBufferCreator : object, global::valmebex.mitavik.IFunction0
		{
			[global::IKVM.Attributes.LineNumberTable(582), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal VideoBufferCreator()
			{
			}

			[global::IKVM.Attributes.LineNumberTable(584), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public global::valmebex.mitavik.VideoBuffer invoke()
			{
				return new valmebex.mitavik.VideoBuffer();
			}

			[global::IKVM.Attributes.LineNumberTable(582), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			object global::valmebex.mitavik.IFunction0.invoke()
			{
				return this.invoke();
			}
		}

		/// <summary>
		/// Applies one JSON property to a frame by name. Width and height go through the rounding
		/// setters and orientation through the validating one, so an invalid saved orientation
		/// throws. Names it does not know are ignored.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction3<Lfm/mitavik/VideoBuffer;Ljava/lang/String;Ljava/lang/String;>;")]
		[global::IKVM.Attributes.EnclosingMethod(null, "fromJson", "(Ljava.lang.String;)Lfm.mitavik.VideoBuffer;")]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal sealed class VideoBufferPropertyReader : object, global::valmebex.mitavik.IAction3
		{
			[global::IKVM.Attributes.LineNumberTable(586), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal VideoBufferPropertyReader()
			{
			}

			[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 251, 66, 99, 142, 114, 134, 142, 114, 134, 142, 109, 134, 142, 114, 131, 142, 114, 131, 142, 109, 131, 142, 207 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void invoke(global::valmebex.mitavik.VideoBuffer videoBuffer, string name, string valueJson)
			{
				if (global::java.lang.String.instancehelper_equals(name, "width"))
				{
					videoBuffer.setWidth(global::valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
				}
				else if (global::java.lang.String.instancehelper_equals(name, "height"))
				{
					videoBuffer.setHeight(global::valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
				}
				else if (global::java.lang.String.instancehelper_equals(name, "strides"))
				{
					videoBuffer.setStrides(global::valmebex.mitavik.JsonSerializer.deserializeIntegerArray(valueJson));
				}
				else if (global::java.lang.String.instancehelper_equals(name, "orientation"))
				{
					videoBuffer.setOrientation(global::valmebex.mitavik.JsonSerializer.deserializeInteger(valueJson).getValue());
				}
				else if (global::java.lang.String.instancehelper_equals(name, "isMuted"))
				{
					videoBuffer.setIsMuted(global::valmebex.mitavik.JsonSerializer.deserializeBoolean(valueJson).getValue());
				}
				else if (global::java.lang.String.instancehelper_equals(name, "dataBuffers"))
				{
					videoBuffer.setDataBuffers(global::valmebex.mitavik.DataBuffer.fromJsonArray(valueJson));
				}
				else if (global::java.lang.String.instancehelper_equals(name, "format"))
				{
					videoBuffer.setFormat(global::valmebex.mitavik.VideoFormat.fromJson(valueJson));
				}
			}

			[global::IKVM.Attributes.LineNumberTable(586), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			void global::valmebex.mitavik.IAction3.invoke(object obj1, object obj2, object obj3)
			{
				this.invoke((valmebex.mitavik.VideoBuffer) obj1, (string) obj2, (string) obj3);
			}
		}

		/// <summary>
		/// Lets the array deserializer turn each element string into a frame through fromJson.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Ljava/lang/String;Lfm/mitavik/VideoBuffer;>;")]
		[global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IFunctionDelegate1" })]
		[global::IKVM.Attributes.EnclosingMethod(null, "fromJsonArray", "(Ljava.lang.String;)[Lfm.mitavik.VideoBuffer;")]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal sealed class VideoBufferDeserializer : object, global::valmebex.mitavik.IFunctionDelegate1, global::valmebex.mitavik.IFunction1
		{
			[global::IKVM.Attributes.LineNumberTable(637), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal VideoBufferDeserializer()
			{
			}

			[global::IKVM.Attributes.LineNumberTable(642), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public global::valmebex.mitavik.VideoBuffer invoke(string videoBufferJson)
			{
				return valmebex.mitavik.VideoBuffer.fromJson(videoBufferJson);
			}

			[global::IKVM.Attributes.LineNumberTable(639)]
			public string getId()
			{
				return "fm.mitavik.VideoBuffer.fromJson";
			}

			[global::IKVM.Attributes.LineNumberTable(637), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			object global::valmebex.mitavik.IFunction1.invoke(object obj)
			{
				return this.invoke((string) obj);
			}
		}

		/// <summary>
		/// Writes width, height, strides, orientation, isMuted, dataBuffers and format into the
		/// JSON object. The values come from the frame captured when the writer was built, not from
		/// the obj argument; toJson passes the same frame to both.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IAction2<Lfm/mitavik/VideoBuffer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;>;")]
		[global::IKVM.Attributes.EnclosingMethod(null, "toJson", "(Lfm.mitavik.VideoBuffer;)Ljava.lang.String;")]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal sealed class VideoBufferPropertyWriter : object, global::valmebex.mitavik.IAction2
		{
			private readonly valmebex.mitavik.VideoBuffer videoBuffer;

			[global::IKVM.Attributes.LineNumberTable(1511), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal VideoBufferPropertyWriter(valmebex.mitavik.VideoBuffer vb)
			{
				this.videoBuffer = vb;
			}

			[global::IKVM.Attributes.Signature("(Lfm/mitavik/VideoBuffer;Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
			[global::IKVM.Attributes.LineNumberTable(new byte[] { 158, 20, 98, 127, 8, 127, 8, 127, 3, 127, 8, 127, 8, 127, 3, 127, 8 }), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void invoke(global::valmebex.mitavik.VideoBuffer obj, global::java.util.HashMap jsonObject)
			{
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "width", global::valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(this.videoBuffer.getWidth())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "height", global::valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(this.videoBuffer.getHeight())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "strides", global::valmebex.mitavik.JsonSerializer.serializeIntegerArray(this.videoBuffer.getStrides()));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "orientation", global::valmebex.mitavik.JsonSerializer.serializeInteger(new valmebex.mitavik.NullableInteger(this.videoBuffer.getOrientation())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "isMuted", global::valmebex.mitavik.JsonSerializer.serializeBoolean(new valmebex.mitavik.NullableBoolean(this.videoBuffer.getIsMuted())));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "dataBuffers", global::valmebex.mitavik.DataBuffer.toJsonArray(this.videoBuffer.getDataBuffers()));
				valmebex.mitavik.HashMapExtensions.set(valmebex.mitavik.HashMapExtensions.getItem(jsonObject), "format", global::valmebex.mitavik.VideoFormat.toJson((global::valmebex.mitavik.VideoFormat) this.videoBuffer.getFormat()));
			}

			[global::IKVM.Attributes.LineNumberTable(1511), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			void global::valmebex.mitavik.IAction2.invoke(object obj1, object obj2)
			{
				this.invoke((valmebex.mitavik.VideoBuffer) obj1, (global::java.util.HashMap) obj2);
			}
		}

		/// <summary>
		/// Lets the array serializer turn each frame into its JSON string through toJson.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/lang/Object;Lfm/mitavik/IFunctionDelegate1<Lfm/mitavik/VideoBuffer;Ljava/lang/String;>;")]
		[global::IKVM.Attributes.Implements(new string[] { "fm.mitavik.IFunctionDelegate1" })]
		[global::IKVM.Attributes.EnclosingMethod(null, "toJsonArray", "([Lfm.mitavik.VideoBuffer;)Ljava.lang.String;")]
		[global::System.Runtime.CompilerServices.SpecialName]
		internal sealed class VideoBufferSerializer : object, global::valmebex.mitavik.IFunctionDelegate1, global::valmebex.mitavik.IFunction1
		{
			[global::IKVM.Attributes.LineNumberTable(1532), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal VideoBufferSerializer()
			{
			}

			[global::IKVM.Attributes.LineNumberTable(1537), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public string invoke(global::valmebex.mitavik.VideoBuffer videoBuffer)
			{
				return valmebex.mitavik.VideoBuffer.toJson(videoBuffer);
			}

			[global::IKVM.Attributes.LineNumberTable(1534)]
			public string getId()
			{
				return "fm.mitavik.VideoBuffer.toJson";
			}

			[global::IKVM.Attributes.LineNumberTable(1532), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			object global::valmebex.mitavik.IFunction1.invoke(object obj)
			{
				return this.invoke((global::valmebex.mitavik.VideoBuffer) obj);
			}
		}
	}
}
