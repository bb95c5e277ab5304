namespace valmebex.mitavik
{
    /// <summary>
    /// An element that raises frames to the inputs attached to it.
    /// </summary>
    public interface IOutput : IElement
    {
        IInput[] getOutputs();
        IInput getOutput();
    }
}
