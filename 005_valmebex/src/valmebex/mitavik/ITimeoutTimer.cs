namespace valmebex.mitavik
{
    /// <summary>
    /// A one-shot timer that calls back after a timeout unless it is stopped first.
    /// </summary>
    public interface ITimeoutTimer
    {
        void start(int timeout);
        bool stop();
    }
}
