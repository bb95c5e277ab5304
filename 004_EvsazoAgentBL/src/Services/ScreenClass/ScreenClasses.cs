using System;

namespace Evsazo.Agent.BL.Services.ScreenClass
{
    /// <summary>
    /// Tokens for what is shown on a kiosk's display, and their groupings.
    /// </summary>
    public static class ScreenClasses
    {
        public const string Signage = "signage";
        public const string Menu = "menu";
        public const string DisplayOff = "display_off";
        public const string BlankSolid = "blank/solid";
        public const string Black = "blank/black";
        public const string White = "blank/white";
        public const string Frozen = "frozen";
        public const string SystemDialog = "system-dialog";
        public const string Other = "other";
        public const string Unknown = "unknown";

        public const string CaptureError = "capture_error";

        /// <summary>
        /// display_off counts as healthy, so a display that is switched off is never reported as a
        /// fault.
        /// </summary>
        public static bool IsHealthy(string c) =>
            Eq(c, Signage) || Eq(c, Menu) || Eq(c, DisplayOff);

        // A system dialog or any blank screen counts as a direct fault
        public static bool IsDirectFault(string c) =>
            Eq(c, SystemDialog) || IsBlank(c);

        /// <summary>
        /// Black, white and generic solid blank all count as blank, and NormalizeFault folds them
        /// all into blank/solid.
        /// </summary>
        public static bool IsBlank(string c) =>
            Eq(c, Black) || Eq(c, White) || Eq(c, BlankSolid);

        /// <summary>
        /// These classes are neither healthy nor a direct fault, so callers have to decide what to
        /// do with them separately.
        /// </summary>
        public static bool IsUncertain(string c) => Eq(c, Other) || Eq(c, Unknown);

        /// <summary>
        /// Maps every blank class to blank/solid; other classes pass through.
        /// </summary>
        public static string NormalizeFault(string c) =>
            IsBlank(c) ? BlankSolid : c;

        /// <summary>
        /// The comparison is ordinal and ignores case, so "Signage" matches "signage". A null class
        /// matches nothing and so is neither healthy nor a fault.
        /// </summary>
        static bool Eq(string a, string b) =>
            string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// One frame's screen finding.
    /// </summary>
    public struct ScreenClassResult
    {
        public string Class;
        public bool Healthy;
        public bool Frozen;
        public ulong DHash;
        public double Luma;
        /// <summary>
        /// Marks a result carried forward from an earlier frame rather than
        /// taken from the latest one.
        /// </summary>
        public bool Stale;
        public string Reason;
        public double Confidence;
        /// <summary>
        /// Local time since which the captured output has been unchanged.
        /// </summary>
        public DateTime UnchangedSince;

        public ScreenClassResult(string cls, bool healthy, bool frozen, ulong dHash,
                                 double luma, string reason, double confidence)
        {
            Class = cls; Healthy = healthy; Frozen = frozen;
            DHash = dHash; Luma = luma; Stale = false; Reason = reason; Confidence = confidence;
            // The default value here means the unchanged-since time is not set; PrimeRestore
            // ignores a default time.
            UnchangedSince = default(DateTime);
        }
    }
}
