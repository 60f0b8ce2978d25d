namespace Lanvemex.Components.UI.Dialogs
{
    using Components.Business;
    using Components.Data;
    using Components.Data.PatternData;
    using Components.Data.PatternData.Pattern;
    using Components.Data.PatternData.Shape;
    using Components.Data.PatternData.Start;
    using Components.Data.PatternData.Tables;
    using Components.ViewModelFactory;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Placeholder entry for "nothing selected" in the combine lists. It carries no data: it has no
    /// shapes or grading points, every instance compares as equal, and it never raises ItemChanged.
    /// </summary>
    public class DefaultFabricPieceItemViewModel : BindingBase, ITableItemFabricPieceViewModel
    {
        public string IndicatorText { get; set; }

        public void OnLanguageChanged()
        {
        }

        public bool IsUsed { get; set; }

        public bool IsUsedForSave { get; set; }

        public event EventHandler<EventArgs<TableItemRefFabricPieceProperties>> ItemChanged;

        ITableItemRefBase ITableItemRefBaseViewModel.DataItem
        {
            get
            {
                return this.DataItem;
            }
        }

        public ITableItemRefFabricPiece DataItem { get; set; }

        public Key16 Key { get; set; }

        public int GradationIndex { get; set; }

        public Key16 ParentStitchDensityKey { get; set; }

        public Key16 SelectedGradingPointKey { get; set; }

        public TableKind Kind { get; set; }

        /// <summary>
        /// Always 0, so sorting places the placeholder nowhere in particular.
        /// </summary>
        public int CompareTo(object obj)
        {
            return 0;
        }

        public IEnumerable<ISingleShapeViewModel> GetSingleShapeViewModels()
        {
            yield break;
        }

        public IEnumerable<ITableItemGradingPointViewModel> GetGradingPoints()
        {
            yield break;
        }

        public ushort CountOfPiecesToKnit { get; set; }

        public string Description { get; set; }

        public ushort DistanceLeftRight { get; set; }

        public UnionKeyOrId FillElementId { get; set; }

        public byte GaugeId { get; set; }

        public bool IsPrintShape { get; set; }

        public bool IsShapeWithSeparation { get; set; }

        public bool IsShowAndUseShape { get; set; }

        public DataColor ItemColor { get; set; }

        public KnittingTechnology KnittingTechnology { get; set; }

        public LinkingRowPositionKind LinkingRowPosition { get; set; }

        public Key16 LinkingRowStitchLengthKey { get; set; }

        public IProtectionRowsRef ProtectionRowsRef { get; set; }

        public int RotationAngle { get; set; }

        public SingleShapeKind ShapeKind { get; set; }

        public Guid ShapeTypeControlId { get; set; }

        public IStartDataRef StartDataRef { get; set; }

        public Key16 StitchDensityPatternKey { get; set; }

        public Key16 StitchDensityStartKey { get; set; }

        public short UnevenNumberedWidth { get; set; }

        public Key16 VerticalReferenceGradingPointKey { get; set; }

        public Key16 YarnPatternKey { get; set; }

        public ITableItemGradingPointViewModel OriginGradingPointViewModel { get; set; }

        public ushort Accuracy { get; set; }

        public int Rounding { get; set; }

        public ITableItemGradingPointViewModel VerticalReferenceGradingPointViewModel { get; set; }

        public ITableItemStitchDensityViewModel StitchDensityPatternViewModel { get; set; }

        public ITableItemStitchDensityViewModel StitchDensityStartViewModel { get; set; }

        public IKnittingElementItemViewModel FillKnittingElementViewModel { get; set; }

        public IStartDataRefViewModel StartDataRefViewModel { get; set; }

        public IValidation DescriptionValidation { get; set; }

        public ITableFabricPieceViewModel TableFabricPieceViewModel { get; set; }

        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        /// <summary>
        /// Always null, so callers fall back to showing no thumbnail.
        /// </summary>
        public ISingleShapeViewModel GetSingleShapeViewModel(IShapeSizeItemViewModel shapeSizeItemViewModel)
        {
            return null;
        }

        /// <summary>
        /// Copying the handler is not needed here because the check and call are on the same field;
        /// a handler removed on another thread between them could still fail.
        /// </summary>
        protected virtual void OnItemChanged(EventArgs<TableItemRefFabricPieceProperties> e)
        {
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, e);
            }
        }

        public Position<double> Position { get; set; }

        public string BatchCode { get; set; }

        public Lanvemex.Components.ViewModels.ShapeViewModels.TableItemFabricPieceDataType DataType { get; set; }

        /// <summary>
        /// The piece's original Further measure, kept as set.
        /// </summary>
        public double OriginalFurther { get; set; }

        /// <summary>
        /// The piece's original Nether measure, kept as set.
        /// </summary>
        public double OriginalNether { get; set; }

        /// <summary>
        /// The piece's original Center measure, kept as set.
        /// </summary>
        public double OriginalCenter { get; set; }

        /// <summary>
        /// The piece's original Neck measure, kept as set.
        /// </summary>
        public double OriginalNeck { get; set; }

        /// <summary>
        /// The piece's original AftA measure, kept as set.
        /// </summary>
        public double OriginalAftA { get; set; }

        /// <summary>
        /// The piece's original FrontB measure, kept as set.
        /// </summary>
        public double OriginalFrontB { get; set; }

        /// <summary>
        /// The piece's original ChestA measure, kept as set.
        /// </summary>
        public double OriginalChestA { get; set; }

        /// <summary>
        /// The piece's original ChestC measure, kept as set.
        /// </summary>
        public double OriginalChestC { get; set; }

        /// <summary>
        /// The piece's original TightA measure, kept as set.
        /// </summary>
        public double OriginalTightA { get; set; }

        /// <summary>
        /// The piece's original KneeA measure, kept as set.
        /// </summary>
        public double OriginalKneeA { get; set; }

        /// <summary>
        /// The piece's original Bottom measure, kept as set.
        /// </summary>
        public double OriginalBottom { get; set; }

        /// <summary>
        /// The piece's original Height measure, kept as set.
        /// </summary>
        public double OriginalHeight { get; set; }

        /// <summary>
        /// The piece's original Cn measure, kept as set.
        /// </summary>
        public double OriginalCn { get; set; }

        /// <summary>
        /// The piece's original Cs measure, kept as set.
        /// </summary>
        public double OriginalCs { get; set; }

        /// <summary>
        /// The piece's original Cb measure, kept as set.
        /// </summary>
        public double OriginalCb { get; set; }

        /// <summary>
        /// The piece's original Cm measure, kept as set.
        /// </summary>
        public double OriginalCm { get; set; }

        /// <summary>
        /// The piece's revision, kept as set.
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// The stitch density of a symmetrical piece, kept as set.
        /// </summary>
        public Key16 SymmetricalStitchDensityKey { get; set; }

        /// <summary>
        /// Whether the piece's single shapes are symmetrical, kept as set.
        /// </summary>
        public bool IsSingleShapeSymmetrical { get; set; }

        /// <summary>
        /// The piece's comment, kept as set.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// The default line values handed on to the single shapes, kept as set.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.IDefaultShapeLineValues DefaultShapeLineValue { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 RowRepeatI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchRepeatI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 StitchesI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 WidthI { get; set; }

        /// <summary> Kept as set. </summary>
        public Lanvemex.Components.Data.Key16 CircumferenceI { get; set; }
    }
}
