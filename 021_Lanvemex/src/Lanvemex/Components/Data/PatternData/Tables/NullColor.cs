namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// A colour item that stands for an undefined or null colour: it carries the key of the colour
    /// it stands in for, by which the colour assignment checks compare it
    /// (<see cref="Key16.IsUndefinedOrNull"/>).
    /// </summary>
    internal class NullColor
    {
        /// <summary>
        /// The key of the colour this item stands in for.
        /// </summary>
        public ushort ColorItemKeyReference { get; set; }
    }
}
