/*
 * Gives LogProvider a sink that drops every log event it is handed.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class NullLogProvider : LogProvider
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 162, 105 })]
		public NullLogProvider() : base()
		{
			return;
		}

		/// <summary>
		/// The event is ignored, so nothing is written and nothing is raised.
		/// </summary>
		[IKVM.Attributes.LineNumberTable(16)]
		protected internal override void doLog(LogEvent logEvent)
		{

		}
	}
}
