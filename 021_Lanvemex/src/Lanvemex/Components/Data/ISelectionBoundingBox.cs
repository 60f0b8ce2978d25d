/*
 * Declares one method that returns a System.Drawing Rectangle bounding a selection, taking rows, a
 * position, a racking limit and a mode flag.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data
{
    /// <summary> Calculates selection bounding box. </summary>
    [Guid("8CF9E734-2EE0-4578-8940-1440BEE9E4E6")]
    public interface ISelectionBoundingBox
    {
        Rectangle GetBoundingBox(IRowData[] rows, Position<int> position, int maxRacking, bool isRackingMode);
    }
}
