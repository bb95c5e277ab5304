/*
 * Carries a user name and password for a token reset, plus Result and Message strings. The only
 * constructor requires the credentials, and Result and Message stay null until their setters are
 * called.
 */
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
	public class UserProxyResetAuthToken : JsonObject
	{
		private string _username; 
		private string _password;

		private string _result;
		private string _message;


		public string Username
		{
			get { return _username; }
			set { _username = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		public string Result
		{
			get { return _result; }
			set { _result = value; }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		public UserProxyResetAuthToken(string username, string password)
		{
			_username = username;
			_password = password;
		}
	}
}
