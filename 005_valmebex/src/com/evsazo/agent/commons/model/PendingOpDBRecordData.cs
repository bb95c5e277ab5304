using java.lang;

namespace com.evsazo.agent.commons.model
{
	/// <summary>
	/// One row of the pending-ops queue. The fields are the columns of PendingOpsDBSchema
	/// (OP_ID, OP_DATA, OP_TYPE, OP_ORIGINAL_TIME, OP_LAST_ATTEMPT, OP_TTL, IS_NETWORK,
	/// CURR_WAIT_INTERVAL, OP_MAX_WAIT_INTERVAL, OP_INTERVAL_EXPONENT, OP_CURR_STATE, OP_EXTRA).
	/// </summary>
	public class PendingOpDBRecordData : Object
	{
		public string opID;

		public string opData;

		public string opType;

		public Long opOriginTime;

		public Long opLastAttempt;

		public Long opTTL;

		public int isNetwork;

		public long currWaitInterval;

		public long maxWaitInterval;

		public float intervalExponent;

		public string currState;

		public string extra;

		public override string toString()
		{
			return new StringBuilder().append("PendingOpDBRecordData{opID='").append(opID)
				.append("', opType='").append(opType)
				.append("', opOriginTime=").append(opOriginTime)
				.append(", opLastAttempt=").append(opLastAttempt)
				.append(", opTTL=").append(opTTL)
				.append(", isNetwork=").append(isNetwork)
				.append(", currWaitInterval=").append(currWaitInterval)
				.append(", maxWaitInterval=").append(maxWaitInterval)
				.append(", intervalExponent=").append(intervalExponent)
				.append(", currState='").append(currState)
				.append("', extra='").append(extra)
				.append("'}").toString();
		}
	}
}
