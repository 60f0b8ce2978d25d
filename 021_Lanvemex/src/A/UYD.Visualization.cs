/*
 * Keeps a shape line item's eleven integer display sizes and a list of child line keys.
 * HasVisualizationData is true once any size is nonzero, and RemoveVisualizationData sets every
 * size back to zero, after which it reads false. Child keys are handed out only as an enumerable
 * and are removed by matching their Key value.
 */
namespace A
{
    using System.Collections.Generic;
    using Lanvemex.Components.Data;

    /// <summary>
    /// The shape line item's display sizes and child line links (the endure line helpers'); each
    /// keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        private readonly List<Key16> childLineKeys = new List<Key16>();

        public int VisualizationLength { get; set; }

        public int VisualizationAngel { get; set; }

        public int VisualizationGroup { get; set; }

        public int VisualizationWidth { get; set; }

        public int VisualizationHeight { get; set; }

        public int VisualizationStitches { get; set; }

        public int VisualizationRows { get; set; }

        public int VisualizationStepCount { get; set; }

        public int VisualizationStepSize { get; set; }

        public int VisualizationStart { get; set; }

        public int VisualizationEnd { get; set; }

        public bool HasVisualizationData
        {
            get
            {
                // Any single nonzero size counts, negatives included; all eleven must be zero for
                // false.
                return VisualizationLength != 0 || VisualizationAngel != 0 || VisualizationGroup != 0 || VisualizationWidth != 0
                    || VisualizationHeight != 0 || VisualizationStitches != 0 || VisualizationRows != 0 || VisualizationStepCount != 0
                    || VisualizationStepSize != 0 || VisualizationStart != 0 || VisualizationEnd != 0;
            }
        }

        public void RemoveVisualizationData()
        {
            VisualizationLength = 0;
            VisualizationAngel = 0;
            VisualizationGroup = 0;
            VisualizationWidth = 0;
            VisualizationHeight = 0;
            VisualizationStitches = 0;
            VisualizationRows = 0;
            VisualizationStepCount = 0;
            VisualizationStepSize = 0;
            VisualizationStart = 0;
            VisualizationEnd = 0;
        }

        public IEnumerable<Key16> Id_ShapeLineRefChildLines
        {
            get { return childLineKeys; }
        }

        public bool RemoveChildLineRef_ShapeLine(Key16 childKey)
        {
            // Only the Key member is compared, so every entry with that Key goes in one call;
            // returns false when nothing matched, as on an empty list.
            return childLineKeys.RemoveAll(k => k.Key == childKey.Key) > 0;
        }
    }
}
