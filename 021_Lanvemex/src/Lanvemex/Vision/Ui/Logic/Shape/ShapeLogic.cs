using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Vision.Ui.Logic.Shape
{
    /// <summary>
    /// The static line helpers of the shape logic that the shape link logic (ShapeLogic.Links.cs)
    /// calls; the shape logic itself is the hub (PatternBusiness). Each hands on to the line's or
    /// mark's own member of the same meaning.
    /// </summary>
    internal static class ShapeLogic
    {
        /// <summary>Gives a mark the values of another shape data's mark.</summary>
        internal static void SetRefShapeLine(ITableItemRefShapeMark source, ITableItemRefShapeMark target, bool withKey)
        {
            source.CopyAttributesTo(target);
        }

        /// <summary>Gives a (sub) line the values of another shape data's line.</summary>
        internal static void SetRefShapeLine(ITableItemRefShapeLine source, ITableItemRefShapeLine target, bool withKey)
        {
            source.CopyAttributesTo(target);
        }

        /// <summary>Copies a line's values onto the line that takes its place.</summary>
        internal static void CopyRefShapeLine(ITableItemRefShapeLine source, ITableItemRefShapeLine target)
        {
            source.CopyAttributesTo(target);
        }

        /// <summary>Copies the formulas a line uses onto another line.</summary>
        internal static void CopyFormulas(IList<Key16> source, IList<Key16> target)
        {
            target.Clear();
            foreach (Key16 formula in source)
            {
                target.Add(formula);
            }
        }

        /// <summary>Sets a line's main line type.</summary>
        internal static void SetShapeMainLineType(ITableItemShapeLineViewModel line, ShapeMainLineType type)
        {
            line.ShapeMainLineType = type;
        }

        /// <summary>
        /// The key of the sub line at the segment index under a line's main number (main × 100 +
        /// sub, as the shape line table builds its keys).
        /// </summary>
        internal static Key16 GetSubkey(Key16 key, ShapeMainLineType segmentType, ushort segmentIndex)
        {
            return key.CreateShapeLineKey(key.GetShapeLineMainNumber(), segmentIndex);
        }
    }

    /// <summary>
    /// The shape type control ids of the neck and the turtle neck, the variations whose lines the
    /// shape link logic marks.
    /// </summary>
    internal static class GlobalIds
    {
        internal const string MainLineTypeNeck = "61eccaad-12de-4470-978e-dad606e9524c";

        internal const string MainLineTypeTurtleNeck = "7d599460-44a3-47bb-b9b5-956d20408cfb";
    }
}
