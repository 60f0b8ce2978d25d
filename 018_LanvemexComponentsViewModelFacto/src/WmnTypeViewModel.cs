namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI;

    /// <summary>
    /// Represents the wmn type view model.
    /// </summary>
    /// <seealso cref="StaticRepository{IWmnTypeItemViewModel, WMNType?}" />
    /// <seealso cref="IWmnTypeViewModel" />
    public class WmnTypeViewModel : StaticRepository<IWmnTypeItemViewModel, WMNType?>, IWmnTypeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmnTypeViewModel"/> class.
        /// </summary>
        public WmnTypeViewModel()
        {
            // Entries are listed by hand: A then B, and no null entry although the value type is
            // nullable.
            InternalItems = new AsyncObservableCollection<IWmnTypeItemViewModel>();
            InternalItems.Add(CreateNewItem(WMNType.A));
            // Further WMNType values must be added here by hand and also need cases in the item
            // class.
            InternalItems.Add(CreateNewItem(WMNType.B));
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>
        /// New item.
        /// </returns>
        internal sealed override IWmnTypeItemViewModel CreateNewItem(WMNType? value)
        {
            return new WmnTypeItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            
        }
    }
}
