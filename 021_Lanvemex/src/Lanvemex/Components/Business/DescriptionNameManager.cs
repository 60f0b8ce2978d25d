namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The tags by which the global status's own commands are told apart.
    /// </summary>
    public static class DescriptionNameManager
    {
        /// <summary>
        /// Tag of the drawing tool echo mode command: no drawing tool of its own
        /// (<see cref="LanvemexCommandTag.TypeToExecute"/> is null).
        /// </summary>
        public static readonly LanvemexCommandTag EchoToolCommandTag = new LanvemexCommandTag();
    }
}
