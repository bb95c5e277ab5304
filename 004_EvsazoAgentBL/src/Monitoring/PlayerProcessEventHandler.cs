/*
 * Monitors one or more configured player processes, reports whether they are running and counts
 * restarts, then scores that report as an incident. Process names are resolved again on each
 * Enabled and Capture call, from the "player_process_name" setting first and then from the
 * packageId subEvents of every player_process incident config. Capture picks one name to report,
 * compares its running state with the previous capture under a lock, and emits a dictionary keyed
 * by packageId. GenerateEventId and EvaluateEvent read that same dictionary back: the id is built
 * from packageId, and an incident is Bad only when the report is down and passes the subEvents
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using com.evsazo.entities.monitor;
using java.util;
using log4net;
using Evsazo.Agent.Commons.util;

namespace Evsazo.Agent.BL.Monitoring
{
    /// <summary>
    /// Watches the configured player process and alerts when it is not running or was restarted.
    /// Activated by the "player_process_name" setting and/or player_process incident subEvents:
    /// fully dormant when neither names a process (Enabled false, nothing sent).
    /// </summary>
    public class PlayerProcessEventHandler : IMonitorEventHandler, IIncidentScorer
    {
        /// <summary>
        /// Serves as Type, as the fallback event id and its prefix, and as the key for looking up
        /// incident configs in ResolveProcessNames.
        /// </summary>
        public const string TypeName = "player_process";
        public const string PlayerProcessNameKey = "player_process_name";

        private const string PackageIdSubEventKey = "packageId";
        private const long DefaultIntervalMs = 30000L;

        // state tracking
        private bool? lastRunning;
        /// <summary>
        /// Counts only transitions from not running to running seen by Capture and is never reset;
        /// it is read and written only under stateLock, together with lastRunning.
        /// </summary>
        private long restartCount;
        /// <summary>
        /// Guards lastRunning and restartCount so that the compare-then-update step in Capture
        /// stays consistent if two captures overlap.
        /// </summary>
        private readonly object stateLock = new object();

        public string Type { get { return TypeName; } }

        /// <summary>
        /// The cfg argument is not consulted; a name added to the setting or to an incident config
        /// switches the handler on at the next call.
        /// </summary>
        public bool Enabled(EventConfig cfg)
        {
            try
            {
                // Enabled only when at least one distinct, non-blank process name is configured.
                return ResolveProcessNames().Count > 0;
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler.Enabled failed", e);
                return false;
            }
        }

        /// <summary>
        /// Fixed 30-second cadence whatever the config says.
        /// </summary>
        public long IntervalMs(EventConfig cfg) { return DefaultIntervalMs; }

        public Dictionary<string, object> Capture()
        {
            try
            {
                // Same list as Enabled uses, built fresh each tick, so config changes take effect
                // without a restart.
                List<string> procNames = ResolveProcessNames();
                if (procNames.Count == 0)
                {
                    log.Debug("PlayerProcessEventHandler: no player_process_name configured; skipping capture");
                    return null;
                }

                // Check all configured names. The primary name (first) is reported unless some
                // configured name is not running, in which case the first missing one is reported as down.
                string primaryName = procNames[0];
                // Trace for names [A, B, C] with A running and B, C stopped: A sets primaryRunning
                // true, then B replaces the report with name B, running false, pid 0, and C is
                // ignored.
                int primaryPid = 0;
                bool primaryRunning = false;
                bool anyRunning = false;
                foreach (string procName in procNames)
                {
                    int pid;
                    bool processRunning = IsProcessRunning(procName, out pid);
                    // The names are de-duplicated case-insensitively, so only the first list entry
                    // takes this branch.
                    if (procName == procNames[0])
                    {
                        primaryRunning = processRunning;
                        primaryPid = pid;
                    }
                    // anyRunning is set on the first stopped name, so this block runs at most once
                    // per capture.
                    if (!processRunning && !anyRunning)
                    {
                        // report the configured name that is NOT running (first missing) as down
                        primaryName = procName;
                        primaryRunning = false;
                        primaryPid = 0;
                        anyRunning = true; // "found first down" so later names don't override
                    }
                }

                string reason = null;
                long cnt;
                lock (stateLock)
                {
                    // On the first capture lastRunning has no value, so no reason is emitted and
                    // the state only becomes the baseline.
                    if (lastRunning.HasValue)
                    {
                        // Example: previous capture false, this one true, so restartCount goes
                        // from 0 to 1 and reason becomes "restart".
                        if (!lastRunning.Value && primaryRunning)
                        {
                            restartCount++;
                            reason = "restart";
                        }
                        else if (lastRunning.Value && !primaryRunning)
                        {
                            reason = "exit";
                        }
                    }
                    // Updated after the comparison so that the next tick compares against this
                    // capture.
                    lastRunning = primaryRunning;
                    cnt = restartCount;
                }

                Dictionary<string, object> d = new Dictionary<string, object>();
                // packageId carries the process name (without ".exe"), and GenerateEventId and
                // EvaluateEvent both read it.
                d[PackageIdSubEventKey] = primaryName;
                // running, playerRunning and down hold the same fact; EvaluateEvent prefers down,
                // then running, then playerRunning.
                d["running"] = primaryRunning;
                d["playerRunning"] = primaryRunning;
                d["down"] = !primaryRunning;
                d["restartCount"] = cnt;
                // pid is present only for a running process whose id could be read.
                if (primaryRunning && primaryPid > 0)
                {
                    d["pid"] = (long)primaryPid;
                }
                // reason appears only on a transition between captures.
                if (!string.IsNullOrEmpty(reason))
                {
                    d["reason"] = reason;
                }
                log.DebugFormat("PlayerProcessEventHandler: captured packageId={0} running={1} pid={2} reason={3}",
                    primaryName, primaryRunning, primaryPid, reason ?? "");
                return d;
            }
            catch (Exception e)
            {
                log.Warn("PlayerProcessEventHandler.Capture failed", e);
                // Any failure yields null, the same result as having no configured name.
                return null;
            }
        }

        public string GenerateEventId(Dictionary<string, object> eventData)
        {
            try
            {
                string pkg = null;
                object o;
                // Example: packageId "player" gives "player_process_player"; a missing, null or
                // empty packageId gives plain "player_process".
                if (eventData != null && eventData.TryGetValue(PackageIdSubEventKey, out o) && o != null)
                {
                    pkg = o.ToString();
                }
                if (string.IsNullOrEmpty(pkg)) { return TypeName; }
                // "player_process_" + packageId
                return "player_process_" + pkg;
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler.GenerateEventId failed", e);
                return TypeName;
            }
        }

        public int EvaluateEvent(Dictionary<string, object> eventData, object valueThreshold, object subEvents)
        {
            try
            {
                // No data counts as Good, and so does any exception below.
                if (eventData == null) { return IncidentState.Good; }

                bool down;
                object dObj;
                // If down is absent, running is read with a default of true, and if that is absent
                // too, playerRunning is read the same way.
                if (eventData.TryGetValue("down", out dObj))
                {
                    down = JavaMonitorInterop.AsBool(dObj, false);
                }
                else
                {
                    object rObj, prObj;
                    bool running = eventData.TryGetValue("running", out rObj)
                        ? JavaMonitorInterop.AsBool(rObj, true)
                        : JavaMonitorInterop.AsBool(eventData.TryGetValue("playerRunning", out prObj) ? prObj : null, true);
                    down = !running;
                }

                if (!down) { return IncidentState.Good; }

                string pkg = null;
                object pObj;
                if (eventData.TryGetValue(PackageIdSubEventKey, out pObj) && pObj != null)
                {
                    pkg = pObj.ToString();
                }

                // subEvents acts as an optional filter on packageId: with no values configured,
                // every down report is Bad.
                List<string> watched = SubEventValues(subEvents, PackageIdSubEventKey);
                if (watched.Count == 0)
                {
                    return IncidentState.Bad; // down, no filter -> match any
                }

                // Case-insensitive match; a down report with no packageId never matches a
                // non-empty filter and stays Good.
                if (!string.IsNullOrEmpty(pkg) && watched.Any(delegate(string v)
                {
                    return string.Equals(v, pkg, StringComparison.OrdinalIgnoreCase);
                }))
                {
                    return IncidentState.Bad; // down and packageId matches
                }

                return IncidentState.Good;
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler.EvaluateEvent failed", e);
                return IncidentState.Good;
            }
        }

        // ---- helpers ----

        /// <summary>
        /// True if at least one process with the given name is running. Defensive: wrapped in try/catch.
        /// </summary>
        private static bool IsProcessRunning(string name, out int pid)
        {
            // pid is set to 0 first, so every early return and every failure leaves it at 0.
            pid = 0;
            if (string.IsNullOrEmpty(name)) { return false; }
            Process[] arr = null;
            try
            {
                // Process names are looked up without the ".exe" suffix, which is why AddName
                // strips it.
                arr = Process.GetProcessesByName(name);
                if (arr == null || arr.Length == 0) { return false; }
                // Only the first match's id is reported; if reading it throws, the method still
                // returns true with pid 0.
                try { pid = arr[0].Id; }
                catch (Exception pe) { log.Debug("PlayerProcessEventHandler: read pid failed", pe); }
                return true;
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler: GetProcessesByName failed for " + name, e);
                return false;
            }
            finally
            {
                // The finally block disposes every Process returned, including on the return paths
                // inside the try.
                if (arr != null)
                {
                    foreach (Process p in arr)
                    {
                        try { p.Dispose(); } catch { }
                    }
                }
            }
        }

        /// <summary>
        /// All monitored player process names: the configured "player_process_name" first, then any
        /// player_process incident-config's subEvents; distinct, blank-skipped, each stripped of a ".exe"
        /// suffix. Empty list means dormant (Enabled() false, nothing sent).
        /// </summary>
        private List<string> ResolveProcessNames()
        {
            // ret keeps insertion order, so the setting stays first, while seen rejects repeats
            // case-insensitively.
            List<string> ret = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Source 1: the setting first.
            try
            {
                // A missing setting yields null, which AddName ignores.
                string raw = ConfigManagerWindows.Instance.getString(PlayerProcessNameKey, null);
                AddName(ret, seen, raw);
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler: read player_process_name failed", e);
            }

            // Source 2: any player_process incident subEvents (de-duped with the setting through the
            // shared seen-set).
            try
            {
                // Each source has its own try, so a failure reading incident configs keeps the
                // name taken from the setting.
                List<IncidentConfig> cfgs = MonitorManagerWindows.Instance.IncidentConfigsForHandler(TypeName);
                if (cfgs != null)
                {
                    foreach (IncidentConfig incCfg in cfgs)
                    {
                        if (incCfg == null) { continue; }
                        object subs;
                        // A config whose subEvents cannot be read is skipped, and the remaining
                        // configs are still processed.
                        try { subs = incCfg.getSubEvents(); }
                        catch (Exception sEx) { log.Debug("getSubEvents failed", sEx); continue; }
                        foreach (string v in SubEventValues(subs, PackageIdSubEventKey))
                        {
                            AddName(ret, seen, v);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler: read incident subEvents failed", e);
            }

            return ret;
        }

        /// <summary>
        /// Appends a trimmed, ".exe"-stripped, non-blank, de-duplicated name to the ordered set.
        /// </summary>
        private static void AddName(List<string> ret, HashSet<string> seen, string raw)
        {
            if (string.IsNullOrEmpty(raw)) { return; }
            // Example: " Player.EXE " is trimmed to "Player.EXE" and then stripped to "Player".
            string name = raw.Trim();
            // Strip a trailing ".exe"
            if (name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - 4);
            }
            // Blank input, or a bare ".exe", ends up empty here and is skipped.
            if (name.Length == 0) { return; }
            // seen.Add returns false for a repeat, so "player" after "Player.exe" is dropped.
            if (seen.Add(name)) { ret.Add(name); }
        }

        /// <summary>
        /// Java Map&lt;String,List&lt;String&gt;&gt; (subEvents) -> list of allowed values for a key; empty if unset.
        /// Accepts java.util.Map directly as well as a .NET dictionary.
        /// </summary>
        private static List<string> SubEventValues(object subEvents, string key)
        {
            List<string> ret = new List<string>();
            if (subEvents == null) { return ret; }
            try
            {
                // A java.util.Map is checked first and a .NET string-keyed dictionary second; any
                // other type, a missing key or a failure returns an empty list.
                java.util.Map jm = subEvents as java.util.Map;
                if (jm != null)
                {
                    return JavaMonitorInterop.JavaCollectionToStringList(jm.get(key));
                }
                IDictionary<string, object> dict = subEvents as IDictionary<string, object>;
                if (dict != null)
                {
                    object v;
                    if (dict.TryGetValue(key, out v)) { return JavaMonitorInterop.JavaCollectionToStringList(v); }
                }
            }
            catch (Exception e)
            {
                log.Debug("PlayerProcessEventHandler.SubEventValues failed", e);
            }
            return ret;
        }

        /// <summary>
        /// One shared logger for the class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PlayerProcessEventHandler));
    }
}
