using com.fasterxml.jackson.databind;
using java.lang;

namespace com.evsazo.agent.commons.tools
{
	/// <summary>
	/// The JSON the agent exchanges with the server and keeps in its stores, through one shared
	/// Jackson ObjectMapper: beans by their fields, "@class" type names on polymorphic sections
	/// (commands, triggers, policy sections), dates as epoch milliseconds. Failures throw
	/// IOException, as the Jackson calls do.
	/// </summary>
	public class JsonTools : Object
	{
		private static readonly JsonTools instance = new JsonTools();

		private readonly ObjectMapper mapper = new ObjectMapper();

		private readonly ObjectMapper prettyMapper = new ObjectMapper().setIndentOutput(true);

		public static JsonTools get()
		{
			return instance;
		}

		public virtual string ObjToString(object obj)
		{
			return mapper.writeValueAsString(obj);
		}

		/// <summary>
		/// Reads json as the given class; an empty string gives null.
		/// </summary>
		public virtual object StrToObj(string json, Class type)
		{
			if (json == null || json.Trim().Length == 0)
			{
				return null;
			}
			return mapper.readValue(json, type);
		}

		public virtual string toPrityJson(object obj)
		{
			return prettyMapper.writeValueAsString(obj);
		}
	}
}
