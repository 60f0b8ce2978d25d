/*
 * Holds the values a start configuration edits directly: clamp, comb, pickup-after-press-off and
 * start switches, a fabric type and a pickup knitting element. All members but RowRangeMarks can
 * be set; the marks are only enumerated.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData;
    using System.Collections.Generic;

    public interface IStartConfigDirectValues
    {
        /// <summary>
        /// An IEnumerable gives callers no way to add or remove marks through this interface.
        /// </summary>
        IEnumerable<IRowRangeMarkGroupItem> RowRangeMarks { get; }
        bool IsClampingAtCastOff { get; set; }
        bool IsCombThreadModule { get; set; }
        UnionKeyOrId PickupAfterPressOffKnittingElement { get; set; }
        FabricType SelectedFabricType { get; set; }
        bool UseClamp { get; set; }
        bool UseComb { get; set; }
        bool UsePickupAfterPressOff { get; set; }
        bool UseStart { get; set; }
        bool IsDoublingExceedsSameValueBothSides { get; set; }
    }
}
