namespace valmebex.mitavik
{
    /// <summary>
    /// The licence the library runs under. Nothing in this build installs one, so there is no
    /// current licence and checkKey refuses every start that stands behind it.
    /// </summary>
    public class License : java.lang.Object
    {
        private static License __current;

        private string __accountId;

        public static License getCurrent()
        {
            return __current;
        }

        public virtual string getAccountId()
        {
            return this.__accountId;
        }

        public static void checkKey()
        {
            License current = getCurrent();
            if (current == null)
            {
                throw new java.lang.RuntimeException("No license key is set. A valid license key is required.");
            }
        }
    }
}
