using java.lang;

namespace com.evsazo.agent.commons.tools
{
	/// <summary>
	/// Access IDs derived from the device ID: the same device ID always gives the same value. An
	/// empty device ID gives null, so callers fall back to their own default.
	/// </summary>
	public class IdTools : Object
	{
		/// <summary>
		/// Eight lower-case hex characters taken from the SHA-256 digest of the ID.
		/// </summary>
		public static string generateAccessID(string id)
		{
			byte[] digest = Digest(id);
			if (digest == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < 4; i++)
			{
				sb.Append(digest[i].ToString("x2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// length decimal digits taken from the SHA-256 digest of the ID (the digest is re-hashed
		/// when more digits are needed). A null or non-positive length gives null.
		/// </summary>
		public static string generateNumbersOnlyAccessID(string id, Integer length)
		{
			byte[] digest = Digest(id);
			if (digest == null || length == null || length.intValue() <= 0)
			{
				return null;
			}
			int n = length.intValue();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
			{
				while (sb.Length < n)
				{
					foreach (byte b in digest)
					{
						if (sb.Length == n)
						{
							break;
						}
						sb.Append((char)('0' + b % 10));
					}
					digest = sha.ComputeHash(digest);
				}
			}
			return sb.ToString();
		}

		private static byte[] Digest(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return null;
			}
			using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
			{
				return sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(id));
			}
		}
	}
}
