using System;
using System.Collections.Generic;

namespace Evsazo.Agent.BL.Services.WindowsUpdate.Models
{
    /// <summary>
    /// Represents information about a Windows update
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// Update identifier (GUID from Windows Update)
        /// </summary>
        public string UpdateId { get; set; }

        /// <summary>
        /// Human-readable title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Detailed description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// KB article number (e.g., "5034441") - deprecated, use KbArticleIds for all KBs
        /// </summary>
        public string KbArticleId { get; set; }

        /// <summary>
        /// All KB article numbers associated with this update (e.g., ["5034441", "5034815"])
        /// IMPORTANT: Always use this for matching - some updates have multiple KBs
        /// </summary>
        public List<string> KbArticleIds { get; set; }

        /// <summary>
        /// Total size in bytes
        /// </summary>
        public long SizeInBytes { get; set; }

        /// <summary>
        /// Whether the update has been downloaded
        /// </summary>
        public bool IsDownloaded { get; set; }

        /// <summary>
        /// Whether the update has been installed
        /// </summary>
        public bool IsInstalled { get; set; }

        /// <summary>
        /// Whether the update is mandatory
        /// </summary>
        public bool IsMandatory { get; set; }

        /// <summary>
        /// Whether the update requires a reboot
        /// </summary>
        public bool RebootRequired { get; set; }

        /// <summary>
        /// Whether this update is a security update
        /// </summary>
        public bool IsSecurityUpdate { get; set; }

        /// <summary>
        /// Whether this update is a feature update (e.g., 23H2 → 24H2)
        /// </summary>
        public bool IsFeatureUpdate { get; set; }

        /// <summary>
        /// Whether this update is a Windows Defender definition update
        /// </summary>
        public bool IsDefenderUpdate { get; set; }

        /// <summary>
        /// Whether this update is a driver update
        /// </summary>
        public bool IsDriverUpdate { get; set; }

        /// <summary>
        /// Last deployment change time (WSUS-specific)
        /// </summary>
        public DateTime? LastDeploymentChangeTime { get; set; }

        /// <summary>
        /// Severity level if applicable (e.g., "Critical", "Important", "Moderate", "Low")
        /// </summary>
        public string SeverityLevel { get; set; }

        /// <summary>
        /// Download priority (Low, Normal, High, ExtraHigh)
        /// </summary>
        public int DownloadPriority { get; set; }

        /// <summary>
        /// Categories this update belongs to
        /// </summary>
        public string Categories { get; set; }

        public UpdateInfo()
        {
            // Starts empty rather than null, so callers can match against KbArticleIds without a
            // null check.
            KbArticleIds = new List<string>();
        }

        public override string ToString()
        {
            // Integer division truncates toward zero, so anything under 1 MiB prints as 0MB; for
            // example 3,670,016 bytes gives 3670016 / 1024 / 1024 = 3. Only the legacy single
            // KbArticleId appears here, so any extra KBs in KbArticleIds are not shown.
            return $"{Title} (KB{KbArticleId}) - {SizeInBytes / 1024 / 1024}MB";
        }
    }

    /// <summary>
    /// Represents the current state of an update operation
    /// </summary>
    public class UpdateState
    {
        /// <summary>
        /// Unique session identifier for tracking across reboots
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Current state of the update process
        /// </summary>
        public State CurrentState { get; set; }

        /// <summary>
        /// When this update session started
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// When the state was last updated
        /// </summary>
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        /// Update mode used (autonomous, wsus, direct)
        /// </summary>
        public string UpdateMode { get; set; }

        /// <summary>
        /// Update type filter (SecurityOnly, All, etc.)
        /// </summary>
        public string UpdateTypeFilter { get; set; }

        /// <summary>
        /// KB numbers to install (if specific updates requested)
        /// </summary>
        public List<string> TargetKbNumbers { get; set; }

        /// <summary>
        /// Whether to auto-reboot after installation
        /// </summary>
        public bool AutoReboot { get; set; }

        /// <summary>
        /// Whether to include Defender updates
        /// </summary>
        public bool IncludeDefenderUpdates { get; set; }

        /// <summary>
        /// Total number of updates found
        /// </summary>
        public int TotalUpdatesFound { get; set; }

        /// <summary>
        /// Number of updates successfully downloaded
        /// </summary>
        public int UpdatesDownloaded { get; set; }

        /// <summary>
        /// Number of updates successfully installed
        /// </summary>
        public int UpdatesInstalled { get; set; }

        /// <summary>
        /// Number of updates that failed
        /// </summary>
        public int UpdatesFailed { get; set; }

        /// <summary>
        /// Successfully installed update IDs
        /// </summary>
        public List<string> SuccessfulUpdateIds { get; set; }

        /// <summary>
        /// Failed update IDs
        /// </summary>
        public List<string> FailedUpdateIds { get; set; }

        /// <summary>
        /// Failure reasons by update ID
        /// </summary>
        public Dictionary<string, string> FailureReasons { get; set; }

        /// <summary>
        /// KB numbers that were successfully installed (for reboot verification)
        /// </summary>
        public List<string> InstalledKbNumbers { get; set; }

        /// <summary>
        /// Whether a reboot is required
        /// </summary>
        public bool RebootRequired { get; set; }

        /// <summary>
        /// Current step in the update process (for progress tracking)
        /// </summary>
        public int CurrentStep { get; set; }

        /// <summary>
        /// Error message if update failed
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Device command ID for tracking from backend
        /// </summary>
        public string DeviceCommandId { get; set; }

        /// <summary>
        /// When reboot was initiated (used to detect failed reboots)
        /// </summary>
        public DateTime? RebootInitiatedTime { get; set; }

        public UpdateState()
        {
            TargetKbNumbers = new List<string>();
            SuccessfulUpdateIds = new List<string>();
            FailedUpdateIds = new List<string>();
            FailureReasons = new Dictionary<string, string>();
            InstalledKbNumbers = new List<string>();
            // Each new state gets a fresh session id and a UTC start time, so a state that is
            // resumed after a reboot must be restored from saved data rather than rebuilt with
            // this constructor.
            SessionId = Guid.NewGuid().ToString();
            StartTime = DateTime.UtcNow;
            // A new session always starts in Idle with step 0 and no LastUpdateTime until
            // UpdateProgress is first called.
            CurrentState = State.Idle;
        }

        /// <summary>
        /// Update state for progress
        /// </summary>
        public void UpdateProgress(State newState, int step = 0)
        {
            // The step is overwritten on every call, and leaving it out resets it to 0, so a
            // caller must pass the step each time it wants it kept.
            CurrentState = newState;
            CurrentStep = step;
            // LastUpdateTime is in UTC, the same as StartTime, so the two can be subtracted
            // directly.
            LastUpdateTime = DateTime.UtcNow;
        }

        /// <summary>
        /// The order of these members fixes their underlying integer values, so reordering them
        /// changes any number that has already been stored or sent.
        /// </summary>
        public enum State
        {
            Idle,
            Searching,
            Downloading,
            Installing,
            WaitingForReboot,
            Rebooting,
            Completed,
            Failed
        }
    }

    /// <summary>
    /// Result of scanning for updates
    /// </summary>
    public class SearchResult
    {
        public bool Success { get; set; }
        public List<UpdateInfo> Updates { get; set; }
        public int TotalUpdatesFound { get; set; }
        public long TotalSizeInBytes { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime SearchTime { get; set; }
        public TimeSpan Duration { get; set; }

        public SearchResult()
        {
            Updates = new List<UpdateInfo>();
            SearchTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Success stays false and the counts stay 0, so ToString reports the exception message
        /// rather than totals. This constructor needs a non-null exception.
        /// </summary>
        public SearchResult(Exception ex)
        {
            Success = false;
            ErrorMessage = ex.Message;
            Updates = new List<UpdateInfo>();
            SearchTime = DateTime.UtcNow;
        }

        public override string ToString()
        {
            if (!Success)
                return $"Search failed: {ErrorMessage}";

            // Megabytes are truncated by integer division, so a search totalling less than 1 MiB
            // shows as 0MB.
            return $"Found {TotalUpdatesFound} updates ({TotalSizeInBytes / 1024 / 1024}MB total)";
        }
    }

    /// <summary>
    /// Result of downloading updates
    /// </summary>
    public class DownloadResult
    {
        public bool Success { get; set; }
        public int TotalUpdates { get; set; }
        public int SuccessfulDownloads { get; set; }
        public int FailedDownloads { get; set; }
        public int AlreadyDownloaded { get; set; }
        public List<string> SuccessfulUpdateIds { get; set; }
        public List<string> FailedUpdateIds { get; set; }
        public Dictionary<string, string> FailureReasons { get; set; }
        public long TotalBytesDownloaded { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime DownloadTime { get; set; }
        public TimeSpan Duration { get; set; }

        public DownloadResult()
        {
            SuccessfulUpdateIds = new List<string>();
            FailedUpdateIds = new List<string>();
            FailureReasons = new Dictionary<string, string>();
            DownloadTime = DateTime.UtcNow;
        }

        /// <summary>
        /// This is the same shape as the default constructor, but with Success false and the
        /// message taken from the exception, so the lists are never null on failure either.
        /// </summary>
        public DownloadResult(Exception ex)
        {
            Success = false;
            ErrorMessage = ex.Message;
            SuccessfulUpdateIds = new List<string>();
            FailedUpdateIds = new List<string>();
            FailureReasons = new Dictionary<string, string>();
            DownloadTime = DateTime.UtcNow;
        }

        public override string ToString()
        {
            if (!Success)
                return $"Download failed: {ErrorMessage}";

            // The figure is SuccessfulDownloads over TotalUpdates, so updates counted in
            // AlreadyDownloaded are not added to the numerator.
            return $"Downloaded {SuccessfulDownloads}/{TotalUpdates} updates ({TotalBytesDownloaded / 1024 / 1024}MB)";
        }
    }

    /// <summary>
    /// Result of installing updates
    /// </summary>
    public class InstallResult
    {
        public bool Success { get; set; }
        public int TotalUpdates { get; set; }
        public int SuccessfulInstalls { get; set; }
        public int FailedInstalls { get; set; }
        public int AlreadyInstalled { get; set; }
        public List<string> SuccessfulUpdateIds { get; set; }
        public List<string> FailedUpdateIds { get; set; }
        public Dictionary<string, string> FailureReasons { get; set; }
        public bool RebootRequired { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime InstallTime { get; set; }
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// KB numbers that were successfully installed (for verification after reboot)
        /// </summary>
        public List<string> InstalledKbNumbers { get; set; }

        /// <summary>
        /// KB numbers that failed to install (for verification after reboot)
        /// </summary>
        public List<string> FailedKbNumbers { get; set; }

        public InstallResult()
        {
            SuccessfulUpdateIds = new List<string>();
            FailedUpdateIds = new List<string>();
            FailureReasons = new Dictionary<string, string>();
            InstalledKbNumbers = new List<string>();
            FailedKbNumbers = new List<string>();
            InstallTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Every collection is created even on failure, so callers can enumerate the KB lists
        /// without null checks.
        /// </summary>
        public InstallResult(Exception ex)
        {
            Success = false;
            ErrorMessage = ex.Message;
            SuccessfulUpdateIds = new List<string>();
            FailedUpdateIds = new List<string>();
            FailureReasons = new Dictionary<string, string>();
            InstalledKbNumbers = new List<string>();
            FailedKbNumbers = new List<string>();
            InstallTime = DateTime.UtcNow;
        }

        public override string ToString()
        {
            if (!Success)
                return $"Installation failed: {ErrorMessage}";

            var rebootInfo = RebootRequired ? " (reboot required)" : "";
            // The text shows successes over the total, and the reboot note appears only when
            // RebootRequired is set.
            return $"Installed {SuccessfulInstalls}/{TotalUpdates} updates{rebootInfo}";
        }
    }

    /// <summary>
    /// Entry from Windows Update history
    /// </summary>
    public class UpdateHistoryEntry
    {
        public string UpdateId { get; set; }
        public string Title { get; set; }
        public List<string> KbArticleIds { get; set; }
        public DateTime Date { get; set; }
        public UpdateHistoryOperation Operation { get; set; }
        public UpdateHistoryResultCode ResultCode { get; set; }
        public string Description { get; set; }

        public UpdateHistoryEntry()
        {
            KbArticleIds = new List<string>();
        }

        /// <summary>
        /// This is true only for a successful installation; uninstalls and partial results both
        /// give false.
        /// </summary>
        public bool WasSuccessfulInstall =>
            Operation == UpdateHistoryOperation.Installation &&
            ResultCode == UpdateHistoryResultCode.Succeeded;

        public override string ToString()
        {
            return $"{Title} - {Operation}: {ResultCode} on {Date}";
        }
    }

    /// <summary>
    /// Result of executing a Windows Update command
    /// </summary>
    public class WindowsUpdateExecutionResult
    {
        /// <summary>
        /// Human-readable result message describing what was accomplished
        /// </summary>
        public string ResultMessage { get; set; }

        /// <summary>
        /// Whether a reboot is pending after the update operation
        /// </summary>
        public bool RebootPending { get; set; }

        /// <summary>
        /// Session ID for tracking across possible reboots
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Whether the overall execution failed (vs succeeded with errors)
        /// </summary>
        public bool Failed { get; set; }

        public WindowsUpdateExecutionResult() { }

        public WindowsUpdateExecutionResult(string resultMessage, bool rebootPending = false, bool failed = false)
        {
            ResultMessage = resultMessage;
            RebootPending = rebootPending;
            Failed = failed;
        }
    }
}
