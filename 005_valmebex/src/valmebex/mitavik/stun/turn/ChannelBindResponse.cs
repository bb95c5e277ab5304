namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the ChannelBind method. It adds nothing to the base.
    /// </summary>
    public class ChannelBindResponse : ChannelBindMessage
    {
    }
}
