using java.lang;

namespace com.evsazo.agent.commons.tools
{
	/// <summary>
	/// Random secrets for the device's registration key.
	/// </summary>
	public class EncryptTools : Object
	{
		private const string PASSWORD_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

		/// <summary>
		/// length letters and digits drawn from a cryptographic random source.
		/// </summary>
		public static string generateRandomPassword(int length)
		{
			if (length <= 0)
			{
				return "";
			}
			char[] chars = new char[length];
			byte[] buf = new byte[4];
			using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				for (int i = 0; i < length; i++)
				{
					rng.GetBytes(buf);
					uint v = System.BitConverter.ToUInt32(buf, 0);
					chars[i] = PASSWORD_CHARS[(int)(v % (uint)PASSWORD_CHARS.Length)];
				}
			}
			return new string(chars);
		}
	}
}
