/*
 * Defines an interval kind for automatic runs and the Schedule value type, which pairs a Mode with
 * named timing values.
 */
using System.Collections.Generic;

namespace Zalneren {
	public enum ReAutoType {
		AutoEveryDays=0,
		AutoEveryWeeks,
		AutoEveryMonths,
	}
}
namespace SmartRecoveryNet
{
    public struct Schedule
    {
        public Mode mode;

        /// <summary>
        /// Schedule is a struct, but this field is a reference, so copies of a Schedule share one
        /// dictionary.
        /// </summary>
        public Dictionary<string, object> timing;

        
        public enum Mode
        {
            AutoRecover,
            AutoReserve,
            AutoSave,
            TimingRecover,
            TimingSave
        }
    }
}
