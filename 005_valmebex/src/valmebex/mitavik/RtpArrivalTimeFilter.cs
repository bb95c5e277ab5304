/*
 * Smooths per-group timing samples into two running values, a bitrate-like divisor and a
 * time-to-send offset, and returns both truncated to whole numbers from each call to smooth. Each
 * call compares the change in arrival spacing with the change in departure spacing. It predicts
 * that difference from the change in packet-group size and the current state, then moves the state
 * by gains applied to the prediction error. A ring of recent inter-departure times sets a
 * forgetting factor for a running residual variance, and all state carries over between calls, so
 * samples must be passed in order.
 */
namespace valmebex.mitavik
{
    internal class RtpArrivalTimeFilter : java.lang.Object
    {
        private double __bitrate;
        private static double __chi;
        private long __e11;
        private long __e12;
        private long __e21;
        private long __e22;
        /// <summary>
        /// Ring of the last __k inter-departure times, indexed by __observation modulo __k.
        /// </summary>
        private long[] __interdepartureTimes;
        private static int __k;
        /// <summary>
        /// Count of completed smooth calls; it picks the ring slot and keeps residual clipping off
        /// until after the third sample.
        /// </summary>
        private long __observation;
        private int __packetGroupSize;
        private static double __q11;
        private static double __q12;
        private static double __q21;
        private static double __q22;
        private double __timeToSendOffset;
        private double __variance;

        public RtpArrivalTimeFilter()
        {
            this.__bitrate = 1f;
            this.__timeToSendOffset = 0f;
            this.__packetGroupSize = 0;
            this.__e11 = 0L;
            this.__e12 = 0L;
            this.__e21 = 0L;
            this.__e22 = 0L;
            this.__interdepartureTimes = null;
            this.__observation = 0L;
            this.__variance = 0f;
            this.__interdepartureTimes = new long[RtpArrivalTimeFilter.__k];
        }

        public virtual valmebex.mitavik.Pair smooth(int interDepartureTime, int interArrivalTime, int packetGroupSize)
        {
            // With __k = 5 the sixth call (observation 5) overwrites slot 0.
            int slot = (int)(this.__observation % RtpArrivalTimeFilter.__k);
            this.__interdepartureTimes[slot] = interDepartureTime;
            int interGroupDelay = interArrivalTime - interDepartureTime;
            int sizeDelta = packetGroupSize - this.__packetGroupSize;
            // Prediction error: the measured extra delay minus the part explained by the size
            // change at the current bitrate, minus the current offset.
            double residual = (double)(interGroupDelay - sizeDelta / this.__bitrate - this.__timeToSendOffset);
            long maxInterdepartureTime = 0L;
            // Before the ring fills, only the slots written so far are scanned, including the one
            // just set.
            for (int index = 0; index <= this.__observation && index < this.__interdepartureTimes.Length; index++)
            {
                maxInterdepartureTime = valmebex.mitavik.MathAssistant.max(this.__interdepartureTimes[index], maxInterdepartureTime);
            }
            // Longer departure gaps give smaller exponents and an alpha nearer 1; a maximum of 30
            // gives exponent 0.001 and alpha about 0.99995.
            double exponent = 30d / (1000d * maxInterdepartureTime);
            double alpha = (double)valmebex.mitavik.MathAssistant.pow(1f - RtpArrivalTimeFilter.__chi, exponent);
            double clippedResidual = residual;
            // Only large positive residuals are capped at three standard deviations. Only the
            // variance uses the capped value; the state updates below use the raw residual.
            if (3d * valmebex.mitavik.MathAssistant.sqrt(this.__variance) < residual && this.__observation > 2L)
            {
                clippedResidual = (double)(3d * valmebex.mitavik.MathAssistant.sqrt(this.__variance));
            }
            // The variance is floored at 1.
            this.__variance = (double)valmebex.mitavik.MathAssistant.max(alpha * this.__variance + (1f - alpha) * clippedResidual * clippedResidual, (double)1f);
            double bitrateNumerator = (double)((this.__e11 + RtpArrivalTimeFilter.__q11) * sizeDelta + this.__e12 + RtpArrivalTimeFilter.__q12);
            double offsetNumerator = (double)((this.__e21 + RtpArrivalTimeFilter.__q21) * sizeDelta + this.__e22 + RtpArrivalTimeFilter.__q22);
            double denominator = (double)((sizeDelta * (this.__e11 + RtpArrivalTimeFilter.__q11) + this.__e21 + RtpArrivalTimeFilter.__q21) * sizeDelta + sizeDelta * (this.__e12 + RtpArrivalTimeFilter.__q12) + this.__e22 + RtpArrivalTimeFilter.__q22);
            // When __e22 and sizeDelta are both 0, the bitrate gain is 0 and the offset gain is
            // q22/q22 = 1.
            double bitrateGain = (double)(bitrateNumerator / denominator);
            double offsetGain = (double)(offsetNumerator / denominator);
            double bitrateCorrection = (double)(residual * bitrateGain);
            // A zero correction is replaced by 0.001, so the reciprocal below is 1000 instead of a
            // division by zero.
            if (bitrateCorrection == 0f)
            {
                bitrateCorrection = 0.001;
            }
            double bitrate = (double)(this.__bitrate + 1f / bitrateCorrection);
            // New values are kept only when positive; otherwise the previous bitrate or offset
            // stays.
            if (bitrate > 0f)
            {
                this.__bitrate = (double)bitrate;
            }
            double timeToSendOffset = (double)(this.__timeToSendOffset + residual * offsetGain);
            if (timeToSendOffset > 0f)
            {
                this.__timeToSendOffset = (double)timeToSendOffset;
            }
            // Stored so that the next call can form its size delta.
            this.__packetGroupSize = packetGroupSize;
            this.__observation++;
            // Both values are truncated toward zero when converted to long.
            return new valmebex.mitavik.Pair(java.lang.Long.valueOf(IKVM.Runtime.ByteCodeHelper.d2l(this.__bitrate)), java.lang.Long.valueOf(IKVM.Runtime.ByteCodeHelper.d2l(this.__timeToSendOffset)));
        }

        static RtpArrivalTimeFilter()
        {
            RtpArrivalTimeFilter.__q11 = (double)valmebex.mitavik.MathAssistant.pow(10d, (double)(-13f));
            RtpArrivalTimeFilter.__q12 = 0f;
            RtpArrivalTimeFilter.__q21 = 0f;
            RtpArrivalTimeFilter.__q22 = (double)valmebex.mitavik.MathAssistant.pow(10d, (double)(-3f));
            RtpArrivalTimeFilter.__chi = (double)0.05;
            RtpArrivalTimeFilter.__k = 5;
        }
    }
}
