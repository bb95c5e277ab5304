namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the ConnectionBind method. It adds nothing to the base.
    /// </summary>
    public class ConnectionBindResponse : ConnectionBindMessage
    {
    }
}
