/*
 * Value-type snapshot that pairs a settled class, its health, reason and start time with a pending
 * candidate class and its streak count.
 */
using System;

namespace Evsazo.Agent.BL.Services.ScreenClass
{
    public struct StableView
    {
        public string StableClass;
        public bool StableHealthy;
        public string StableReason;
        public DateTime StableSince;
        public string SuspectClass;
        public int SuspectStreak;
        public bool ConfirmationWanted;
    }
}
