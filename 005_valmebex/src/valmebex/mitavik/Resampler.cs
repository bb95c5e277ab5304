/*
 * Converts 16-bit little-endian PCM audio between sample rates by a fixed ratio. It uses a
 * windowed-sinc low-pass filter that the constructor builds once and stores as a table sampled
 * 4096 times per input sample spacing. The public resample calls convert byte buffers to sample
 * counts and hand them to the private batch method. That method stages input in _input with
 * history and lookahead margins, runs upsample or downsample for each output sample, and keeps
 * output that did not fit in _output for the next call. Because state carries across calls, all
 * batches of one stream must go through the same instance in order, with lastBatch set on the
 * final one.
 */
using IKVM.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
namespace valmebex.mitavik
{
	public class Resampler : java.lang.Object
	{
		/// <summary>
		/// Shared by all instances and read only in the constructor, so setting it affects only
		/// Resamplers created afterwards. Zero or a negative value means the platform default is
		/// used.
		/// </summary>
		static int _defaultLowPassOrder;
		/// <summary>
		/// Output rate divided by input rate: above 1 the instance upsamples, below 1 it
		/// downsamples.
		/// </summary>
		double _factor;
		double _factorMax;
		double _factorMin;
		/// <summary>
		/// One wing of the symmetric filter, with wingLength entries and 4096 entries per input
		/// sample spacing. The matching deltas array holds each entry's step to the next entry,
		/// used for linear interpolation.
		/// </summary>
		float[] _impulseResponse;
		float[] _impulseResponseDeltas;
		/// <summary>
		/// Staging buffer of 16-bit samples: _inputOffset history samples, then new input, plus
		/// room for _inputOffset zero samples on the last batch. _inputRead counts the samples
		/// currently held.
		/// </summary>
		byte[] _input;
		int _inputOffset;
		int _inputPosition;
		int _inputRead;
		int _inputSize;
		int _lowpassOrder;
		float _lowpassScale;
		/// <summary>
		/// Output produced but not yet copied to the caller. _outputPosition counts these samples,
		/// which are always kept at the front.
		/// </summary>
		byte[] _output;
		int _outputPosition;
		/// <summary>
		/// Read position in _input, in fractional samples. After each batch it is brought back into
		/// the range [_inputOffset, _inputOffset + 1).
		/// </summary>
		double _time;
		/// <summary>
		/// Determines the taps per wing as wingLength / 4096. For example, order 11 gives 20480
		/// entries and five taps.
		/// </summary>
		int _wingLength;
		/// <summary>
		/// Sums one filter wing against input samples when downsampling. The table position starts
		/// at phase * samplingPeriod and advances by samplingPeriod per sample, while sampleIndex
		/// moves by increment bytes (-2 walks backwards, +2 forwards). At factor 0.5 samplingPeriod
		/// is 2048, so each input sample moves half as far along the table as when upsampling and
		/// twice as many samples fall inside the wing.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 129, 67, 103, 106, 99, 102, 101, 107, 168, 100, 100, 103, 100, 100, 113, 104, 105, 108, 112, 117, 103, 104, 232, 56, 238, 74, 131, 110, 104, 117, 103, 104, 232, 59, 235, 71 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float downsample(float[] impulseResponse, float[] impulseResponseDeltas, int wingLength, bool interpolate, byte[] sampleArray, int sampleIndex, double phase, int increment, double samplingPeriod)
		{
		    float result = 0.0f;
		    double position = phase * samplingPeriod;
		    int end = wingLength;
		    // The forward wing stops one entry short of wingLength. At exactly zero phase it also
		    // starts one period further in, so table entry 0 is not applied on this side.
		    if (increment == 2)
		    {
		        end--;
		        if (phase == 0.0)
		        {
		            position += samplingPeriod;
		        }
		    }
		    float[] coefficients = impulseResponse;
		    int coefficientIndex = 0;
		    if (interpolate)
		    {
		        float[] deltas = impulseResponseDeltas;
		        int deltaIndex = 0;
		        for (coefficientIndex = ByteCodeHelper.d2i(position); coefficientIndex < end; coefficientIndex = ByteCodeHelper.d2i(position))
		        {
		            float value = coefficients[coefficientIndex];
		            deltaIndex = ByteCodeHelper.d2i(position);
		            // Interpolates linearly between adjacent table entries using the fractional
		            // part of position.
		            float fraction = (float)(position - MathAssistant.floor(position));
		            value += deltas[deltaIndex] * fraction;
		            value *= Resampler.floatFromShort(Resampler.readPcmShort(sampleArray, sampleIndex));
		            result += value;
		            position += samplingPeriod;
		            sampleIndex += increment;
		        }
		    }
		    else
		    {
		        for (coefficientIndex = ByteCodeHelper.d2i(position); coefficientIndex < end; coefficientIndex = ByteCodeHelper.d2i(position))
		        {
		            float value = coefficients[coefficientIndex];
		            value *= Resampler.floatFromShort(Resampler.readPcmShort(sampleArray, sampleIndex));
		            result += value;
		            position += samplingPeriod;
		            sampleIndex += increment;
		        }
		    }
		    return result;
		}
		/// <summary>
		/// Scales a value in [-1, 1] back to 16-bit range and clamps it. For example, 1.0 becomes
		/// 32768 and is clamped to 32767, while -1.0 stays -32768.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 51, 98, 108, 106, 136, 106, 136 })]
		private static short shortFromFloat(float value)
		{
		    value *= 32768f;
		    if (value > 32767f)
		    {
		        value = 32767f;
		    }
		    if (value < -32768f)
		    {
		        value = -32768f;
		    }
		    return (short)ByteCodeHelper.f2i(value);
		}
		/// <summary>
		/// Stores the sample low byte first (little-endian).
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 32, 129, 67, 108, 112 })]
		private void writePcmShort(short input, byte[] output, int index)
		{
		    int sample = input;
		    output[index] = (byte)(sample & 255);
		    output[index + 1] = (byte)(sample >> 8 & 255);
		}
		/// <summary>
		/// Reads a little-endian sample; casting to short restores the sign. For example, bytes
		/// 0x00, 0x80 give -32768.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(149)]
		private static short readPcmShort(byte[] input, int index)
		{
		    return (short)(input[index] | input[index + 1] << 8);
		}
		/// <summary>
		/// Divides by 32768, so -32768 maps to exactly -1.0 and 32767 to just under 1.0.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 120, 161, 67, 107, 105, 135, 105, 135 })]
		private static float floatFromShort(short value)
		{
		    int sample = value;
		    float result = sample / 32768f;
		    if (result > 1f)
		    {
		        result = 1f;
		    }
		    if (result < -1f)
		    {
		        result = -1f;
		    }
		    return result;
		}
		[IKVM.Attributes.LineNumberTable(116)]
		public virtual double getFactor()
		{
		    return _factor;
		}
		/// <summary>
		/// Sums the power series ((x/2)^k / k!)^2 from k = 0, which is the modified Bessel function
		/// I0. It stops once a term falls below 1e-21 of the running sum. zero(0) returns 1,
		/// because the first added term is already 0.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 31, 162, 103, 103, 99, 111, 104, 
		    101, 105, 103, 102, 111, 104, 101, 105, 
		    103, 136
		})]
		private static double zero(double x)
		{
		    double sum = 1.0;
		    double term = 1.0;
		    int k = 1;
		    double half = x / 2.0;
		    double ratio = half / k;
		    k++;
		    ratio *= ratio;
		    term *= ratio;
		    sum += term;
		    while (term >= 1E-21 * sum)
		    {
		        ratio = half / k;
		        k++;
		        ratio *= ratio;
		        term *= ratio;
		        sum += term;
		    }
		    return sum;
		}
		/// <summary>
		/// Returns the output length in bytes: input bytes times the factor, truncated. For
		/// example, 320 bytes at factor 2 give 640. The public resample requires the output buffer
		/// to be exactly this long.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(127)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getOutputLength(DataBuffer input)
		{
		    return ByteCodeHelper.d2i(input.getLength() * getFactor());
		}
		/// <summary>
		/// Works in samples, not bytes. It first hands over output left from the previous call.
		/// Only when none remains does it pull in input, filter it and copy out results. It repeats
		/// until either the caller's output is full with leftovers pending, or the staged input is
		/// too short to filter. Returns true when every given input sample has been taken into
		/// _input.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 97, 129, 68, 105, 115, 150, 99, 
		    100, 105, 105, 105, 105, 100, 100, 100, 
		    119, 115, 118, 102, 104, 113, 100, 102, 
		    127, 1, 233, 60, 233, 71, 144, 108, 
		    105, 233, 69, 112, 105, 135, 124, 102, 
		    104, 112, 108, 112, 110, 100, 102, 119, 
		    233, 60, 233, 72, 146, 102, 134, 105, 
		    159, 7, 159, 5, 114, 112, 117, 101, 
		    114, 144, 119, 106, 100, 102, 127, 12, 
		    233, 60, 233, 71, 105, 109, 105, 119, 
		    115, 118, 102, 104, 113, 105, 63, 1, 
		    41, 233, 69, 144, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool resample(byte[] input, int inputSampleIndex, int inputSampleCount, byte[] output, int outputSampleIndex, int outputSampleCount, bool lastBatch)
		{
		    double factor = getFactor();
		    // Checks the factor against the range fixed at construction.
		    if (factor < _factorMin || factor > _factorMax)
		    {
		        java.lang.Exception ex = new java.lang.Exception("Factor must be between minimum and maximum factors.");
		        throw new java.lang.RuntimeException(ex);
		    }
		    int inputIndex = inputSampleIndex;
		    int outputIndex = outputSampleIndex;
		    float[] impulseResponse = _impulseResponse;
		    float[] impulseResponseDeltas = _impulseResponseDeltas;
		    float lowpassScale = _lowpassScale;
		    int wingLength = _wingLength;
		    bool interpolate = false;
		    int inputSamplesRead = 0;
		    int outputSamplesWritten = 0;
		    // Pending output goes out first; whatever doesn't fit is shifted to the front of
		    // _output for the next call.
		    if (_outputPosition != 0 && outputSampleCount - outputSamplesWritten > 0)
		    {
		        int pending = MathAssistant.min(outputSampleCount - outputSamplesWritten, _outputPosition);
		        BitAssistant.copy(_output, 0, output, outputIndex * 2, pending * 2);
		        outputIndex += pending;
		        outputSamplesWritten += pending;
		        for (int i = 0; i < _outputPosition - pending; i++)
		        {
		            for (int j = 0; j < 2; j++)
		            {
		                _output[i * 2 + j] = _output[(i + pending) * 2 + j];
		            }
		        }
		        _outputPosition -= pending;
		    }
		    if (_outputPosition == 0)
		    {
		        // When downsampling, the stretched filter sums about 1/factor times as many taps,
		        // so the gain is scaled by the factor to compensate.
		        if (factor < 1.0)
		        {
		            lowpassScale = (float)(lowpassScale * factor);
		        }
		        int count;
		        do
		        {
		            // Copies as much input as fits in the staging buffer, capped by what remains
		            // of the caller's input.
		            count = _inputSize - _inputRead;
		            if (count >= inputSampleCount - inputSamplesRead)
		            {
		                count = inputSampleCount - inputSamplesRead;
		            }
		            BitAssistant.copy(input, inputIndex * 2, _input, _inputRead * 2, count * 2);
		            inputIndex += count;
		            inputSamplesRead += count;
		            _inputRead += count;
		            int available;
		            // On the final batch, once all input is taken, _inputOffset zero samples are
		            // appended so the forward wing reads silence past the end. Everything up to
		            // the history margin is then filtered. Otherwise _inputOffset samples are held
		            // back as lookahead: with offset 16 and 336 samples held, 304 are filtered.
		            if (lastBatch && inputSamplesRead == inputSampleCount)
		            {
		                available = _inputRead - _inputOffset;
		                for (int i = 0; i < _inputOffset; i++)
		                {
		                    for (int j = 0; j < 2; j++)
		                    {
		                        _input[(_inputRead + i) * 2 + j] = 0;
		                    }
		                }
		            }
		            else
		            {
		                available = _inputRead - 2 * _inputOffset;
		            }
		            // There is not enough staged input to produce output, so the loop ends and a
		            // later call must supply more.
		            if (available <= 0)
		            {
		                break;
		            }
		            int produced;
		            // Both filters return bytes written, which are halved to get samples.
		            if (factor >= 1.0)
		            {
		                produced = upsample(_input, _output, factor, available, wingLength, lowpassScale, impulseResponse, impulseResponseDeltas, interpolate) / 2;
		            }
		            else
		            {
		                produced = downsample(_input, _output, factor, available, wingLength, lowpassScale, impulseResponse, impulseResponseDeltas, interpolate) / 2;
		            }
		            // Rebases time and position by the samples consumed. The adjustment moves any
		            // whole-sample overshoot of _time into _inputPosition. For example, with
		            // offset 16, a _time of 17.3 gives adjustment 1, leaving _time at 16.3 with
		            // one extra sample consumed.
		            _time -= available;
		            _inputPosition += available;
		            int adjustment = ByteCodeHelper.d2i(_time) - _inputOffset;
		            if (adjustment != 0)
		            {
		                _time -= adjustment;
		                _inputPosition += adjustment;
		            }
		            // Moves the unconsumed samples to the front of _input, including the
		            // _inputOffset history samples before the new position.
		            int remaining = _inputRead - (_inputPosition - _inputOffset);
		            for (int i = 0; i < remaining; i++)
		            {
		                for (int j = 0; j < 2; j++)
		                {
		                    _input[i * 2 + j] = _input[(i + (_inputPosition - _inputOffset)) * 2 + j];
		                }
		            }
		            _inputRead = remaining;
		            _inputPosition = _inputOffset;
		            _outputPosition = produced;
		            // Same hand-over as at the start. The do-while repeats only when all produced
		            // output was delivered.
		            if (_outputPosition != 0 && outputSampleCount - outputSamplesWritten > 0)
		            {
		                count = MathAssistant.min(outputSampleCount - outputSamplesWritten, _outputPosition);
		                BitAssistant.copy(_output, 0, output, outputIndex * 2, count * 2);
		                outputIndex += count;
		                outputSamplesWritten += count;
		                for (int i = 0; i < _outputPosition - count; i++)
		                {
		                    for (int j = 0; j < 2; j++)
		                    {
		                        _output[i * 2 + j] = _output[(i + count) * 2 + j];
		                    }
		                }
		                _outputPosition -= count;
		            }
		        }
		        while (_outputPosition == 0);
		    }
		    // A true result does not mean all output was delivered; some may still be held in
		    // _output.
		    return inputSamplesRead == inputSampleCount;
		}
		/// <summary>
		/// Produces output while time is below its start plus the available count, stepping by
		/// 1/factor. At factor 2 the times run 16.0, 16.5, 17.0 and so on. Each output sums the
		/// backward wing from sample floor(time) at the fractional phase and the forward wing from
		/// the next sample at 1 - phase. The sum is scaled and written as 16-bit into _output from
		/// index 0. Returns bytes written and stores the final time in _time.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 38, 129, 68, 99, 99, 99, 100, 
		    105, 108, 106, 106, 110, 108, 107, 117, 
		    101, 120, 106, 113, 103, 105, 102, 106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int upsample(byte[] input, byte[] output, double factor, int inputPosition, int wingLength, float lowPassScale, float[] impulseResponse, float[] impulseResponseDeltas, bool interpolate)
		{
		    byte[] samples = input;
		    int sampleIndex = 0;
		    byte[] outputSamples = output;
		    int outputIndex = 0;
		    double time = _time;
		    double step = 1.0 / factor;
		    double end = time + inputPosition;
		    while (time < end)
		    {
		        double phase = time - MathAssistant.floor(time);
		        double inversePhase = 1.0 - phase;
		        sampleIndex = ByteCodeHelper.d2i(time) * 2;
		        float sample = Resampler.upsample(impulseResponse, impulseResponseDeltas, wingLength, interpolate, samples, sampleIndex, phase, -2);
		        sampleIndex += 2;
		        sample += Resampler.upsample(impulseResponse, impulseResponseDeltas, wingLength, interpolate, samples, sampleIndex, inversePhase, 2);
		        sample *= lowPassScale;
		        writePcmShort(Resampler.shortFromFloat(sample), outputSamples, outputIndex);
		        outputIndex += 2;
		        time += step;
		    }
		    _time = time;
		    return outputIndex;
		}
		/// <summary>
		/// Same walk as upsample, but passes samplingPeriod = min(4096, factor * 4096) to stretch
		/// the filter, for example 3072 at factor 0.75.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 135, 65, 68, 99, 99, 99, 100, 
		    105, 108, 126, 106, 106, 110, 108, 107, 
		    119, 101, 122, 106, 113, 103, 105, 102, 
		    106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int downsample(byte[] input, byte[] output, double factor, int inputPosition, int wingLength, float lowpassScale, float[] impulseResponse, float[] impulseResponseDeltas, bool interpolate)
		{
		    byte[] samples = input;
		    int sampleIndex = 0;
		    byte[] outputSamples = output;
		    int outputIndex = 0;
		    double time = _time;
		    double step = 1.0 / factor;
		    double samplingPeriod = MathAssistant.min(4096.0, factor * 4096.0);
		    double end = time + inputPosition;
		    while (time < end)
		    {
		        double phase = time - MathAssistant.floor(time);
		        double inversePhase = 1.0 - phase;
		        sampleIndex = ByteCodeHelper.d2i(time) * 2;
		        float sample = Resampler.downsample(impulseResponse, impulseResponseDeltas, wingLength, interpolate, samples, sampleIndex, phase, -2, samplingPeriod);
		        sampleIndex += 2;
		        sample += Resampler.downsample(impulseResponse, impulseResponseDeltas, wingLength, interpolate, samples, sampleIndex, inversePhase, 2, samplingPeriod);
		        sample *= lowpassScale;
		        writePcmShort(Resampler.shortFromFloat(sample), outputSamples, outputIndex);
		        outputIndex += 2;
		        time += step;
		    }
		    _time = time;
		    return outputIndex;
		}
		/// <summary>
		/// Requires the output length to match getOutputLength exactly, then halves byte indexes
		/// and lengths into 16-bit sample counts. Pass lastBatch true for the final buffer of a
		/// stream so its tail is flushed with zero padding.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 65, 67, 112, 150, 106, 106, 106, 107 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool resample(DataBuffer input, DataBuffer output, bool lastBatch)
		{
		    if (output.getLength() != getOutputLength(input))
		    {
		        java.lang.Exception ex = new java.lang.Exception("Invalid output length.");
		        throw new java.lang.RuntimeException(ex);
		    }
		    int inputIndex = input.getIndex() / 2;
		    int inputLength = input.getLength() / 2;
		    int outputIndex = output.getIndex() / 2;
		    int outputLength = output.getLength() / 2;
		    return resample(input.getData(), inputIndex, inputLength, output.getData(), outputIndex, outputLength, lastBatch);
		}
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 52, 98, 106 })]
		private void setFactor(double value)
		{
		    _factor = value;
		}
		[IKVM.Attributes.LineNumberTable(107)]
		public static int getDefaultLowPassOrder()
		{
		    return _defaultLowPassOrder;
		}
		/// <summary>
		/// Fills one filter wing with a windowed sinc. Entry i is sin(2π·i·f/order) / (π·i/order),
		/// and entry 0 is set to the limit 2f. Entries from 1 onwards are then multiplied by a
		/// Kaiser window I0(beta·sqrt(1 - t²)) / I0(beta), where t runs from 1/(count-1) up to 1.
		/// The constructor passes 4096 as order, the table entries per input sample.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 109, 98, 113, 103, 111, 26, 199, 
		    112, 109, 103, 104, 111, 117, 250, 60, 
		    234, 70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void lowpassFilter(double[] coefficients, int coefficientCount, double frequency, double beta, int order)
		{
		    coefficients[0] = 2.0 * frequency;
		    for (int i = 1; i < coefficientCount; i++)
		    {
		        double angle = MathAssistant.getPi() * i / order;
		        coefficients[i] = MathAssistant.sin(2.0 * angle * frequency) / angle;
		    }
		    double scale = 1.0 / zero(beta);
		    double step = 1.0 / (coefficientCount - 1);
		    for (int i = 1; i < coefficientCount; i++)
		    {
		        double position = i * step;
		        double weight = 1.0 - position * position;
		        // Clamps a small negative weight, which rounding can produce when t lands just
		        // above 1, to zero before the square root.
		        if (weight < 0.0)
		        {
		            weight = 0.0;
		        }
		        coefficients[i] *= zero(beta * MathAssistant.sqrt(weight)) * scale;
		    }
		}
		/// <summary>
		/// Builds all state from one factor. The minimum and maximum are both set to that factor,
		/// so the range check in resample accepts only it. With order 11 the wing is 4096 * 10 / 2
		/// = 20480 entries; with order 5 it is 8192.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 68, 98, 137, 105, 99, 100, 100, 
		    113, 150, 101, 150, 105, 105, 127, 15, 
		    108, 119, 108, 108, 110, 127, 2, 114, 
		    114, 110, 48, 169, 112, 63, 1, 169, 
		    127, 1, 127, 24, 127, 24, 112, 124, 
		    123, 109, 109, 123, 112, 104, 111
		})]
		public Resampler(double factor)
		{
		    // Setup factor.

		    setFactor(factor);

		    // Validate factors.

		    double factorMin = factor;
		    double factorMax = factor;
		    if (factorMin <= 0 || factorMax <= 0)
		        throw new java.lang.RuntimeException(new java.lang.Exception("Mininum and maximum factor must be positive."));
		    if (factorMax < factorMin)
		        throw new java.lang.RuntimeException(new java.lang.Exception("Mininum factor must be less than maximum factor."));
		    _factorMin = factorMin;
		    _factorMax = factorMax;

		    // Initialize.

		    _lowpassOrder = (getDefaultLowPassOrder() > 0) ? getDefaultLowPassOrder() : (Platform.getInstance().getIsMobile() ? 5 : 11);
		    _lowpassScale = 1f;
		    _wingLength = 4096 * (_lowpassOrder - 1) / 2;

		    // The cutoff passed to the filter is half of 0.9, i.e. 0.45 of the input sample rate,
		    // and beta 6 sets the window shape.
		    double cutoffFrequency = 0.9;
		    double beta = 6;
		    double[] lowpassCoefficients = new double[_wingLength];
		    lowpassFilter(lowpassCoefficients, _wingLength, 0.5 * cutoffFrequency, beta, 4096);

		    // From double precision coefficients to single precision coefficients.

		    _impulseResponse = new float[_wingLength];
		    _impulseResponseDeltas = new float[_wingLength];

		    for (int i = 0; i < _wingLength; i++)
		        _impulseResponse[i] = (float)lowpassCoefficients[i];

		    for (int i = 0; i < _wingLength - 1; i++)
		        _impulseResponseDeltas[i] = _impulseResponse[i + 1] - _impulseResponse[i];

		    // The last delta leads to an implied zero beyond the end of the wing.
		    _impulseResponseDeltas[_wingLength - 1] = -_impulseResponse[_wingLength - 1];

		    // Calculate ideal value for _inputOffset and _inputSize.

		    int downsampleOffset = ByteCodeHelper.d2i((_lowpassOrder + 1) / 2.0 * MathAssistant.max(1.0, 1.0 / factorMin) + 10.0);
		    int upsampleOffset = ByteCodeHelper.d2i((_lowpassOrder + 1) / 2.0 * MathAssistant.max(1.0, 1.0 / factorMax) + 10.0);
		    _inputOffset = MathAssistant.max(downsampleOffset, upsampleOffset);
		    // At least 4096 samples, so an offset of 16 gives 4096.
		    _inputSize = MathAssistant.max(2 * _inputOffset + 10, 4096);

		    // Allocate sample arrays.

		    _input = new byte[(_inputSize + _inputOffset) * 2];
		    _inputPosition = _inputOffset;
		    _inputRead = _inputOffset;
		    // Sized for one full batch of output, for example 4096 * 2 + 2 = 8194 samples at
		    // factor 2.
		    int outputSize = ByteCodeHelper.d2i(_inputSize * factorMax + 2.0);
		    _output = new byte[outputSize * 2];
		    _outputPosition = 0;

		    // Other.

		    _time = _inputOffset;
		}
		/// <summary>
		/// Only instances constructed after this call use the new value.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 53, 98, 103 })]
		public static void setDefaultLowPassOrder(int value)
		{
		    _defaultLowPassOrder = value;
		}
		/// <summary>
		/// Sums one filter wing when upsampling. The table index starts at phase * 4096 and
		/// advances a full 4096 entries per input sample, so each wing uses wingLength / 4096 taps.
		/// With interpolation on, each entry gains its delta times the fractional part of the
		/// scaled phase.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[]
		{
		    159, 48, 97, 67, 103, 113, 103, 99, 
		    107, 100, 100, 107, 100, 143, 102, 103, 
		    107, 107, 171, 100, 103, 103, 117, 103, 
		    107, 138, 131, 103, 103, 112, 107, 117, 
		    103, 107, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static float upsample(float[] impulseResponse, float[] impulseResponseDeltas, int wingLength, bool interpolate, byte[] sampleArray, int sampleIndex, double phase, int increment)
		{
		    double fraction = 0.0;
		    phase *= 4096.0;
		    float result = 0.0f;
		    float[] coefficients = impulseResponse;
		    int coefficientIndex = ByteCodeHelper.d2i(phase);
		    int end = wingLength;
		    float[] deltas = impulseResponseDeltas;
		    int deltaIndex = ByteCodeHelper.d2i(phase);
		    if (interpolate)
		    {
		        fraction = phase - MathAssistant.floor(phase);
		    }
		    // As in the downsampling helper, the forward wing stops one entry early and skips
		    // entry 0 at zero phase.
		    if (increment == 2)
		    {
		        end--;
		        if (phase == 0.0)
		        {
		            coefficientIndex += 4096;
		            deltaIndex += 4096;
		        }
		    }
		    if (!interpolate)
		    {
		        while (coefficientIndex < end)
		        {
		            float value = coefficients[coefficientIndex];
		            value *= Resampler.floatFromShort(Resampler.readPcmShort(sampleArray, sampleIndex));
		            result += value;
		            coefficientIndex += 4096;
		            sampleIndex += increment;
		        }
		    }
		    else
		    {
		        while (coefficientIndex < end)
		        {
		            float value = coefficients[coefficientIndex];
		            value += (float)(deltas[deltaIndex] * fraction);
		            deltaIndex += 4096;
		            value *= Resampler.floatFromShort(Resampler.readPcmShort(sampleArray, sampleIndex));
		            result += value;
		            coefficientIndex += 4096;
		            sampleIndex += increment;
		        }
		    }
		    return result;
		}
		/// <summary>
		/// Treats the input as the final batch, so the tail is padded with zeros and flushed.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(287)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool resample(DataBuffer input, DataBuffer output)
		{
		    return resample(input, output, true);
		}
		/// <summary>
		/// The factor is the target rate over the source rate; for example, 8000 to 16000 gives
		/// 2.0.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(new byte[] { 159, 55, 66, 110 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Resampler(int sourceClockRate, int targetClockRate) : this((double)targetClockRate / (double)sourceClockRate)
		{
		}
	}
}
