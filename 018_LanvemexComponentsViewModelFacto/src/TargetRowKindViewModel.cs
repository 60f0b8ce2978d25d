using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the target row kind view model.
    /// </summary>
    /// <seealso cref="StaticRepository{ITargetRowKindItemViewModel, TargetRowKind}" />
    /// <seealso cref="ITargetRowKindViewModel" />
    public class TargetRowKindViewModel : StaticRepository<ITargetRowKindItemViewModel, TargetRowKind>, ITargetRowKindViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetRowKindViewModel"/> class.
        /// </summary>
        public TargetRowKindViewModel()
        {
            // One entry per TargetRowKind value, ordered by underlying number rather than by the
            // order of the cases in the item class.
            InternalItems = new AsyncObservableCollection<ITargetRowKindItemViewModel>();
            foreach (TargetRowKind type in System.Enum.GetValues(typeof(TargetRowKind)))
            {
                // New enum members need a case in the item class to get text.
                InternalItems.Add(CreateNewItem(type));
            }
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>New item.</returns>
        internal sealed override ITargetRowKindItemViewModel CreateNewItem(TargetRowKind value)
        {
            return new TargetRowKindItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {            
        }
    }
}
