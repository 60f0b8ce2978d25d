using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository for RibType.
    /// </summary>
    public class RibTypeViewModel : StaticRepository<IRibTypeItemViewModel, RibType>, IRibTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibTypeViewModel" /> class.
        /// </summary>
        public RibTypeViewModel()
        {
            // The collection is created before the loop because Add is called on it for each enum
            // value.
            InternalItems = new AsyncObservableCollection<IRibTypeItemViewModel>();
            // Items follow Enum.GetValues order, which is ascending by underlying value, so every
            // RibType member, NoneInside included, becomes a list entry.
            foreach (RibType itemValue in Enum.GetValues(typeof(RibType)))
            {
                InternalItems.Add(CreateNewItem(itemValue));
            }
        }

        /// <summary>
        /// Creates the new item.
        /// </summary>
        /// <param name="value">Value of Item.</param>
        /// <returns>Created item.</returns>
        internal sealed override IRibTypeItemViewModel CreateNewItem(RibType value)
        {
            return new RibTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }
    }
}
