namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the Connect method. It adds nothing to the base.
    /// </summary>
    public class ConnectResponse : ConnectMessage
    {
    }
}
