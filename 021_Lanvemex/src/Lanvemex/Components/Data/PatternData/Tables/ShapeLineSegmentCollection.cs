namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The collection values a template (setter 53) gives a shape line segment: its element id,
    /// whether it is symmetrical, its number of heights and its NOV flag; each keeps what is set.
    /// </summary>
    public sealed class ShapeLineSegmentCollection
    {
        public int ElementId { get; private set; }

        public bool IsSymmetrical { get; private set; }

        public int NumberOfHeights { get; private set; }

        public bool NOV { get; private set; }

        public void SetElementId(int elementId) => ElementId = elementId;

        public void SetIsSymmetrical(bool isSymmetrical) => IsSymmetrical = isSymmetrical;

        public void SetNumberOfHeights(int numberOfHeights) => NumberOfHeights = numberOfHeights;

        public void SetNOV(bool nov) => NOV = nov;
    }
}
