namespace SmartRecoveryNet
{
    /// <summary>
    /// The engine's licence state: the registration's name, date and licence count, and the whole
    /// days left while on trial (-1 when unknown or not on trial).
    /// </summary>
    public class RegisterInfo
    {
        public enum State
        {
            trial,
            registered,
            expired
        }

        public string name;
        public string registeredDate;
        public int count;
        public int remainDays;
        public State state;
    }
}
