/*
 * Dialog contract with ShapeData as its only settable member. Everything else is read-only output:
 * comb and clamp data, a UseComb flag, machine data, and the selected shape sizes and selected
 * fabric piece references as sequences.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("6AE3D8AF-E586-4F2D-9F56-2CFD7851F718")]
    public interface IGradingShapeToPatternDialog : IDialog, ICleanup
    {
        IShapeData                  ShapeData { get; set; }
        ICombAndClampDataRw         CombAndClampData { get; }
        bool                        UseComb { get; }
        IMachineData                MachineData { get; }
        IEnumerable<IShapeSize>    SelectedShapeSizes { get; }
        IEnumerable<ITableItemRefFabricPiece> SelectedSingleShapes { get; }
    }
}
