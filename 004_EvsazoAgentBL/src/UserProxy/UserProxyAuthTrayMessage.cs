/*
 * Carries a tray notification as a JsonObject: title, message, an optional help link and an IsKill
 * flag. The constructors fill either the title and message or all three texts, and IsKill stays
 * false until it is set through its property.
 */
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
	class UserProxyAuthTrayMessage : JsonObject
	{
		private string _title, _message, _helpLink;

		private bool _isKill;

		public UserProxyAuthTrayMessage(string title, string message)
		{
			_title = title;
			_message = message;
		}

		public UserProxyAuthTrayMessage(string title, string message, string helpLink)
		{
			_title = title;
			_message = message;
			_helpLink = helpLink;
		}

		/// <summary>
		/// Leaves every text null and IsKill false.
		/// </summary>
		public UserProxyAuthTrayMessage()
		{
		}

		public string HelpLink
		{
			get { return _helpLink; }
			set { _helpLink = value; }
		}

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public bool IsKill
		{
			get { return _isKill; }
			set { _isKill = value; }
		}
	}
}
