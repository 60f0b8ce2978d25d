namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Ids under which a failed publish is reported; each is the name it stands for.
    /// </summary>
    public static class LanvemexErrorIds
    {
        /// <summary>
        /// The help page asked for could not be shown.
        /// </summary>
        public const string DITStartPageNotFound = nameof(DITStartPageNotFound);
    }
}
