namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The visual properties of a state's region, which a copied region takes over from its
    /// source (the state data's region copy). They have no property, so there is nothing to copy.
    /// </summary>
    internal sealed class RegionVisualProperties
    {
        /// <summary>Takes over the properties of another region's visual properties.</summary>
        public void CopyFrom(RegionVisualProperties source, object context)
        {
        }
    }
}
