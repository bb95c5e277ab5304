/*
 * Carries a message box request as a JsonObject: title, message and a MessageBoxIcon. Each
 * property is a plain get/set over its field.
 */
using System.Windows.Forms;
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
	class UserProxyAuthTrayMessageBox : JsonObject
	{
		private string _title, _message;

		private MessageBoxIcon _icon;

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

		public MessageBoxIcon Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		public UserProxyAuthTrayMessageBox(string title, string message, MessageBoxIcon icon)
		{
			_title = title;
			_message = message;
			_icon = icon;
		}

		/// <summary>
		/// The icon keeps its default value, MessageBoxIcon.None.
		/// </summary>
		public UserProxyAuthTrayMessageBox(string title, string message)
		{
			_title = title;
			_message = message;
		}

		public UserProxyAuthTrayMessageBox()
		{
		}
	}
}
