using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// Dimensioning item on a fabric piece, driven by either a measurement or a formula key.
	/// </summary>
	public interface ITableItemDimensioningViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefDimensioning>, INotifyPropertyChanged, IComparable
	{
		IShapeDataViewModel ShapeDataViewModel { get; }

		System.Collections.ObjectModel.ReadOnlyObservableCollection<IConcreteDimensioningViewModel> ConcreteDimensioningCollection { get; }

		ISizeSpecificDimensioningViewModel CurrentSizeSpecificDimensioningViewModel { get; }

		Data.Key16 FabricPieceKey { get; set; }

		ITableItemFabricPieceViewModel FabricPieceViewModel { get; }

		/// <summary>
		/// Null means the item does not depend on a formula; IsDependentOnFormula reflects this.
		/// </summary>
		Data.Key16? FormulaKey { get; set; }

		bool IsHorizontal { get; set; }

		/// <summary>
		/// Gets a readable description text of this instance. To be careful of not using this property to stuff used for internal or internal(friend|assembly) logic like mostly in case of switch logic. In that case an int based enum with explicit values filled would be a better choice.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Null means no measurement dependency; IsDependentOnMeasurement reports the same.
		/// </summary>
		Data.Key16? MeasurementKey { get; set; }

		System.Collections.ObjectModel.ReadOnlyObservableCollection<ISizeSpecificDimensioningViewModel> SizeSpecificDimensioningCollection { get; }

		bool IsDependentOnFormula { get; }

		bool IsDependentOnMeasurement { get; }

		ITableItemFormulaViewModel FormulaViewModel { get; }

		ITableItemMeasurementViewModel MeasurementViewModel { get; }

		/// <summary>
		/// Common view of whichever source, measurement or formula, the dimension currently uses.
		/// </summary>
		ITableItemRefMeasurementOrFormulaBaseViewModel MeasurementOrFormulaBaseViewModel { get; }

		ITableDimensioningViewModel TableDimensioningViewModel { get; }

		/// <summary>
		/// Concrete and size-specific data are kept in two read-only collections and change only
		/// through these add, clear and remove methods.
		/// </summary>
		void AddConcreteDimensioningData([NotNull] Data.PatternData.Tables.IConcreteDimensioningData value);

		void AddSizeSpecificDimensioningData([NotNull] Data.PatternData.Tables.ISizeSpecificDimensioningData value);

		void ClearAllConcreteDimensioningData();

		void ClearAllSizeSpecificDimensioningData();

		/// <summary>
		/// Always returns a new instance, which has to be passed to the add method to join the
		/// collection.
		/// </summary>
		[NotNull]
		Data.PatternData.Tables.IConcreteDimensioningData CreateConcreteDimensioningData();

		[NotNull]
		Data.PatternData.Tables.ISizeSpecificDimensioningData CreateSizeSpecificDimensioningData();

		/// <summary>
		/// Returns whether the value was found and removed.
		/// </summary>
		bool RemoveConcreteDimensioningData([NotNull] Data.PatternData.Tables.IConcreteDimensioningData value);

		bool RemoveSizeSpecificDimensioningData([NotNull] Data.PatternData.Tables.ISizeSpecificDimensioningData value);

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefDimensioningProperties>> ItemChanged;

		/// <summary> The countable or virtual stitches formula the used-flag check reads: kept as set. </summary>
		Data.Key16? CountableOrVirtualStitchesFormulaOrIReference { get; set; }
	}
}
