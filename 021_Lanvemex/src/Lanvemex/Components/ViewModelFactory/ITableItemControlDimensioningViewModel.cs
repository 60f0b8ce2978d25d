/*
 * Contract for a control dimensioning item between two grading points: start and end keys with
 * their grading point view models, a horizontal flag, an offset, and the owning shape and table
 * view models. Its size-specific data is exposed as a read-only observable collection, so callers
 * change it through the add, clear and remove methods.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface ITableItemControlDimensioningViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefControlDimensioning>, INotifyPropertyChanged, IComparable
    {
        Data.Key16 EndGradingPointKey { get; set; }

        ITableItemGradingPointViewModel EndGradingPointViewModel { get; }

        bool IsHorizontal { get; set; }

        double Offset { get; set; }

        System.Collections.ObjectModel.ReadOnlyObservableCollection<ISizeSpecificControlDimensioningViewModel> SizeSpecificControlDimensioningCollection { get; }

        Data.Key16 StartGradingPointKey { get; set; }

        ITableItemGradingPointViewModel StartGradingPointViewModel { get; }

        IShapeDataViewModel ShapeDataViewModel { get; }

        ITableControlDimensioningViewModel TableControlDimensioningViewModel { get; }

        void AddSizeSpecificControlDimensioningData([NotNull] Data.PatternData.Tables.ISizeSpecificControlDimensioningData value);

        void ClearAllSizeSpecificControlDimensioningData();

        /// <summary>
        /// Returns a non-null data object; creating it is a separate step from adding it with
        /// AddSizeSpecificControlDimensioningData.
        /// </summary>
        [NotNull] Data.PatternData.Tables.ISizeSpecificControlDimensioningData CreateSizeSpecificControlDimensioningData();

        /// <summary>
        /// The bool result tells whether the given value was removed.
        /// </summary>
        bool RemoveSizeSpecificControlDimensioningData([NotNull] Data.PatternData.Tables.ISizeSpecificControlDimensioningData value);

        event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefControlDimensioningProperties>> ItemChanged;
    }
}
