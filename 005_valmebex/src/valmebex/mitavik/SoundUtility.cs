/*
 * Converts 16-bit PCM audio between forms: single samples to and from floats and little-endian
 * byte pairs, byte lengths to and from durations, and interleaved buffers between channel counts.
 * Every length and duration overload funnels into one of three private formulas that take a
 * bytes-per-sample count: 2 for 16-bit data and 4 for the Float variants. The AudioConfig
 * overloads only read the clock rate and channel count from the config. convertChannelCount checks
 * both buffers and the channel ratio, and on failure logs through the shared static logger and
 * returns null. monoToStereo and stereoToMono are fixed-count wrappers around it.
 */
namespace valmebex.mitavik
{
    public class SoundUtility : java.lang.Object
    {
        private static ILog __log;

        public static float floatFromShort(short value)
        {
            // Dividing by 32768 maps -32768 to exactly -1.0 and 32767 to about 0.99997, and the
            // clamp keeps the result within [-1, 1].
            float dest = value / 32768.0f;
            return dest > 1.0f ? 1.0f : dest < -1.0f ? -1.0f : dest;
        }

        public static int calculateDataLength(int duration, int clockRate, int channelCount)
        {
            // Uses 2 bytes per sample; for example, duration 20 at clock rate 48000 in stereo
            // gives 20*48000*2*2/1000 = 3840 bytes.
            return calculateDataLength(duration, clockRate, channelCount, 2);
        }

        public static int calculateDataLength(int duration, AudioConfig config)
        {
            return calculateDataLength(duration, config.getClockRate(), config.getChannelCount());
        }

        public static int calculateDuration(int dataLength, AudioConfig config)
        {
            return calculateDuration(dataLength, config.getClockRate(), config.getChannelCount());
        }

        public static int calculateDuration(int dataLength, int clockRate, int channelCount)
        {
            return calculateDuration(dataLength, clockRate, channelCount, 2);
        }

        public static int calculateDurationFloat(int dataLength, AudioConfig config)
        {
            return calculateDurationFloat(dataLength, config.getClockRate(), config.getChannelCount());
        }

        public static int calculateDurationFloat(int dataLength, int clockRate, int channelCount)
        {
            return calculateDuration(dataLength, clockRate, channelCount, 4);
        }

        public static int calculateOutputLengthForChannelCount(int inputLength, int inputChannelCount, int outputChannelCount)
        {
            // Multiplies before dividing, so an uneven ratio truncates only once; for example,
            // 3840 bytes of stereo converted to mono gives 3840*1/2 = 1920.
            return (inputLength * outputChannelCount) / inputChannelCount;
        }

        public static DataBuffer convertChannelCount(DataBuffer input, int inputChannelCount, DataBuffer output, int outputChannelCount)
        {
            // When the counts are equal, the input buffer itself is returned and output is left
            // untouched, so callers must use the return value rather than assume output was
            // filled.
            if (inputChannelCount == outputChannelCount)
            {
                return input;
            }

            int shortBufferSize = 2;
            // A frame holds one 2-byte sample per channel (4 bytes for stereo), and both buffers
            // must consist of whole frames.
            int inputBufferFrameLength = inputChannelCount * shortBufferSize;
            int outputBufferFrameLength = outputChannelCount * shortBufferSize;

            if ((input.getLength() % inputBufferFrameLength) != 0)
            {
                __log.error(StringExtensions.format("Cannot convert channel count from {0} to {1} as the input buffer length {2} is not evenly divisible by the input frame length {3}.", new object[] { IntegerExtensions.toString(java.lang.Integer.valueOf(inputChannelCount)), IntegerExtensions.toString(java.lang.Integer.valueOf(outputChannelCount)), IntegerExtensions.toString(java.lang.Integer.valueOf(input.getLength())), IntegerExtensions.toString(java.lang.Integer.valueOf(inputBufferFrameLength)) }));
                return null;
            }

            if ((output.getLength() % outputBufferFrameLength) != 0)
            {
                __log.error(StringExtensions.format("Cannot convert channel count from {0} to {1} as the output buffer length {2} is not evenly divisible by the output frame length {3}.", new object[] { IntegerExtensions.toString(java.lang.Integer.valueOf(inputChannelCount)), IntegerExtensions.toString(java.lang.Integer.valueOf(outputChannelCount)), IntegerExtensions.toString(java.lang.Integer.valueOf(output.getLength())), IntegerExtensions.toString(java.lang.Integer.valueOf(outputBufferFrameLength)) }));
                return null;
            }

            // One count must be an exact multiple of the other, so 2 to 1 or 1 to 4 pass, while 2
            // to 3 or 3 to 2 are rejected.
            if ((inputChannelCount > outputChannelCount && (inputChannelCount % outputChannelCount) != 0) ||
                (outputChannelCount > inputChannelCount && (outputChannelCount % inputChannelCount) != 0))
            {
                __log.error(StringExtensions.format("Cannot convert channel count from {0} to {1} as they are not evenly divisible.", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(inputChannelCount)), (object)IntegerExtensions.toString(java.lang.Integer.valueOf(outputChannelCount))));
                return null;
            }

            int[] inputChannels = new int[inputChannelCount];
            int[] outputChannels = new int[outputChannelCount];

            // This is the number of whole input frames, and the loop writes that many output
            // frames from offset 0. Output therefore needs at least inputLength *
            // outputChannelCount * 2 bytes, which the caller sizes, for example with
            // calculateOutputLengthForChannelCount.
            int inputLength = input.getLength() / inputBufferFrameLength;
            int inputCursor = 0;
            int outputCursor = 0;

            for (int inputIndex = 0; inputIndex < inputLength; inputIndex++)
            {
                // Reads the interleaved samples of one frame into inputChannels, and inputCursor
                // keeps advancing across frames.
                for (int inputChannel = 0; inputChannel < inputChannelCount; inputChannel++)
                {
                    inputChannels[inputChannel] = input.read16Signed(inputCursor);
                    inputCursor += shortBufferSize;
                }

                if (inputChannelCount > outputChannelCount)
                {
                    // Adjacent input channels are averaged in groups; for example, 4 to 2 averages
                    // channels 0 and 1 into output 0, and channels 2 and 3 into output 1.
                    int reductionFactor = inputChannelCount / outputChannelCount;
                    int inputChannelsCursor = 0;
                    for (int outputChannel = 0; outputChannel < outputChannels.Length; outputChannel++)
                    {
                        int sum = 0;
                        for (int reductionIndex = 0; reductionIndex < reductionFactor; reductionIndex++)
                        {
                            sum += inputChannels[inputChannelsCursor++];
                        }
                        // The sum is kept in an int so adding shorts cannot overflow, and integer
                        // division truncates toward zero: samples 1000 and -3 give 997/2 = 498.
                        // The average always fits a short again.
                        outputChannels[outputChannel] = sum / reductionFactor;
                    }
                }
                else if (outputChannelCount > inputChannelCount)
                {
                    // Each input channel is repeated increaseFactor times in a row, so mono to
                    // stereo copies the sample into both channels and 2 to 4 yields L, L, R, R.
                    int increaseFactor = outputChannelCount / inputChannelCount;
                    int outputChannelsCursor = 0;
                    for (int inputChannel = 0; inputChannel < inputChannels.Length; inputChannel++)
                    {
                        int inputChannelValue = inputChannels[inputChannel];
                        for (int increaseIndex = 0; increaseIndex < increaseFactor; increaseIndex++)
                        {
                            outputChannels[outputChannelsCursor++] = inputChannelValue;
                        }
                    }
                }

                for (int outputChannel = 0; outputChannel < outputChannelCount; outputChannel++)
                {
                    // Writes the frame interleaved, in the same channel order the input was read.
                    output.write16(outputChannels[outputChannel], outputCursor);
                    outputCursor += shortBufferSize;
                }
            }

            return output;
        }

        private static int calculateDataLength(int duration, int clockRate, int channelCount, int bytesPerSample)
        {
            // The whole product is computed in int before dividing by 1000, so products beyond the
            // int range wrap before the division.
            return (duration * clockRate * channelCount * bytesPerSample) / 1000;
        }

        private static int calculateDataLengthPrecise(double duration, int clockRate, int channelCount, int bytesPerSample)
        {
            // The product is computed in double and the cast truncates toward zero; for example,
            // duration 20.5 at clock rate 48000, mono, 4 bytes gives 3936.
            return (int)((duration * clockRate * channelCount * bytesPerSample) / 1000);
        }

        public static int calculateDataLengthFloat(int duration, int clockRate, int channelCount)
        {
            return calculateDataLength(duration, clockRate, channelCount, 4);
        }

        public static int calculateDataLengthFloat(int duration, AudioConfig config)
        {
            return calculateDataLengthFloat(duration, config.getClockRate(), config.getChannelCount());
        }

        public static int calculateDataLengthFloatPrecise(double duration, int clockRate, int channelCount)
        {
            // Uses 4 bytes per sample, matching 32-bit float data.
            return calculateDataLengthPrecise(duration, clockRate, channelCount, 4);
        }

        public static int calculateDataLengthFloatPrecise(double duration, AudioConfig config)
        {
            return calculateDataLengthFloatPrecise(duration, config.getClockRate(), config.getChannelCount());
        }

        public static int calculateDataLengthPrecise(double duration, int clockRate, int channelCount)
        {
            return calculateDataLengthPrecise(duration, clockRate, channelCount, 2);
        }

        public static int calculateDataLengthPrecise(double duration, AudioConfig config)
        {
            return calculateDataLengthPrecise(duration, config.getClockRate(), config.getChannelCount());
        }

        private static int calculateDuration(int dataLength, int clockRate, int channelCount, int bytesPerSample)
        {
            // This is the inverse of calculateDataLength: 3840 bytes at 48000, stereo, 2 bytes
            // gives 3840000/192000 = 20. A zero clock rate or channel count throws
            // DivideByZeroException.
            return (1000 * dataLength) / (clockRate * channelCount * bytesPerSample);
        }

        /// <summary>
        /// Convert a mono audio data buffer into a stereo audio data buffer.
        /// </summary>
        /// <param name="mono">A mono audio data buffer.</param>
        /// <param name="stereo">An empty stereo audio data buffer.</param>
        /// <returns>A filled stereo audio data buffer.</returns>
        public static DataBuffer monoToStereo(DataBuffer mono, DataBuffer stereo)
        {
            return convertChannelCount(mono, 1, stereo, 2);
        }

        public static short readPcmShort(byte[] input, int index)
        {
            // The byte order is little-endian, with the low byte first. C# bytes are unsigned, so
            // only the shifted high byte sets the sign after the short cast: 0xFF, 0xFF reads as
            // -1, and 0x34, 0x12 reads as 4660.
            return (short)(input[index] | input[index + 1] << 8);
        }

        public static short shortFromFloat(float value)
        {
            // Scaling by 32768 puts 1.0 at 32768, one past the short maximum, and the clamp turns
            // that into 32767. The final cast truncates toward zero, so 0.25 gives 8192.
            value = (float)(value * 32768.0f);
            if (value > 32767.0)
            {
                value = 32767.0f;
            }
            if (value < -32768.0)
            {
                value = -32768.0f;
            }
            return (short)value;
        }

        /// <summary>
        /// Convert a stereo audio data buffer into a mono audio data buffer.
        /// </summary>
        /// <param name="stereo">A stereo audio data buffer.</param>
        /// <param name="mono">An empty mono audio data buffer.</param>
        /// <returns>A filled mono audio data buffer.</returns>
        public static DataBuffer stereoToMono(DataBuffer stereo, DataBuffer mono)
        {
            return convertChannelCount(stereo, 2, mono, 1);
        }

        public static void writePcmShort(short input, byte[] output, int index)
        {
            output[index] = (byte)(input & 0xff);
            // The shift works on the sign-extended int, and the mask keeps only bits 8 to 15, so
            // -1 writes 0xFF, 0xFF, mirroring readPcmShort.
            output[index + 1] = (byte)(input >> 8 & 0xff);
        }

        static SoundUtility()
        {
            // Runs before any static member is used, so the logger is ready when
            // convertChannelCount reports rejected input.
            __log = Log.getLogger(typeof(SoundUtility));
        }
    }
}
