/*
 * A command that carries a policy and a trigger; its description tells a kiosk from an ordinary
 * policy and shows a clear label when no policy id is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using ikvm.@internal;
using ikvm.lang;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using Policy = com.valrerel.kiosk.commons.entities.policies.Policy;
	using PermissionsAC1 = global::evsazo.security.ACLConsts.PermissionsAC1;
	using StringUtils = org.apache.commons.lang3.StringUtils;
	
	[Serializable]
	public class CommandSendPolicy : CommandData
	{
		public virtual Trigger getTrigger()
		{
			return trigger;
		}

		public virtual void  setTrigger(Trigger trigger)
		{
			this.trigger = trigger;
		}

		public CommandSendPolicy()
		{
		}

		public virtual Policy getPolicy()
		{
			return this.policy;
		}
		
		public virtual void  setPolicy(Policy policy)
		{
			this.policy = policy;
		}
		public override CommandData genMockData()
		{
			return null;
		}

		public override System.String createDesc()
		{
			System.String desc = "Send policy";
			
			// A whitelist blocking type, compared ignoring case, marks the policy as a kiosk.
			if (this.policy != null)
			{
				// not the best solution..
				bool isWHITE = StringUtils.equalsIgnoreCase(policy.getAppWhiteList().getBlockingType(), "BLOCK_TYPE_WHITE");
				if (isWHITE)
				{
					desc = "Send Kiosk: " + policy.getPolicyName();
				}
				else
				{
					desc = "Send Policy: " + policy.getPolicyName();
				}
			}
			System.String id = this.policy != null ? this.policy.getPolicyId() : null;
			// Checked after the name label, so a null or empty policy id overrides it: a policy
			// named Lobby with no id still yields "Clear Kiosk/Policy".
			if (StringUtils.isEmpty(id))
			{
				desc = "Clear Kiosk/Policy";
			}
			return desc;
		}
		
		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ovg;
		}
		internal Policy policy;
		internal Trigger trigger;
	}
}
