namespace Lanvemex.Components.UI
{
    /// <summary>The priority of a command's input: a primary command or an operational (drawing tool) one.</summary>
    public enum LanvemexInputCommandPriority
    {
        Primary,
        Operational,
    }
}
