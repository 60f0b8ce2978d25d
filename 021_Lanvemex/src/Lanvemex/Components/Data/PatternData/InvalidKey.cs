namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The key a <see cref="UnionKeyOrId"/> hands back when it holds no key.
    /// </summary>
    public static class InvalidKey
    {
        /// <summary>
        /// Key 0, which <see cref="UnionKeyOrId.IsEmpty"/> counts as empty.
        /// </summary>
        public static readonly FKey16 FKey16 = Lanvemex.Components.Data.FKey16.Empty;
    }
}
