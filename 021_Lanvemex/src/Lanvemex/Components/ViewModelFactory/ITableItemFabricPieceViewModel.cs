using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;
using Lanvemex.Components.Business;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// One fabric piece with its shape, stitch densities, start data and grading points; comparable
	/// for ordering.
	/// </summary>
	public interface ITableItemFabricPieceViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefFabricPiece>, INotifyPropertyChanged, IComparable
	{
		ushort CountOfPiecesToKnit { get; set; }

		/// <summary>
		/// The getter never returns null.
		/// </summary>
		string Description { [NotNull] get; set; }

		ushort DistanceLeftRight { get; set; }

		Data.PatternData.UnionKeyOrId FillElementId { get; set; }

		byte GaugeId { get; set; }

		bool IsPrintShape { get; set; }

		bool IsShapeWithSeparation { get; set; }

		bool IsShowAndUseShape { get; set; }

		/// <summary>
		/// Never null; the same holds for the protection rows and start data references.
		/// </summary>
		[NotNull]
		Data.DataColor ItemColor { get; set; }

		Data.PatternData.KnittingTechnology KnittingTechnology { get; set; }

		Data.PatternData.Tables.LinkingRowPositionKind LinkingRowPosition { get; set; }

		Data.Key16 LinkingRowStitchLengthKey { get; set; }

		[NotNull]
		Data.PatternData.Shape.IProtectionRowsRef ProtectionRowsRef { get; }

		int RotationAngle { get; set; }

		Data.PatternData.Tables.SingleShapeKind ShapeKind { get; set; }

		Guid ShapeTypeControlId { get; set; }

		[NotNull]
		Data.PatternData.Start.IStartDataRef StartDataRef { get; }

		Data.Key16 StitchDensityPatternKey { get; set; }

		Data.Key16 StitchDensityStartKey { get; set; }

		/// <summary>
		/// Signed, unlike DistanceLeftRight, so this value may be negative.
		/// </summary>
		short UnevenNumberedWidth { get; set; }

		Data.Key16 VerticalReferenceGradingPointKey { get; set; }

		Data.Key16 YarnPatternKey { get; set; }

		ITableItemStitchDensityViewModel StitchDensityPatternViewModel { get; }

		ITableItemStitchDensityViewModel StitchDensityStartViewModel { get; }

		IKnittingElementItemViewModel FillKnittingElementViewModel { get; }

		IStartDataRefViewModel StartDataRefViewModel { get; }

		IShapeDataViewModel ShapeDataViewModel { get; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefFabricPieceProperties>> ItemChanged;

		/// <summary>
		/// Returns the single shapes of this piece; GetSingleShapeViewModel picks the one for a
		/// given shape size.
		/// </summary>
		IEnumerable<ISingleShapeViewModel> GetSingleShapeViewModels();

		IEnumerable<ITableItemGradingPointViewModel> GetGradingPoints();

		/// <summary>
		/// Grading point view models resolved from this piece's keys.
		/// </summary>
		ITableItemGradingPointViewModel OriginGradingPointViewModel { get; }

		ITableItemGradingPointViewModel VerticalReferenceGradingPointViewModel { get; }

		IValidation DescriptionValidation { get; }

		ITableFabricPieceViewModel TableFabricPieceViewModel { get; }

		/// <summary>
		/// Gets or sets the accuracy the piece's outline is shown with on the print sheet.
		/// </summary>
		ushort Accuracy { get; set; }

		/// <summary>
		/// Gets the rounding of the piece: a nonzero even rounding turns the direction its control
		/// dimensionings are counted in, an odd one scales their distances.
		/// </summary>
		int Rounding { get; }

		ISingleShapeViewModel GetSingleShapeViewModel(IShapeSizeItemViewModel shapeSizeItemViewModel);

		/// <summary>
		/// The grade the fabric piece is shown in (0 the base grade); kept as set.
		/// </summary>
		int GradationIndex { get; set; }

		/// <summary>
		/// The stitch density the piece's heights are knitted in; kept as set, none while unset.
		/// </summary>
		Data.Key16 ParentStitchDensityKey { get; set; }

		/// <summary>
		/// The grading point selected in the piece (the grading point business resets it when the
		/// point is removed); kept as set.
		/// </summary>
		Data.Key16 SelectedGradingPointKey { get; set; }

		/// <summary>
		/// Gets or sets the position of the piece in the layout (the DXF export's; kept as set).
		/// </summary>
		Data.Position<double> Position { get; set; }

		/// <summary>
		/// Gets or sets the batch code the DXF export names the piece's layers by (kept as set).
		/// </summary>
		string BatchCode { get; set; }

		/// <summary>
		/// Gets or sets the kind of data the piece holds (the DXF export's; kept as set).
		/// </summary>
		Lanvemex.Components.ViewModels.ShapeViewModels.TableItemFabricPieceDataType DataType { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Further measure (its data item's).
		/// </summary>
		double OriginalFurther { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Nether measure (its data item's).
		/// </summary>
		double OriginalNether { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Center measure (its data item's).
		/// </summary>
		double OriginalCenter { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Neck measure (its data item's).
		/// </summary>
		double OriginalNeck { get; set; }

		/// <summary>
		/// Gets or sets the piece's original AftA measure (its data item's).
		/// </summary>
		double OriginalAftA { get; set; }

		/// <summary>
		/// Gets or sets the piece's original FrontB measure (its data item's).
		/// </summary>
		double OriginalFrontB { get; set; }

		/// <summary>
		/// Gets or sets the piece's original ChestA measure (its data item's).
		/// </summary>
		double OriginalChestA { get; set; }

		/// <summary>
		/// Gets or sets the piece's original ChestC measure (its data item's).
		/// </summary>
		double OriginalChestC { get; set; }

		/// <summary>
		/// Gets or sets the piece's original TightA measure (its data item's).
		/// </summary>
		double OriginalTightA { get; set; }

		/// <summary>
		/// Gets or sets the piece's original KneeA measure (its data item's).
		/// </summary>
		double OriginalKneeA { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Bottom measure (its data item's).
		/// </summary>
		double OriginalBottom { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Height measure (its data item's).
		/// </summary>
		double OriginalHeight { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Cn measure (its data item's).
		/// </summary>
		double OriginalCn { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Cs measure (its data item's).
		/// </summary>
		double OriginalCs { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Cb measure (its data item's).
		/// </summary>
		double OriginalCb { get; set; }

		/// <summary>
		/// Gets or sets the piece's original Cm measure (its data item's).
		/// </summary>
		double OriginalCm { get; set; }

		/// <summary>
		/// Gets or sets the piece's revision; a copy starts with 0 (kept as set).
		/// </summary>
		int Revision { get; set; }

		/// <summary>
		/// Gets or sets the stitch density a symmetrical piece takes, chosen beside the pattern's when the piece is created (kept as set).
		/// </summary>
		Data.Key16 SymmetricalStitchDensityKey { get; set; }

		/// <summary>
		/// Gets or sets whether the piece's single shapes are symmetrical, which the business hands on to them (kept as set).
		/// </summary>
		bool IsSingleShapeSymmetrical { get; set; }

		/// <summary>
		/// Gets or sets the piece's comment, which the business hands on to its single shapes (kept as set).
		/// </summary>
		string Comment { get; set; }

		/// <summary>
		/// Gets or sets the default line values the piece hands on to its single shapes (kept as set).
		/// </summary>
		Data.PatternData.Tables.IDefaultShapeLineValues DefaultShapeLineValue { get; set; }

		/// <summary> The formula references the used-flag check reads: kept as set. </summary>
		Data.Key16 RowRepeatI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchRepeatI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchesI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 WidthI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 CircumferenceI { get; set; }
	}
}
