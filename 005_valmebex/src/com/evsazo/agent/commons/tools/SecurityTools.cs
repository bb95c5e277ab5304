/*
 * generateRandomSalt fills the caller's array in place with cryptographic random bytes and returns
 * that same array. sanitizeValidPath resolves a path to its canonical form and discards the
 * result, so only an IOException from that resolution reaches the caller.
 */
using java.io;

namespace com.evsazo.agent.commons.tools
{

    public class SecurityTools : java.lang.Object
    {
        public static string sanitizeJSON(string val)
        {

            return val;
        }

        public static byte[] generateRandomSalt(byte[] SALT)
        {
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(SALT);
            }
            return SALT;
        }

        public SecurityTools()
        {
        }

        public static string sanitizeCommand(string cmd)
        {
            return cmd;
        }

        public static void sanitizeValidPath(string path)
        {
            File file = new File(path);
            file.getCanonicalPath();
        }
    }
}
