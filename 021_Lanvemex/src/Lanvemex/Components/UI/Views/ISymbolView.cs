/*
 * Symbol view contract covering zoom, scroll, selection, filtering, drawing and control column
 * visibility for a pattern view. It joins the view, MVVM, cleanup, special selection, change and
 * key-under-mouse contracts and exposes its tables by TableKind. SymbolViewPropertyType names the
 * state a caller may save and restore, and SymbolViewType names the kinds of view.
 */
namespace Lanvemex.Components.UI.Views
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [Guid("25C0AB7B-86DC-4120-85C7-BE8BBA1855C5")]
    public interface ISymbolView : IViewBase, IMVVMAvailable, ICleanup, ISpecialSelectable, IChangeable, IPreviewKeyDownUnderMouse
    {
        #region Public Properties

        /// <summary>
        /// Zoom is held twice, as a double relation and as an int level, so both forms are
        /// available to callers.
        /// </summary>
        double ZoomRelation { get; set; }
        int ZoomLevel { get; set; }
        bool IsCrossHairCursor { get; set; }
        bool IsReadOnly { get; set; }
        bool IsStructureShadesVisible { get; set; }
        /// <summary>
        /// Write-only: the view type can be set but not read back here.
        /// </summary>
        SymbolViewType SymbolViewType { set; }
        IDictionary<TableKind, ITable> Tables { get; }
        double PendingFormOpacity { get; set; }
        /// <summary>
        /// A HashSet, so each ControlDataKind is visible at most once; the Hide and Show column
        /// calls below act on single kinds.
        /// </summary>
        HashSet<ControlDataKind> VisibleControlData { get; set; }
        bool IsSelectedAndMouseModeNone { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Deltas are relative offsets, so 0 and 0 leaves the position as it is.
        /// </summary>
        void Scroll(int deltaX, int deltaY);
        void ZoomDown ();
        void ZoomUp ();
        void StopAutoScroll ();
        void ApplyDrawingInDrawingArea(bool holdEcho);
        void MultiCopy_SetSelectionForBeginning();
        void TestFiltering(int newFilterMode);
        void ClearSelection();
        void LoadKeFilterOptions();
        void InitKeEditorTile (FKey16 keKey, Position<ushort> position);
        void HideControlColumn (ControlDataKind kind);
        void ShowControlColumn (ControlDataKind kind);
        void CollapseControlColumns ();
        void ExpandControlColumns ();

        #endregion Public Methods
    }

    /// <summary>
    /// Extends the keys of StitchNotationPropertyType with color category, shades, zoom relation
    /// and collapsed columns.
    /// </summary>
    public enum SymbolViewPropertyType
    {
        ColorTableCategory,
        StructureShadesVisible,
        ZoomLevel,
        ZoomRelation,
        HScroll,
        VScroll,
        ControlColumnsCollapsed
    }

    /// <summary>
    /// Any, the first member, is the enum's default value 0.
    /// </summary>
    public enum SymbolViewType
    {
        Any,
        Design,
        Expand,
        Technic,
        KnittingElement,
        PatternElement,
        SearchAndReplace
    }
}
