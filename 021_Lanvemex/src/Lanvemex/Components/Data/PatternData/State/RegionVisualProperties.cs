namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The visual properties of a state's region, which a copied region takes over from its
    /// source (the state data's region copy). No file of the tree names a property of them, so
    /// there is nothing to copy yet.
    /// </summary>
    internal sealed class RegionVisualProperties
    {
        /// <summary>Takes over the properties of another region's visual properties.</summary>
        public void CopyFrom(RegionVisualProperties source, object context)
        {
        }
    }
}
