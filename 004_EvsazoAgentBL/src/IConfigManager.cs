namespace Evsazo.Agent.BL
{
    /// <summary>
    /// Marks a settings store of the agent (ConfigManagerWindows); nothing is called through it.
    /// </summary>
    public interface IConfigManager
    {
    }
}
