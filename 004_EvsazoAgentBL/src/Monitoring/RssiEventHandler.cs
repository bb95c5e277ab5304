/*
 * Samples the current Wi-Fi connection through WlanHelper each minute and scores the result
 * against a dBm threshold. Enabled requires the event to be reported and a Wi-Fi radio to be on.
 * Capture then requires an SSID and a non-negative quality, converts quality to dBm with a linear
 * clamp, and adds a signal level using a level count taken from the current config.
 * GenerateEventId keys events by SSID. EvaluateEvent first checks the subEvents filter against the
 * captured fields, then compares rssi with the threshold, and falls back to Good whenever a value
 * is missing, unreadable or a call throws.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.evsazo.entities.monitor;
using java.util;
using log4net;
using Evsazo.Agent.BL.DotNet.CommonTools.wlan;
using Evsazo.Agent.Commons.util;

namespace Evsazo.Agent.BL.Monitoring
{
    /// <summary>
    /// Reads the CURRENT Wi-Fi signal via the native WlanHelper and builds the metric the
    /// monitor's rssi incidents trigger on.
    /// <para>
    /// <list type="bullet">
    ///   <item>rssi: derived from Win32 <see cref="WlanHelper.GetSignalQuality"/> via the linear
    ///   <see cref="QualityToDbm"/> transform (0%&rarr;-100, 100%&rarr;-50).</item>
    ///   <item>signalLevel = <see cref="WlanHelper.CalculateSignalLevel"/> over the WlanHelper value.</item>
    ///   <item>connectionName = <see cref="WlanHelper.GetConnectedSsid"/> (current profile name).</item>
    /// </list>
    /// </para>
    /// Fault-isolated: every step in try/catch; a throw logs and returns GOOD (<c>0</c>) or skips the tick.
    /// </summary>
    public class RssiEventHandler : IMonitorEventHandler, IIncidentScorer
    {
        /// <summary>
        /// Serves as Type, as the dictionary key for the dBm value, as the prefix of the event id
        /// and as the lookup key for the effective config.
        /// </summary>
        public const string TYPE = "rssi";

        /// <summary>
        /// Used when no config is found or the configured level count is not positive.
        /// </summary>
        private const int DefaultNumSignalLevels = 5;
        // 1-minute cadence.
        private const long DefaultIntervalMs = 60000L;

        // <=0 -> -100; >=100 -> -50; else round(-100 + q*50/100).
        private const int MinDbm = -100;
        /// <summary>
        /// The ends of the linear mapping: quality 0 maps to MinDbm and quality 100 to MaxDbm.
        /// </summary>
        private const int MaxDbm = -50;

        public string Type { get { return TYPE; } }

        /// <summary>
        /// Consumes cfg.isReportEvent() as the on/off gate. No Wi-Fi radio -> disabled;
        /// fault -> disabled.
        /// </summary>
        public bool Enabled(EventConfig cfg)
        {
            try
            {
                // With no config the handler stays off.
                if (cfg == null) { return false; }
                bool report;
                try { report = cfg.isReportEvent(); }
                catch (Exception rEx) { log.Debug("rssi: isReportEvent failed; defaulting enabled", rEx); report = true; }
                if (!report) { return false; }

                // No Wi-Fi radio -> keep the handler disabled so it never reports a Wi-Fi-less device.
                if (!WifiRadioOn())
                {
                    log.Debug("rssi: no Wi-Fi radio on; handler disabled (NO-OP)");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                log.Debug("rssi: Enabled() failed; defaulting disabled", e);
                return false;
            }
        }

        /// <summary>
        /// Fixed 60-second cadence whatever cfg holds.
        /// </summary>
        public long IntervalMs(EventConfig cfg) { return DefaultIntervalMs; }

        /// <summary>
        /// {"rssi": dBm, "signalQuality": 0..100, "signalLevel": 0..N, "connectionName": ssid,
        /// "numSignalLevels": N}. dBm is derived from the Win32 quality value.
        /// </summary>
        public Dictionary<string, object> Capture()
        {
            try
            {
                // The radio is checked again on every tick because it may have turned off since
                // Enabled was called.
                if (!WifiRadioOn()) { log.Debug("rssi: Capture skipped (no Wi-Fi radio)"); return null; }

                string ssid = SafeConnectedSsid();
                int quality = SafeSignalQuality();
                // -1 from SafeSignalQuality marks a failed read; together with a missing SSID it
                // means no association, so the tick is skipped.
                if (quality < 0 || string.IsNullOrEmpty(ssid))
                {
                    log.Debug("rssi: Capture skipped (not associated to a Wi-Fi network)");
                    return null;
                }

                // The level count comes from the config in effect at capture time, not from the
                // cfg given to Enabled.
                int numLevels = NumSignalLevels(EffectiveConfig());
                int dbm = QualityToDbm(quality);
                int level = SafeSignalLevel(quality, numLevels);
                // Numbers are stored as long, and EvaluateEvent reads rssi back with AsLong.
                return new Dictionary<string, object>
                {
                    { TYPE, (long)dbm },
                    { "signalQuality", (long)quality },
                    { "signalLevel", (long)level },
                    { "connectionName", ssid },
                    { "numSignalLevels", (long)numLevels }
                };
            }
            catch (Exception e)
            {
                log.Warn("rssi: Capture failed; skipping tick", e);
                return null;
            }
        }

        /// <summary>
        /// Event id = "rssi_" + connectionName; whitespace -> "_".
        /// </summary>
        public string GenerateEventId(Dictionary<string, object> eventData)
        {
            try
            {
                string ssid = null;
                object s;
                if (eventData != null && eventData.TryGetValue("connectionName", out s) && s != null)
                {
                    ssid = s.ToString();
                }
                // Example: SSID "Office Net 2" gives "rssi_Office_Net_2"; a missing SSID gives
                // "rssi_".
                return Regex.Replace("rssi_" + ssid, @"\s+", "_");
            }
            catch (Exception e)
            {
                log.Debug("rssi: GenerateEventId failed", e);
                return TYPE;
            }
        }

        /// <summary>
        /// For dBm: LOWER = weaker = WORSE.
        /// rssi below valueThreshold -> 1 ERROR, else 0 GOOD. Unreadable -> GOOD (fail-safe).
        /// </summary>
        public int EvaluateEvent(Dictionary<string, object> eventData, object valueThreshold, object subEvents)
        {
            try
            {
                if (eventData == null) { return IncidentState.Good; }
                // The subEvents filter is applied before the threshold, so data that fails the
                // filter is Good whatever its rssi.
                if (!IsRelevantEvent(eventData, subEvents)) { return IncidentState.Good; }

                object rssiObj;
                if (!eventData.TryGetValue(TYPE, out rssiObj) || rssiObj == null)
                {
                    log.Debug("rssi: EvaluateEvent missing rssi -> GOOD");
                    return IncidentState.Good;
                }
                // long.MinValue is the sentinel for an unreadable value; an actual reading of
                // long.MinValue would also be treated as unreadable.
                long rssi = JavaMonitorInterop.AsLong(rssiObj, long.MinValue);
                if (rssi == long.MinValue)
                {
                    log.Debug("rssi: EvaluateEvent rssi unparseable -> GOOD");
                    return IncidentState.Good;
                }

                long threshold = JavaMonitorInterop.AsLong(valueThreshold, long.MinValue);
                if (threshold == long.MinValue)
                {
                    log.Debug("rssi: EvaluateEvent threshold unparseable -> GOOD");
                    return IncidentState.Good;
                }

                // Strictly below is Bad: rssi -82 with threshold -75 is Bad, and rssi -75 with
                // threshold -75 is Good.
                return rssi < threshold ? IncidentState.Bad : IncidentState.Good;
            }
            catch (Exception e)
            {
                log.Debug("rssi: EvaluateEvent failed -> GOOD", e);
                return IncidentState.Good;
            }
        }

        /// <summary>
        /// Every non-empty sub-event requirement must match the corresponding eventData value.
        /// </summary>
        private static bool IsRelevantEvent(Dictionary<string, object> eventData, object subEvents)
        {
            try
            {
                // Empty data never counts as relevant.
                if (eventData == null || eventData.Count == 0) { return false; }

                // subEvents that is not a java.util.Map is passed through as null; a null or empty
                // result means there is no filter and everything is relevant.
                Dictionary<string, object> required = JavaMonitorInterop.JavaMapToDict(subEvents as java.util.Map);
                if (required == null || required.Count == 0) { return true; }

                foreach (KeyValuePair<string, object> requirement in required)
                {
                    List<string> acceptedValues = JavaMonitorInterop.JavaCollectionToStringList(requirement.Value);
                    // A key listed with no accepted values puts no constraint on the data.
                    if (acceptedValues == null || acceptedValues.Count == 0) { continue; }

                    object actualRaw;
                    // A required key that is missing from the captured data, or null there, makes
                    // the event irrelevant.
                    if (!eventData.TryGetValue(requirement.Key, out actualRaw) || actualRaw == null) { return false; }

                    string actual = actualRaw.ToString();
                    bool matched = false;
                    foreach (string accepted in acceptedValues)
                    {
                        // Values are compared as strings, ignoring case, so a connectionName
                        // filter of "office" matches SSID "Office".
                        if (accepted != null && string.Equals(actual, accepted, StringComparison.OrdinalIgnoreCase))
                        {
                            matched = true;
                            break;
                        }
                    }
                    if (!matched) { return false; }
                }
                return true;
            }
            catch (Exception e)
            {
                log.Debug("rssi: IsRelevantEvent failed -> relevant", e);
                // On failure the event counts as relevant, so the threshold check still runs.
                return true;
            }
        }

        // ------------------------------------------------------------------
        // Reads (defensive — each step falls back on failure)
        // ------------------------------------------------------------------

        /// <summary>
        /// Resolve the currently effective monitor EventConfig for the rssi handler TYPE.
        /// Defensive — a throw yields null.
        /// </summary>
        private EventConfig EffectiveConfig()
        {
            try
            {
                // Looked up from the monitor manager on each call rather than reusing a passed
                // config.
                return MonitorManagerWindows.Instance.EventConfigForHandler(TYPE);
            }
            catch (Exception e)
            {
                log.Debug("rssi: EventConfigForHandler failed", e);
                return null;
            }
        }

        // ------------------------------------------------------------------
        // Fallback helpers
        // ------------------------------------------------------------------

        private static int NumSignalLevels(EventConfig cfg)
        {
            if (cfg == null) { return DefaultNumSignalLevels; }
            try
            {
                int n = JavaMonitorInterop.AsInt(cfg.getNumSignalLevels(), DefaultNumSignalLevels);
                // Zero or negative counts fall back to the default of 5.
                return n > 0 ? n : DefaultNumSignalLevels;
            }
            catch (Exception e)
            {
                log.Debug("rssi: getNumSignalLevels failed", e);
                return DefaultNumSignalLevels;
            }
        }

        private static bool WifiRadioOn()
        {
            // A failing radio query is treated as radio off, which disables the handler and skips
            // capture.
            try { return WlanHelper.IsWifiEnabled(); }
            catch (Exception e) { log.Debug("rssi: IsWifiEnabled failed", e); return false; }
        }

        private static string SafeConnectedSsid()
        {
            try { return WlanHelper.GetConnectedSsid(); }
            catch (Exception e) { log.Debug("rssi: GetConnectedSsid failed", e); return null; }
        }

        private static int SafeSignalQuality()
        {
            // -1 on failure is the value Capture checks to skip the tick.
            try { return WlanHelper.GetSignalQuality(); }
            catch (Exception e) { log.Debug("rssi: GetSignalQuality failed", e); return -1; }
        }

        private static int SafeSignalLevel(int signalQuality, int numLevels)
        {
            // A failed level calculation reports level 0 but keeps the sample.
            try { return WlanHelper.CalculateSignalLevel(signalQuality, numLevels); }
            catch (Exception e) { log.Debug("rssi: CalculateSignalLevel failed", e); return 0; }
        }

        /// <summary>
        /// Quality to dBm:
        /// &lt;=0 -> -100; &gt;=100 -> -50; else round(-100 + q*50/100).
        /// </summary>
        private static int QualityToDbm(int signalQuality)
        {
            // Values outside 1..99 are clamped to the ends of the range.
            if (signalQuality <= 0) { return MinDbm; }
            if (signalQuality >= 100) { return MaxDbm; }
            // Example: quality 37 gives 37*50 = 1850, then 18.5, then -81.5, which Math.Round
            // rounds half to even as -82.
            return (int)Math.Round(MinDbm + (signalQuality * (MaxDbm - MinDbm) / 100.0));
        }

        /// <summary>
        /// One shared logger for the class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RssiEventHandler));
    }
}
