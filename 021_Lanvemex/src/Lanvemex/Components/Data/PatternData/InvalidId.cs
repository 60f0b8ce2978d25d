namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The identifier that stands for no identifier.
    /// </summary>
    public static class InvalidId
    {
        /// <summary>
        /// Guid.Empty, which <see cref="UnionKeyOrId.IsEmpty"/> treats as unset.
        /// </summary>
        public static readonly System.Guid Guid = System.Guid.Empty;
    }
}
