using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the stepping height view model.
    /// </summary>
    /// <seealso cref="StaticRepository{ISteppingHeightItemViewModel, SteppingHeight}" />
    /// <seealso cref="ISteppingHeightViewModel" />
    public class SteppingHeightViewModel : StaticRepository<ISteppingHeightItemViewModel, SteppingHeight>, ISteppingHeightViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SteppingHeightViewModel"/> class.
        /// </summary>
        public SteppingHeightViewModel()
        {
            // One entry per SteppingHeight value, ordered by underlying number.
            InternalItems = new AsyncObservableCollection<ISteppingHeightItemViewModel>();
            foreach (SteppingHeight value in System.Enum.GetValues(typeof(SteppingHeight)))
            {
                // New enum members appear automatically and need a matching
                // "EnumToString_SteppingHeight_" translation key.
                InternalItems.Add(CreateNewItem(value));
            }
        }

        /// <summary>
        /// Creates the new item using a specific value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The view model item.
        /// </returns>
        internal sealed override ISteppingHeightItemViewModel CreateNewItem(SteppingHeight value)
        {
            return new SteppingHeightItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {            
        }
    }
}
