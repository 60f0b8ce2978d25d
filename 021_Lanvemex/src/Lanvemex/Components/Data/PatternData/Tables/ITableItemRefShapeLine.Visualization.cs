using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The shape line's display sizes and child line links that the shape line business's
    /// endure line helpers (ShapeLines' obfuscated piece) read and write; each kept as set.
    /// </summary>
    public partial interface ITableItemRefShapeLine
    {
        int VisualizationLength { get; set; }

        int VisualizationAngel { get; set; }

        int VisualizationGroup { get; set; }

        int VisualizationWidth { get; set; }

        int VisualizationHeight { get; set; }

        int VisualizationStitches { get; set; }

        int VisualizationRows { get; set; }

        int VisualizationStepCount { get; set; }

        int VisualizationStepSize { get; set; }

        int VisualizationStart { get; set; }

        int VisualizationEnd { get; set; }

        /// <summary>
        /// Whether any display size is set.
        /// </summary>
        bool HasVisualizationData { get; }

        /// <summary>
        /// Sets every display size back to zero.
        /// </summary>
        void RemoveVisualizationData();

        /// <summary>
        /// The keys of the line's child lines.
        /// </summary>
        IEnumerable<Key16> Id_ShapeLineRefChildLines { get; }

        /// <summary>
        /// Removes a child line's key; false where the line held none.
        /// </summary>
        bool RemoveChildLineRef_ShapeLine(Key16 childKey);
    }
}
