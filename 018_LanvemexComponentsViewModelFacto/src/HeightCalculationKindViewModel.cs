/*
 * Builds the selectable list of height calculation kinds, with one
 * HeightCalculationKindItemViewModel per enum member, so new members appear without changes here.
 */
using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Static repository for <see cref="HeightCalculationKind"/>
    /// </summary>
    public class HeightCalculationKindViewModel : StaticRepository<IHeightCalculationKindItemViewModel, HeightCalculationKind>, IHeightCalculationKindViewModel
    {
        #region Constuct

        public HeightCalculationKindViewModel()
        {
            InternalItems = new AsyncObservableCollection<IHeightCalculationKindItemViewModel>();

            // Enum.GetValues yields the members sorted by underlying value, and that is the list
            // order.
            foreach (HeightCalculationKind heightCalculationKind in Enum.GetValues(typeof(HeightCalculationKind)))
            {
                InternalItems.Add(CreateNewItem(heightCalculationKind));
            }
        }
        #endregion

        internal sealed override IHeightCalculationKindItemViewModel CreateNewItem(HeightCalculationKind value)
        {
            return new HeightCalculationKindItemViewModel(value);
        }

        /// <summary>
        /// No repository-level information is set for this list.
        /// </summary>
        protected override void SetBaseInformation()
        {
            //Empty by intend
        }
    }
}
