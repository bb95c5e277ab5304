/*
 * Reads a Java Properties set from a URL inside a PrivilegedAction, with URL caching turned off.
 * run returns the loaded Properties, or null when the connection gives no stream or reading fails.
 * A failure is logged as a raw diagnostic only when diagnostics are on.
 */
using ikvm.@internal;
using java.io;
using java.lang;
using java.net;
using java.security;
using java.util;

namespace org.apache.commons.logging
{
	internal sealed class LoadPropertiesAction : Object, PrivilegedAction
	{
		private URL url;

		internal LoadPropertiesAction(URL url)
		{
			this.url = url;
		}

		public object run()
		{
			InputStream stream = null;
			try
			{
				URLConnection uRLConnection = url.openConnection();
				uRLConnection.setUseCaches(false);
				stream = uRLConnection.getInputStream();
				if (stream != null)
				{
					Properties properties = new Properties();
					properties.load(stream);
					stream.close();
					// Nulled after the explicit close so the finally block does not close the
					// stream a second time.
					stream = null;
					return properties;
				}
			}
			catch (IOException)
			{
				if (LogFactory.isDiagnosticsEnabled())
				{
					LogFactory.logRawDiagnostic(new StringBuffer().append("Unable to read URL ").append(url).toString());
				}
			}
			finally
			{
				if (stream != null)
				{
					try
					{
						stream.close();
					}
					catch (IOException)
					{
						if (LogFactory.isDiagnosticsEnabled())
						{
							LogFactory.logRawDiagnostic(new StringBuffer().append("Unable to close stream for URL ").append(url).toString());
						}
					}
				}
			}
			return null;
		}
	}
}
