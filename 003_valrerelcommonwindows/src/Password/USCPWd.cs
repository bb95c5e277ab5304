namespace valrerel.common.windows.Password
{
    /// <summary>
    /// Results of the password store. Callers compare the numbers: -3 is a wrong password and -2
    /// means no password has been stored yet.
    /// </summary>
    public class USCPWd
    {
        public enum RET_VALUES
        {
            Success = 0,
            ValidationNotPerformed = -1,
            NoValidDataSource = -2,
            InvalidPassword = -3,
            PasswordBlank = -4
        }
    }
}
