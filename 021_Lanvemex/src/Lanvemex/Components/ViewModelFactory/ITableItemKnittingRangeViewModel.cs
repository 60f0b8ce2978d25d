using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// Knitting range entry with main and sub items, colours, stitch settings and a height.
	/// </summary>
	public interface ITableItemKnittingRangeViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefKnittingRange>, INotifyPropertyChanged, IComparable
	{
		Data.Key16 AdditionalYarnColor1Key { get; set; }

		IColorItemViewModel AdditionalYarnColor1ViewModel { get; }

		Data.Key16 AdditionalYarnColor2Key { get; set; }

		IColorItemViewModel AdditionalYarnColor2ViewModel { get; }

		Data.Key16 AdditionalYarnColor3Key { get; set; }

		IColorItemViewModel AdditionalYarnColor3ViewModel { get; }

		/// <summary>
		/// Excluded from XML serialization and never null.
		/// </summary>
		[NotNull]
		[XmlIgnore]
		Data.PatternData.State.IControlDataBaseRw[] ControlData { get; set; }

		string Description { [NotNull] get; set; }

		int Factor { get; set; }

		Data.PatternData.UnionKeyOrId FillId { get; set; }

		IKnittingElementItemViewModel FillKnittingElementItemViewModel { get; }

		/// <summary>
		/// The height may come from a formula key, a measurement key, a stitch count or a linear
		/// length; all are nullable.
		/// </summary>
		Data.Key16? HeightByFormulaKey { get; set; }

		ITableItemFormulaViewModel HeightByFormulaViewModel { get; }

		Data.Key16? HeightByMeasurementKey { get; set; }

		ITableItemMeasurementViewModel HeightByMeasurementViewModel { get; }

		int? HeightInStitches { get; set; }
		/// <summary>
		/// Whether the height in stitches worked out from a measurement or formula is rounded up to an even count.
		/// </summary>
		bool RequiresEvenHeightInStitches { get; set; }

		int Index { get; set; }

		/// <summary>
		/// IsMainItem and IsSubItem classify the entry; GetMainItem returns the main entry of this
		/// one.
		/// </summary>
		bool IsMainItem { get; }

		bool IsRoundedOnTours { get; set; }

		bool IsSubItem { get; }

		[NotNull]
		Data.DataColor ItemColor { get; set; }

		Data.PatternData.Tables.KnittingRangeEnd? KnittingRangeEnd { get; set; }

		double? LinearHeightInCm { get; set; }

		ushort MainIndex { get; }

		IShapeDataViewModel ShapeDataViewModel { get; }

		Data.Key16 StitchDensityKey { get; set; }

		ITableItemStitchDensityViewModel StitchDensityViewModel { get; }

		Data.Key16 StitchLengthFrontKey { get; set; }

		ITableItemStitchLengthViewModel StitchLengthFrontViewModel { get; }

		Data.Key16 StitchLengthRearKey { get; set; }

		ITableItemStitchLengthViewModel StitchLengthRearViewModel { get; }

		ushort SubIndex { get; }

		System.Collections.ObjectModel.ReadOnlyObservableCollection<ITableItemKnittingRangeViewModel> SubTableItemKnittingRangeCollection { get; }

		Data.Key16 YarnColorKey { get; set; }

		IColorItemViewModel YarnColorViewModel { get; }

		ITableKnittingRangeViewModel TableKnittingRangeViewModel { get; }

		/// <summary>
		/// Returns the places where this range is used as a list.
		/// </summary>
		IList<IKnittingRangePlacementDataViewModel> GetKnittingRangeUsages();

		ITableItemKnittingRangeViewModel GetMainItem();

		/// <summary>
		/// The knitting range business's values of a range: those handed from a main range to its
		/// first sub range (its data's), the knitting courses it works out, and the bind-off edges
		/// that make a bind-off range (none set here).
		/// </summary>
		Data.Key16? StartSyringeId { get; set; }

		Data.Key16? EndSyringeId { get; set; }

		Data.Key16 YarnId { get; set; }

		Data.Key16 YarnCarrierId { get; set; }

		Data.Key16 TakeDownId { get; set; }

		Data.Key16 SpeedId { get; set; }

		double? NumberOfKnittingCourses { get; set; }

		Data.Key16? BindOffStartEdge { get; set; }

		Data.Key16? BindOffEndEdge { get; set; }

		/// <summary>
		/// Gets whether the range is the mirror of another range, and that range.
		/// </summary>
		bool IsMirroring { get; }

		ITableItemKnittingRangeViewModel TableItemMirrorKnittingRangeViewModel { get; }

		/// <summary>
		/// Gets the fabric pieces the range's placements lie on: that of the first placement and
		/// that of the last.
		/// </summary>
		ITableItemFabricPieceViewModel TopTableItemFabricPieceViewModel { get; }

		ITableItemFabricPieceViewModel BottomTableItemFabricPieceViewModel { get; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefKnittingRangeProperties>> ItemChanged;

		/// <summary> The used-flag check's references, which the knitting range holds nowhere else: kept as set. </summary>
		Data.Key16 StartRowFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 EndRowFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchChangeCountFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16? StitchCountUnknownOrCountTo { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16? StitchInterval { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchIntervalFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 RangeNeedleOpertationFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchPositionFromFormulaOrI { get; set; }

		/// <summary> Kept as set. </summary>
		Data.Key16 StitchPositionToFormulaOrI { get; set; }
		/// <summary>The user's key of the range, by which its range attribute entries are grouped (kept as set).</summary>
		Data.Key16 UserKey { get; set; }

		/// <summary>The number of the range's target row, handed to its range attribute entry (kept as set).</summary>
		int TargetRowNumber { get; set; }

		/// <summary>The colour keys a margin of the range counts its courses for, on the left, the right and the centre (kept as set).</summary>
		Data.Key16 Left { get; set; }
		Data.Key16 Right { get; set; }
		Data.Key16 Center { get; set; }
	}
}
