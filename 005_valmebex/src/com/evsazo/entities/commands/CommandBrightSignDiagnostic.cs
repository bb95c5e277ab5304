/*
 * Describes a network diagnostic command by an action name and a target host, and builds a
 * readable description from them. createDesc turns known action codes into friendlier words
 * through humanAction and passes unknown codes through unchanged.
 */
using IKVM.Attributes;
using java.lang;
using evsazo.security;

namespace com.evsazo.entities.commands

{


	[System.Serializable]
	public class CommandBrightSignDiagnostic : CommandData
	{
		private const long serialVersionUID = 1L;

		private string action;
		private string host;

		[LineNumberTable(new byte[]
	{
		159, 134, 66, 105, 104, 104
	})]
		public CommandBrightSignDiagnostic(string action, string host)
		{
			this.action = action;
			this.host = host;
		}

		[LineNumberTable(new byte[]
	{
		159, 128, 66, 106, 127, 160, 97, 103,
		103, 103, 103, 103
	})]
		private static string humanAction(string action)
		{

			// Returns an empty string for null so the helper never throws on it; createDesc checks
			// for null itself before calling.
			if (action == null)
			{
				return "";
			}
			switch (action)
			{
				case "ping":
					return "ping";
				case "traceroute":
					return "traceroute";
				case "dns":
					return "DNS lookup";
				case "neighborhood":
					return "network neighborhood";
				case "network-health":
					return "network health";
				// Unrecognized codes pass through as given, e.g. "arp" yields "Network diagnostic:
				// arp".
				default:
					return action;
			}
		}

		[LineNumberTable(new byte[]
	{
		159, 135, 98, 105
	})]
		public CommandBrightSignDiagnostic()
		{

		}

		[LineNumberTable(37)]
		public virtual string getAction()
		{

			return action;
		}

		[LineNumberTable(38)]
		public virtual void setAction(string action)
		{
			this.action = action;
		}

		[LineNumberTable(39)]
		public virtual string getHost()
		{

			return host;
		}

		[LineNumberTable(40)]
		public virtual void setHost(string host)
		{
			this.host = host;
		}

		/// <summary>
		/// Sample instance that pings a fixed host.
		/// </summary>
		[LineNumberTable(44)]
		public override CommandData genMockData() => new CommandBrightSignDiagnostic("ping", "google.com");

		[LineNumberTable(new byte[]
	{
		159, 130, 98, 111, 109, 122
	})]
		public override string createDesc()
		{
			// With action "dns" the result is "Network diagnostic: DNS lookup"; host never appears
			// in the description.
			if (action == null)
			{
				return "Network diagnostic";
			}
			string who = CommandBrightSignDiagnostic.humanAction(action);
			return new StringBuilder().append("Network diagnostic: ").append(who).toString();
		}

		[LineNumberTable(73)]
		public override ACLConsts.PermissionsAC1 getPermission() => ACLConsts.PermissionsAC1.eph;
	}

}
