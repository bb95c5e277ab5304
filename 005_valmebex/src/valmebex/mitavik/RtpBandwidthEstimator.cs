/*
 * Estimates upstream and downstream bitrates from byte counters sampled over an interval. The
 * estimates are adjusted by smoothed packet-loss ratios and, for upstream, by a smoothed remote
 * REMB value. startCollectingBWStats records the start time and counter baselines, and during the
 * interval callers feed in loss ratios and REMB values. processBandwidthStats then turns counter
 * growth into bits per second, applies loss rules through updateBR, caps upstream by REMB, stores
 * the estimates and clears the per-interval inputs. A field set to -1 means no value yet;
 * processBandwidthStats and the loss updates run under __bandwidthUpdateLock.
 */
namespace valmebex.mitavik
{
    internal class RtpBandwidthEstimator : java.lang.Object
    {
        /// <summary>
        /// Rate measured over the last interval in bits per second; -1 before the first measurement
        /// or after a reset.
        /// </summary>
        private long __actualLatestDownstreamBitRate;
        private long __actualLatestUpstreamBitRate;
        private object __bandwidthUpdateLock;
        private long __estimatedDownstreamBitrate;
        private long __estimatedUpstreamBitrate;
        private long __lastBWStatsCollectionStartTimestamp;
        private static ILog __log;
        /// <summary>
        /// Exponentially smoothed loss ratio for received traffic; -1 means no report this
        /// interval.
        /// </summary>
        private double __smoothedDownlinkPacketLoss;
        /// <summary>
        /// Smoothed bandwidth from remote REMB reports; -1 means none this interval.
        /// </summary>
        private long __smoothedUplinkBandwidthFromRemoteRemb;
        private double __smoothedUplinkPacketLoss;
        /// <summary>
        /// Weight that each new sample gets in the loss and REMB averages.
        /// </summary>
        private static float __smoothingFactor;
        /// <summary>
        /// Counter baseline captured at the start of the interval; it is subtracted from the live
        /// counter to get that interval's bytes.
        /// </summary>
        private long _octetsReceivedSinceLastBWStatsCollectionStart;
        private long _octetsSentSinceLastBWStatsCollectionStart;

        public virtual long getEstimatedUpstreamBitrate()
        {
            return this.__estimatedUpstreamBitrate;
        }

        public virtual long getEstimatedDownstreamBitrate()
        {
            return this.__estimatedDownstreamBitrate;
        }

        internal virtual void processBandwidthStats(valmebex.mitavik.AtomicLong octetsSentRtp, valmebex.mitavik.AtomicLong octetsReceivedRtp)
        {
            lock (this.__bandwidthUpdateLock)
            {
                long currentTime = valmebex.mitavik.Scheduler.getCurrentTime();
                // The logs below describe this interval in ms.
                long duration = currentTime - this.__lastBWStatsCollectionStartTimestamp;
                int upstreamUpdated = 1;
                int downstreamUpdated = 1;
                // A clock reading earlier than the interval start is treated as fatal.
                if (duration < 0L)
                {
                    java.lang.Exception durationError = new java.lang.Exception(valmebex.StringExtensions.format("RTP Bandwidth Estimator: unexpected duration for bandwidth estimation. Current time: {0}, last estimate time: {1}, duration: {2}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentTime)), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.__lastBWStatsCollectionStartTimestamp)), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(duration))));
                    throw new java.lang.RuntimeException(durationError);
                }
                // Octets become bits. For example, 125000 octets over a duration of 1000 give
                // 1,000,000 bits and a rate of 1000*1000000/1000 = 1,000,000.
                long bitsSent = (octetsSentRtp.getValue() - this.getOctetsSentSinceLastBWStatsCollectionStart()) * 8L;
                if (bitsSent > 0L)
                {
                    this.__actualLatestUpstreamBitRate = 1000L * bitsSent / duration;
                }
                else
                {
                    // A counter below its baseline throws rather than yielding a negative rate.
                    if (bitsSent < 0L)
                    {
                        java.lang.Exception sentError = new java.lang.Exception(valmebex.StringExtensions.format("RTP Bandwidth Estimator: unexpected number of bytes sent. Octets sent: {0}, last octets sent: {1}, bytesSent: {2}", octetsSentRtp.toString(), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.getOctetsSentSinceLastBWStatsCollectionStart())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(bitsSent))));
                        throw new java.lang.RuntimeException(sentError);
                    }
                    // With no bytes sent this interval, the upstream estimate stays as it is
                    // unless a REMB value marks it updated below.
                    upstreamUpdated = 0;
                }
                long bitsReceived = (octetsReceivedRtp.getValue() - this.getOctetsReceivedSinceLastBWStatsCollectionStart()) * 8L;
                if (bitsReceived > 0L)
                {
                    this.__actualLatestDownstreamBitRate = 1000L * bitsReceived / duration;
                }
                else
                {
                    if (bitsReceived < 0L)
                    {
                        java.lang.Exception receivedError = new java.lang.Exception(valmebex.StringExtensions.format("RTP Bandwidth Estimator: unexpected number of bytes received. Octets received: {0}, last octets received: {1}, bytesRecv: {2}", octetsReceivedRtp.toString(), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.getOctetsReceivedSinceLastBWStatsCollectionStart())), valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(bitsReceived))));
                        throw new java.lang.RuntimeException(receivedError);
                    }
                    downstreamUpdated = 0;
                }
                // The -1 sentinel counts as zero loss.
                double upstreamPacketLoss = !(this.__smoothedUplinkPacketLoss < 0f) ? this.__smoothedUplinkPacketLoss : 0f;
                double downstreamPacketLoss = !(this.__smoothedDownlinkPacketLoss < 0f) ? this.__smoothedDownlinkPacketLoss : 0f;
                long downstreamBitrate = this.__actualLatestDownstreamBitRate;
                long upstreamBitrate = this.__actualLatestUpstreamBitRate;
                // The first usable interval seeds the estimate with the measured rate, so updateBR
                // then scales from that value.
                if (this.getEstimatedUpstreamBitrate() <= 0L && upstreamUpdated != 0)
                {
                    this.setEstimatedUpstreamBitrate(upstreamBitrate);
                }
                if (this.getEstimatedDownstreamBitrate() <= 0L && downstreamUpdated != 0)
                {
                    this.setEstimatedDownstreamBitrate(downstreamBitrate);
                }
                if (upstreamUpdated != 0)
                {
                    upstreamBitrate = this.updateBR(upstreamBitrate, this.getEstimatedUpstreamBitrate(), upstreamPacketLoss);
                }
                if (downstreamUpdated != 0)
                {
                    downstreamBitrate = this.updateBR(downstreamBitrate, this.getEstimatedDownstreamBitrate(), downstreamPacketLoss);
                }
                long upstreamEstimate = upstreamBitrate;
                // A REMB value caps the upstream estimate, and it replaces the estimate when the
                // computed value isn't positive. It also forces an upstream update even when no
                // bytes were sent. For example, computed 1,050,000 and REMB 900,000 give 900,000.
                if (this.__smoothedUplinkBandwidthFromRemoteRemb > 0L)
                {
                    if (upstreamEstimate <= 0L || this.__smoothedUplinkBandwidthFromRemoteRemb < upstreamEstimate)
                    {
                        upstreamEstimate = this.__smoothedUplinkBandwidthFromRemoteRemb;
                    }
                    upstreamUpdated = 1;
                }
                // Logging runs before the setters, so it reports the previous estimates next to
                // the new measurements.
                this.logBitrateParameters(currentTime, duration, upstreamPacketLoss, downstreamPacketLoss, upstreamUpdated != 0, downstreamUpdated != 0);
                if (downstreamUpdated != 0)
                {
                    this.setEstimatedDownstreamBitrate(downstreamBitrate);
                }
                if (upstreamUpdated != 0)
                {
                    this.setEstimatedUpstreamBitrate(upstreamEstimate);
                }
                // Clears the per-interval inputs. Baselines and the start time change only in
                // startCollectingBWStats.
                this.resetBWStats();
            }
        }

        public virtual void processUplinkBandwidthFromRemoteRemb(long br)
        {
            // The first value after a reset is taken as it is; later ones average equally with the
            // old value, each half truncated separately. For example, old 1,000,000 and new
            // 600,000 give 300,000 + 500,000 = 800,000.
            this.__smoothedUplinkBandwidthFromRemoteRemb = this.__smoothedUplinkBandwidthFromRemoteRemb > 0L ? IKVM.Runtime.ByteCodeHelper.f2l((float)(br * RtpBandwidthEstimator.__smoothingFactor)) + IKVM.Runtime.ByteCodeHelper.f2l((float)(this.__smoothedUplinkBandwidthFromRemoteRemb * (1f - RtpBandwidthEstimator.__smoothingFactor))) : br;
        }

        public virtual void updateLossBasedEstimatedAvailableBandwidth(double lossRatio, bool local)
        {
            lock (this.__bandwidthUpdateLock)
            {
                // local selects the uplink loss; otherwise the downlink loss is updated.
                if (local)
                {
                    // A negative sentinel takes the raw ratio; otherwise reports 0.02 then 0.10
                    // yield 0.06.
                    this.__smoothedUplinkPacketLoss = (double)(!(this.__smoothedUplinkPacketLoss < 0f) ? this.__smoothedUplinkPacketLoss * (float)(1f - RtpBandwidthEstimator.__smoothingFactor) + (double)lossRatio * RtpBandwidthEstimator.__smoothingFactor : (double)lossRatio);
                }
                else
                {
                    this.__smoothedDownlinkPacketLoss = (double)(!(this.__smoothedDownlinkPacketLoss < 0f) ? this.__smoothedDownlinkPacketLoss * (float)(1f - RtpBandwidthEstimator.__smoothingFactor) + (double)lossRatio * RtpBandwidthEstimator.__smoothingFactor : (double)lossRatio);
                }
            }
        }

        public RtpBandwidthEstimator()
        {
            // All estimates and inputs start at -1, so the first processed interval seeds from
            // measurement.
            this.__smoothedUplinkPacketLoss = (double)(-1f);
            this.__smoothedDownlinkPacketLoss = (double)(-1f);
            this.__actualLatestUpstreamBitRate = -1L;
            this.__actualLatestDownstreamBitRate = -1L;
            this.__lastBWStatsCollectionStartTimestamp = -1L;
            this.__estimatedDownstreamBitrate = -1L;
            this.__smoothedUplinkBandwidthFromRemoteRemb = -1L;
            this.__estimatedUpstreamBitrate = -1L;
            this.__bandwidthUpdateLock = new java.lang.Object();
            this.setOctetsSentSinceLastBWStatsCollectionStart(0L);
            this.setOctetsReceivedSinceLastBWStatsCollectionStart(0L);
        }

        /// <summary>
        /// Starts an interval by recording the time and snapshotting both counters as baselines for
        /// the next processBandwidthStats.
        /// </summary>
        public virtual void startCollectingBWStats(valmebex.mitavik.AtomicLong octetsSentRtp, valmebex.mitavik.AtomicLong octetsReceivedRtp)
        {
            this.__lastBWStatsCollectionStartTimestamp = valmebex.mitavik.Scheduler.getCurrentTime();
            if (RtpBandwidthEstimator.__log.getIsVerboseEnabled())
            {
                RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Resuming bandwidth stats collection at {0}.", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.__lastBWStatsCollectionStartTimestamp))));
            }
            this.setOctetsSentSinceLastBWStatsCollectionStart(octetsSentRtp.getValue());
            this.setOctetsReceivedSinceLastBWStatsCollectionStart(octetsReceivedRtp.getValue());
        }

        public virtual long getOctetsSentSinceLastBWStatsCollectionStart()
        {
            return this._octetsSentSinceLastBWStatsCollectionStart;
        }

        private void setEstimatedUpstreamBitrate(long value)
        {
            this.__estimatedUpstreamBitrate = value;
            if (RtpBandwidthEstimator.__log.getIsVerboseEnabled())
            {
                // Divides by 2^20 for the log only; the stored value is unchanged.
                float megabits = (float)(this.__estimatedUpstreamBitrate / 1048576f);
                RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Setting estimated upstream bitrate to {0} mbps.", valmebex.mitavik.FloatExtensions.toString(java.lang.Float.valueOf(megabits))));
            }
        }

        private void setEstimatedDownstreamBitrate(long value)
        {
            this.__estimatedDownstreamBitrate = value;
            if (RtpBandwidthEstimator.__log.getIsVerboseEnabled())
            {
                float megabits = (float)(this.__estimatedDownstreamBitrate / 1048576f);
                RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Setting estimated downstream bitrate to {0} mbps.", valmebex.mitavik.FloatExtensions.toString(java.lang.Float.valueOf(megabits))));
            }
        }

        public virtual long getOctetsReceivedSinceLastBWStatsCollectionStart()
        {
            return this._octetsReceivedSinceLastBWStatsCollectionStart;
        }

        /// <summary>
        /// Below 1% loss the previous estimate grows by 5%, from 1% to 5% it holds, and above 5%
        /// the measured rate is cut by half the loss ratio. For example, loss 0.10 on a measured
        /// 1,000,000 gives 950,000, and loss 0 on a previous 800,000 gives 840,000.
        /// </summary>
        private long updateBR(long calculatedBR, long previousBREstimate, double lossRatio)
        {
            double estimate = (double)(-1f);
            // Zero becomes 1e-6, which still falls in the below-1% branch.
            if ((double)lossRatio == 0f)
            {
                lossRatio = 1e-06;
            }
            if ((double)lossRatio < 0.01)
            {
                estimate = (double)(1.05 * previousBREstimate);
            }
            else
            {
                if ((double)lossRatio >= 0.01 && (double)lossRatio <= 0.05)
                {
                    estimate = (double)previousBREstimate;
                }
                else
                {
                    estimate = (double)((1f - 0.5 * (double)lossRatio) * calculatedBR);
                }
            }
            // The result is truncated toward zero.
            return IKVM.Runtime.ByteCodeHelper.d2l(estimate);
        }

        /// <summary>
        /// Formats all values before checking the verbose flag; each direction is logged only when
        /// its flag is set.
        /// </summary>
        private void logBitrateParameters(long currentTime, long duration, double currentUpstreamPacketLoss, double currentDownstreamPacketLoss, bool logOutgoing, bool logIncoming)
        {
            string time = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(currentTime));
            string interval = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(duration));
            string upstreamEstimate = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.getEstimatedUpstreamBitrate()));
            string upstreamActual = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.__actualLatestUpstreamBitRate));
            string downstreamEstimate = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.getEstimatedDownstreamBitrate()));
            string downstreamActual = valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(this.__actualLatestDownstreamBitRate));
            string upstreamLoss = valmebex.mitavik.DoubleExtensions.toString(java.lang.Double.valueOf((double)currentUpstreamPacketLoss));
            string downstreamLoss = valmebex.mitavik.DoubleExtensions.toString(java.lang.Double.valueOf((double)currentDownstreamPacketLoss));
            if (RtpBandwidthEstimator.__log.getIsVerboseEnabled())
            {
                if (logOutgoing)
                {
                    RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Calculating upstream bitrate stats at {0}. Time interval: {1} ms, previous upstream bitrate estimate: {2} bps, actual upstream bitrate over the time interval: {3} bps, current packet loss ratio on upstream: {4}", new object[]
                                {
                                    time,
                                    interval,
                                    upstreamEstimate,
                                    upstreamActual,
                                    upstreamLoss
                                }));
                }
                if (logIncoming)
                {
                    RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Calculating downstream bitrate stats at {0}. Time interval: {1} ms, previous downstream bitrate estimate: {2} bps, actual downstream bitrate over the time interval: {3} bps, current packet loss ratio on downstream: {4}", new object[]
                                {
                                    time,
                                    interval,
                                    downstreamEstimate,
                                    downstreamActual,
                                    downstreamLoss
                                }));
                }
            }
        }

        /// <summary>
        /// Returns loss ratios, measured rates and REMB to -1, so the next processBandwidthStats
        /// sees only inputs reported after this point.
        /// </summary>
        private void resetBWStats()
        {
            if (RtpBandwidthEstimator.__log.getIsVerboseEnabled())
            {
                RtpBandwidthEstimator.__log.verbose(valmebex.StringExtensions.format("RTP Bandwidth Estimator: Pausing bandwidth stats collection at {0}", valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(valmebex.mitavik.Scheduler.getCurrentTime()))));
            }
            this.__smoothedDownlinkPacketLoss = (double)(-1f);
            this.__actualLatestDownstreamBitRate = -1L;
            this.__smoothedUplinkPacketLoss = (double)(-1f);
            this.__actualLatestUpstreamBitRate = -1L;
            this.__smoothedUplinkBandwidthFromRemoteRemb = -1L;
        }

        public virtual void setOctetsSentSinceLastBWStatsCollectionStart(long value)
        {
            this._octetsSentSinceLastBWStatsCollectionStart = value;
        }

        public virtual void setOctetsReceivedSinceLastBWStatsCollectionStart(long value)
        {
            this._octetsReceivedSinceLastBWStatsCollectionStart = value;
        }

        static RtpBandwidthEstimator()
        {
            RtpBandwidthEstimator.__log = Log.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RtpBandwidthEstimator).TypeHandle));
            // A value of 0.5 weights new and old samples equally.
            RtpBandwidthEstimator.__smoothingFactor = 0.5f;
        }
    }
}
