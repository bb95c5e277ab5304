/*
 * Pairs an NTP timestamp in ticks with a system timestamp as two mutable long values; nothing here
 * converts between them or checks them.
 */
namespace valmebex.mitavik {

    public class SynchronizeContext : java.lang.Object {

        /// <summary>
        /// Assigns through the virtual setters, so a subclass that overrides them also sees the
        /// constructor's values.
        /// </summary>
        public SynchronizeContext(long ntpTimestampTicks, long systemTimestamp) {
            setNtpTimestampTicks(ntpTimestampTicks);
            setSystemTimestamp(systemTimestamp);
        }

        private long _ntpTimestampTicks;
        public virtual long getNtpTimestampTicks() {
            return _ntpTimestampTicks;
        }
        public virtual void setNtpTimestampTicks(long value) {
            _ntpTimestampTicks = value;
        }

        private long _systemTimestamp;
        public virtual long getSystemTimestamp() {
            return _systemTimestamp;
        }
        public virtual void setSystemTimestamp(long value) {
            _systemTimestamp = value;
        }

    }
}
