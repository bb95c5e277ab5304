namespace valmebex.mitavik
{
    /// <summary>
    /// An element that takes frames from the outputs it is attached to.
    /// </summary>
    public interface IInput : IElement
    {
        IOutput[] getInputs();
        IOutput getInput();
    }
}
