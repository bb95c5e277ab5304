/*
 * Sender type whose constructor sets disable-JSONP true and force-JSONP false.
 */
namespace valmebex.mitavik
{
	public class HttpWebRequestSender : Dynamic
	{
		private bool __disableJsonp;
		private bool __forceJsonp;

		public HttpWebRequestSender()
		{
			__disableJsonp = true;
			__forceJsonp = false;
		}
	}
}
