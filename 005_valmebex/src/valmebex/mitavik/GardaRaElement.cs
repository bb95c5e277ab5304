namespace valmebex.mitavik
{
    /// <summary>
    /// A media element with an id, a state and a label.
    /// </summary>
    public interface GardaRaElement : IElement
    {
        string getLabel();
        bool getDisabled();
        bool getPersistent();
        string getPipelineJson();
        bool destroy();
        bool getMuted();
        void setMuted(bool value);
    }
}
