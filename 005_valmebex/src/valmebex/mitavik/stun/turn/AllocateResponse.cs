namespace valmebex.mitavik.stun.turn
{
    /// <summary>
    /// Response side of the Allocate method. It adds nothing to the base.
    /// </summary>
    public class AllocateResponse : AllocateMessage
    {
    }
}
