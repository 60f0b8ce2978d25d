using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// Grading point of a fabric piece with mirroring, axis and position dependencies.
	/// </summary>
	public interface ITableItemGradingPointViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefGradingPoint>, INotifyPropertyChanged, IComparable
	{
		bool IsMirroredOnVerticalOriginAxis { get; }

		System.Collections.ObjectModel.ReadOnlyObservableCollection<IGradingPointDependencyViewModel> GradingPointDependenciesCollection { get; }

		bool IsOnSymmetryAxis { get; set; }

		Guid ShapeTypeControlId { get; set; }

		IShapeDataViewModel ShapeDataViewModel { get; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefGradingPointProperties>> ItemChanged;

		Data.Key16 FabricPieceKey { get; set; }

		ITableItemFabricPieceViewModel FabricPieceViewModel { get; }

		bool HasMirroringDependency { get; }

		bool HasAxisDependency { get; }

		bool HasPositionDependency { get; }

		bool IsOrigin { get; set; }

		ITableGradingPointViewModel TableGradingPointViewModel { get; }

		/// <summary>
		/// Creates a dependency of the given kind; it joins the collection only through
		/// AddDependency.
		/// </summary>
		Data.PatternData.Tables.IGradingPointDependencyRef CreateDependency(Data.PatternData.Tables.GradingPointDependendyKind kind);

		void AddDependency(Data.PatternData.Tables.IGradingPointDependencyRef dependency);
		void RemoveDependency(Data.PatternData.Tables.IGradingPointDependencyRef dependency);

		/// <summary>
		/// Position information for this point at the given shape size.
		/// </summary>
		ITableItemRefPositionInfoBaseViewModel GetRefPositionInfoBaseVm(IShapeSizeItemViewModel shapeSizeItemViewModel);

		/// <summary>
		/// The shape line of the table that leaves this grading point: the first line, in the table's
		/// order, that the point places (its grading point key); null where no line does.
		/// </summary>
		ITableItemShapeLineViewModel GetOutgoingShapeLine(ITableShapeLineViewModel shapeLineTable);

		bool IsGrouped { get; }

		/// <summary>
		/// Null when the point is not grouped; IsGrouped reports the same.
		/// </summary>
		[CanBeNull]ITableItemGradingPointGroupingViewModel GradingPointGroupingViewModel { get; }

		/// <summary>
		/// The decimal places the point's measures are shown with; kept as set.
		/// </summary>
		Data.PatternData.Shape.GarmentSP Sp { get; set; }

		/// <summary>
		/// The number format of the point's measures, with <see cref="Sp"/> decimal places.
		/// </summary>
		string ReferenceMeasureToString();

		/// <summary>
		/// True when a dependency of another point of the table refers to this point.
		/// </summary>
		bool IsSource { get; }

		/// <summary>
		/// True when the point is no longer an item of its table.
		/// </summary>
		bool IsDeleted { get; }

		/// <summary>
		/// Set where the point is modified for the balance of its shape; the grading point
		/// business then follows its links when it checks a grouping.
		/// </summary>
		bool IsModifyForBalance { get; set; }

		/// <summary>
		/// Gets or sets whether the point holds all placeholders of its piece: the end of the outline where a combined piece joins another (kept as set).
		/// </summary>
		bool AllPlaceholders { get; set; }

		/// <summary>
		/// Gets or sets whether the point lies inside its piece, whose mark the z-order business leaves
		/// out of its ordering (kept as set).
		/// </summary>
		bool IsPointOfInterior { get; set; }

		/// <summary>
		/// Set where the point lies on a line parallel to one picked for it; the grading point
		/// business takes such a point out of its grouping when it moves it. Kept as set; nothing sets it.
		/// </summary>
		bool IsParalellOnPickedButtonLine { get; set; }

		/// <summary>
		/// Gets the eyelet knitting ranges placed at the point (the eyelet placements of its lines).
		/// </summary>
		System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> EyeletKnittingRangePlacementData { get; }

		/// <summary>
		/// Gets or sets whether a tool eyelet knitting range is placed at the point (kept as set).
		/// </summary>
		bool ToolEyeletKnittingRangePlacementData { get; set; }

		/// <summary>
		/// Gets the shape mark knitting ranges placed at the point.
		/// </summary>
		System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> ShapeMarkKnittingRangePlacementData { get; }

		/// <summary>
		/// Gets the right cable knitting ranges placed at the point.
		/// </summary>
		System.Collections.Generic.IEnumerable<IKnittingRangePlacementDataViewModel> RightCableKnittingRangePlacementData { get; }

		/// <summary> Whether the point is flagged as no grading point (a copy of it is refused; kept as set). </summary>
		bool IsNoGradingPoint { get; set; }
	}
}
