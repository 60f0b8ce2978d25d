using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members of the single shape business that its line placement (SingleShapeBusiness.LinePlacement.cs) calls: the line
    /// keys of an element turned round, the placement of an inserted line, and the kinds of an
    /// outline key. The sow edge is the seam (a seam line lies beyond it, a line with a fabric
    /// edge type is on it, as SingleShapeBusiness.LinePlacement.cs's mark pass reads it); there is no hatched area.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>Takes a key out of the element's line keys.</summary>
        private static void RemoveLineKey(IShapeElement element, Key16 key)
        {
            element.ShapeLineKeys = element.ShapeLineKeys.Where(k => k.Key != key.Key).ToArray();
        }

        /// <summary>Puts a key at the end of the element's line keys.</summary>
        private static void InsertLineKey(IShapeElement element, Key16 key)
        {
            element.ShapeLineKeys = element.ShapeLineKeys.Concat(new[] { key }).ToArray();
        }

        /// <summary>
        /// Lays out a line inserted beside a main line (SingleShapeBusiness.LinePlacement.cs's ArrangeOtherShapeLines) and gives
        /// the height it ends at: one row above the given one, at the rows' scale.
        /// </summary>
        private double ArrangeShapeMark(double lineY, int standardWidth, double zoomScaleX, double zoomScaleY)
        {
            return lineY + zoomScaleY;
        }

        private bool IsLeftBeyondSowEdgeKey(Key16 key)
        {
            return IsBeyondSowEdgeKey(key, LineLocation.LeftHalf);
        }

        private bool IsRightBeyondSowEdgeKey(Key16 key)
        {
            return IsBeyondSowEdgeKey(key, LineLocation.RightHalf);
        }

        private bool IsLeftSowEdgeKey(Key16 key)
        {
            return IsSowEdgeKey(key, LineLocation.LeftHalf);
        }

        private bool IsRightSowEdgeKey(Key16 key)
        {
            return IsSowEdgeKey(key, LineLocation.RightHalf);
        }

        private bool IsLeftHatchKey(Key16 key)
        {
            return false;
        }

        private bool IsRightHatchKey(Key16 key)
        {
            return false;
        }

        /// <summary>A seam line of the outline on the given half.</summary>
        private bool IsBeyondSowEdgeKey(Key16 key, LineLocation half)
        {
            return TableRefShapeLine.ContainsKey(key) && TableRefShapeLine[key].LineLocationForMainLine == half && TableRefShapeLine[key].IsSeam;
        }

        /// <summary>A line of the outline with a fabric edge type on the given half.</summary>
        private bool IsSowEdgeKey(Key16 key, LineLocation half)
        {
            ITableItemShapeLineViewModel line = IBT.J(aud).TableItemShapeLineCollection.FirstOrDefault(l => l.Key.Key == key.Key);
            return line != null && line.LineLocationForMainLine == half && line.TableItemFabricEdgeTypeValue != FabricEdgeTypeValue.None;
        }
    }
}
