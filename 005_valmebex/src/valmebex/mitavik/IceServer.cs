/*
 * Holds one ICE server entry: a STUN or TURN URL with optional username and password. Host, port,
 * transport and security flags are not stored; they are worked out from the URL text on each call.
 * The two public constructors normalize the URL. The credential overload forces a TURN scheme, and
 * the URL-only overload forces a STUN scheme and a UDP transport query. JSON conversion runs
 * through JsonSerializer and the helper classes beside this one: fromJson fills a blank instance
 * key by key, and toJson writes url, username and password. The IP address fields are separate
 * from the URL, and each of their getters fills itself from the other lazily.
 */
#pragma warning disable 1591
namespace valmebex.mitavik
{
	using global::System;
	
	public class IceServer : global::java.lang.Object
	{
		/// <summary>
		/// Single address and address list. They are written only through the internal setters and
		/// are never read by URL parsing or JSON conversion.
		/// </summary>
		private string __ipAddress;
		private string[] __ipAddresses;
		private string _password;
		/// <summary>
		/// The getIs* methods call string methods on this directly, so they need it set. getHost
		/// and getPort accept null and return null and 3478.
		/// </summary>
		private string _url;
		private string _username;
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(184)]
		public virtual string getUrl()
		{
			return _url;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 117, 130, 113, 150 })]
		internal virtual string[] getIPAddresses()
		{
			// Wraps a lone address into a one-element array and caches it, so a later setIPAddress
			// call no longer changes what this returns. If neither field is set, it returns null.
			if (__ipAddresses == null && __ipAddress != null)
			{
				__ipAddresses = new string[] { __ipAddress };
			}
			return __ipAddresses;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 119, 162, 127, 0, 143 })]
		internal virtual string getIPAddress()
		{
			// Mirrors getIPAddresses: it takes and caches the first list entry when no single
			// address was set. An empty list leaves the result null.
			if (__ipAddress == null && __ipAddresses != null && __ipAddresses.Length > 0)
			{
				__ipAddress = __ipAddresses[0];
			}
			return __ipAddress;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(141)]
		public virtual bool getIsTurn()
		{
			// The prefix checks are ordinal, so an upper-case "TURN:" does not count.
			if (!getUrl().StartsWith("turn:", global::System.StringComparison.Ordinal) && !getUrl().StartsWith("turns:", global::System.StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(193)]
		public virtual string getUsername()
		{
			return _username;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 66, 99, 99, 104, 104, 112, 109, 104 })]
		public virtual int getPort()
		{
			// Only the port half of parseAddress is used. For example, "turn:h:5349?transport=tcp"
			// gives 5349, while "stun:h" falls back to 3478.
			int portValue = default(int);
			Holder host = new Holder(null);
			IntegerHolder port = new IntegerHolder(portValue);
			IceServer.parseAddress(getUrl(), host, port);
			portValue = port.getValue();
			return portValue;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(159)]
		public virtual string getPassword()
		{
			return _password;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(123)]
		public virtual bool getIsStun()
		{
			// Uses the same ordinal prefix rule as getIsTurn, here for the two STUN schemes.
			if (!getUrl().StartsWith("stun:", global::System.StringComparison.Ordinal) && !getUrl().StartsWith("stuns:", global::System.StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 121, 66, 99, 99, 104, 104, 112, 109, 104 })]
		public virtual string getHost()
		{
			// Returns part 0 from parseAddress with the scheme and query removed. For example,
			// "turn:h:5349?transport=tcp" gives "h".
			string hostValue = null;
			int portValue = default(int);
			Holder host = new Holder(null);
			IntegerHolder port = new IntegerHolder(portValue);
			IceServer.parseAddress(getUrl(), host, port);
			hostValue = (string)host.getValue();
			portValue = port.getValue();
			return hostValue;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 69, 162, 104 })]
		internal virtual void setIPAddresses(string[] value)
		{
			__ipAddresses = value;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(132)]
		public virtual bool getIsTcp()
		{
			// Anything not ending exactly in "?transport=udp" counts as TCP. A URL with no
			// transport query therefore reports true from both getIsTcp and getIsUdp.
			if (getUrl().EndsWith("?transport=udp", global::System.StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(114)]
		public virtual bool getIsSecure()
		{
			// Only the "stuns:" and "turns:" schemes count as secure; the transport query plays no
			// part.
			if (!getUrl().StartsWith("stuns:", global::System.StringComparison.Ordinal) && !getUrl().StartsWith("turns:", global::System.StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 70, 162, 104 })]
		internal virtual void setIPAddress(string value)
		{
			__ipAddress = value;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(150)]
		public virtual bool getIsUdp()
		{
			// This is the mirror of getIsTcp: only a URL ending in "?transport=tcp" is excluded.
			if (getUrl().EndsWith("?transport=tcp", global::System.StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Lets IceServerCreator, which passes null, reach the private parameterless constructor.
		/// The argument only selects this overload, so every field stays null until properties are
		/// assigned.
		/// </summary>
		[global::System.Diagnostics.DebuggerHiddenAttribute()]
		[global::IKVM.Attributes.LineNumberTable(8)]
		internal IceServer(IceServerCreator creator)
			: this()
		{
		}
		
		/// <summary>
		/// Stores the value as given. Scheme prefixing and transport suffixing happen only in the
		/// public constructors, so a URL arriving through assignUrl keeps its original form.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 67, 162, 104 })]
		private void setUrl(string value)
		{
			_url = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 68, 162, 104 })]
		private void setPassword(string value)
		{
			_password = value;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 66, 162, 104 })]
		private void setUsername(string value)
		{
			_username = value;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 86, 162, 105 })]
		private IceServer()
		{
		}
		
		/// <summary>
		/// Splits a server URL into host and port, writing the results into the holders. The
		/// holders are reset first to null and 3478, so a null address or one without a port leaves
		/// those defaults. It drops the query, strips a known scheme, then either handles a
		/// bracketed host or splits on ':'. For example, "turn:h:5349?transport=tcp" becomes
		/// "h:5349", giving host "h" and port 5349.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.Signature("(Ljava/lang/String;Lfm/mitavik/Holder<Ljava/lang/String;>;Lfm/mitavik/IntegerHolder;)Z")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 79, 162, 104, 108, 100, 131, 118, 127, 22, 150, 110, 114, 149, 147, 106, 138, 106, 143 })]
		private static bool parseAddress(string address, Holder host, IntegerHolder port)
		{
			host.setValue(null);
			port.setValue(3478);
			string[] parts = null;
			if (address == null)
			{
				return false;
			}
			// Drops everything from the first '?' so the transport query never ends up in the port
			// text.
			address = StringExtensions.split(address, new char[] { '?' })[0];
			if (address.StartsWith("stun:", global::System.StringComparison.Ordinal) || address.StartsWith("stuns:", global::System.StringComparison.Ordinal) || address.StartsWith("turn:", global::System.StringComparison.Ordinal) || address.StartsWith("turns:", global::System.StringComparison.Ordinal))
			{
				// Cuts through the first colon only. An unrecognized prefix stays in place and is
				// then split as though it were the host.
				address = address.Substring(StringExtensions.indexOf(address, ":") + 1);
			}
			if (address.StartsWith("[", global::System.StringComparison.Ordinal))
			{
				// Drops the leading '[' and splits on ']', so part 0 is the host from inside the
				// brackets.
				address = StringExtensions.substring(address, 1, address.Length - 1);
				parts = StringExtensions.split(address, new char[] { ']' });
				// The text after ']' begins with ':', which is removed before parsing. A bare
				// bracketed host yields one part and keeps the default port.
				if (parts.Length > 1 && parts[1].StartsWith(":", global::System.StringComparison.Ordinal))
				{
					parts[1] = parts[1].Substring(1);
				}
			}
			else
			{
				parts = StringExtensions.split(address, new char[] { ':' });
			}
			// Any part that is missing keeps the default written at the top.
			if (parts.Length > 0)
			{
				host.setValue(parts[0]);
			}
			if (parts.Length > 1)
			{
				port.setValue(IceServer.parsePort(parts[1]));
			}
			return true;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 72, 66, 99, 104, 105, 104, 100, 131 })]
		private static int parsePort(string portString)
		{
			int portValue = default(int);
			IntegerHolder value = new IntegerHolder(portValue);
			// parsed is just a 0/1 flag from the try-parse call; the number itself comes back
			// through the holder.
			int parsed = (ParseAssistant.tryParseIntegerValue(portString, value) ? 1 : 0);
			portValue = value.getValue();
			if (parsed != 0)
			{
				return portValue;
			}
			return IceServer.getDefaultPort();
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(332)]
		public static string toJson(global::valmebex.mitavik.IceServer iceServer)
		{
			// IceServerJsonWriter copies only the non-null url, username and password into the
			// object, so IP addresses are never written.
			return JsonSerializer.serializeObject(iceServer, new IceServerJsonWriter(iceServer));
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(23)]
		public static global::valmebex.mitavik.IceServer fromJson(string iceServerJson)
		{
			// IceServerCreator supplies a blank instance that skips constructor validation, and
			// IceServerPropertySetter fills it key by key. A parsed server may therefore lack
			// credentials or a scheme prefix.
			return (global::valmebex.mitavik.IceServer)JsonSerializer.deserializeObject(iceServerJson, new IceServerCreator(), new IceServerPropertySetter());
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 129, 162, 237, 72, 100, 131 })]
		public static global::valmebex.mitavik.IceServer[] fromJsonArray(string iceServersJson)
		{
			// Each element is parsed through IceServerJsonParser, which calls fromJson.
			global::java.util.ArrayList iceServers = JsonSerializer.deserializeObjectArray(iceServersJson, new IceServerJsonParser());
			// A null list is passed on as null rather than as an empty array.
			if (iceServers == null)
			{
				return null;
			}
			// The zero-length IceServer array only supplies the element type; toArray returns an
			// array sized to the list.
			return (global::valmebex.mitavik.IceServer[])iceServers.toArray((object[])new IceServer[0]);
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(75)]
		public static int getDefaultPort()
		{
			// Matches the literal that parseAddress resets the port to, so the two must be changed
			// together.
			return 3478;
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 91, 98, 105, 100, 150, 100, 150, 100, 150, 123, 150, 123, 142, 104, 104, 106 })]
		public IceServer(string url, string username, string password)
		{
			// All three arguments are required; empty strings still pass these checks.
			if (url == null)
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("URL cannot be null."));
			}
			if (username == null)
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Username cannot be null."));
			}
			if (password == null)
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("Password cannot be null."));
			}
			// A STUN scheme is refused because this overload always carries credentials. Any other
			// input is treated as TURN, so "h:3478" becomes "turn:h:3478". No transport query is
			// added here.
			if (url.StartsWith("stun:", global::System.StringComparison.Ordinal) || url.StartsWith("stuns:", global::System.StringComparison.Ordinal))
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("STUN servers do not have a username or password."));
			}
			if (!url.StartsWith("turn:", global::System.StringComparison.Ordinal) && !url.StartsWith("turns:", global::System.StringComparison.Ordinal))
			{
				url = StringExtensions.format("turn:{0}", url);
			}
			setUrl(url);
			setUsername(username);
			setPassword(password);
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 83, 98, 105, 100, 150, 123, 150, 123, 142, 126, 142, 106 })]
		public IceServer(string url)
		{
			if (url == null)
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("URL cannot be null."));
			}
			// TURN URLs are refused because this overload has no credentials.
			if (url.StartsWith("turn:", global::System.StringComparison.Ordinal) || url.StartsWith("turns:", global::System.StringComparison.Ordinal))
			{
				throw new global::java.lang.RuntimeException(new global::java.lang.Exception("TURN servers require a username and password."));
			}
			// A missing scheme becomes STUN, so "h" turns into "stun:h" and then, below,
			// "stun:h?transport=udp".
			if (!url.StartsWith("stun:", global::System.StringComparison.Ordinal) && !url.StartsWith("stuns:", global::System.StringComparison.Ordinal))
			{
				url = StringExtensions.format("stun:{0}", url);
			}
			// This is a contains check, so an existing "?transport=" query is kept whatever its
			// value.
			if (!url.Contains("?transport="))
			{
				url = StringExtensions.format("{0}?transport=udp", url);
			}
			setUrl(url);
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(319)]
		public virtual string toJson()
		{
			return global::valmebex.mitavik.IceServer.toJson(this);
		}
		
		[global::System.Diagnostics.DebuggerHiddenAttribute()]
		[global::IKVM.Attributes.LineNumberTable(8)]
		internal static void assignUsername(IceServer iceServer, string value)
		{
			iceServer.setUsername(value);
		}
		
		[global::System.Diagnostics.DebuggerHiddenAttribute()]
		[global::IKVM.Attributes.LineNumberTable(8)]
		internal static void assignPassword(IceServer iceServer, string value)
		{
			iceServer.setPassword(value);
		}
		
		[global::System.Diagnostics.DebuggerHiddenAttribute()]
		[global::IKVM.Attributes.LineNumberTable(8)]
		internal static void assignUrl(IceServer iceServer, string value)
		{
			iceServer.setUrl(value);
		}
		
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		[global::IKVM.Attributes.LineNumberTable(357)]
		public static string toJsonArray(global::valmebex.mitavik.IceServer[] iceServers)
		{
			// Each element is serialized by IceServerJsonFormatter, which calls the static toJson.
			return JsonSerializer.serializeObjectArray(iceServers, new IceServerJsonFormatter());
		}
	}
}
#pragma warning restore 1591
