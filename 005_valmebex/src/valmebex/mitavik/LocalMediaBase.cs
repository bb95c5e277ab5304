namespace valmebex.mitavik
{
    /// <summary>
    /// Base of local media: media whose tracks are captured here. start and stop hand on to the
    /// subclass's doStart and doStop.
    /// </summary>
    public abstract class LocalMediaBase : Media
    {
        protected internal abstract Future doStart();

        protected internal abstract Future doStop();

        public virtual Future start()
        {
            return doStart();
        }

        public virtual Future stop()
        {
            return doStop();
        }
    }
}
