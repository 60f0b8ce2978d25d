using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the sintral instruction position view model.
    /// </summary>
    /// <seealso cref="StaticRepository{ISintralInstructionPositionItemViewModel, SintralInstructionPosition}" />
    /// <seealso cref="ISintralInstructionPositionViewModel" />
    public class SintralInstructionPositionViewModel : StaticRepository<ISintralInstructionPositionItemViewModel, SintralInstructionPosition>, ISintralInstructionPositionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SintralInstructionPositionViewModel"/> class.
        /// </summary>
        public SintralInstructionPositionViewModel()
        {
            // Entries are listed explicitly instead of from the enum, so order is fixed here and
            // new enum values are not added automatically.
            InternalItems = new AsyncObservableCollection<ISintralInstructionPositionItemViewModel>();
            // AllOfRow is listed first, although its item has no dedicated text key.
            InternalItems.Add(CreateNewItem(SintralInstructionPosition.AllOfRow));
            InternalItems.Add(CreateNewItem(SintralInstructionPosition.AtEnd));
            InternalItems.Add(CreateNewItem(SintralInstructionPosition.AtStart));
            // Any further SintralInstructionPosition value must be added here by hand to appear in
            // the list.
            InternalItems.Add(CreateNewItem(SintralInstructionPosition.AtStartAndEnd));
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>
        /// New item.
        /// </returns>
        internal sealed override ISintralInstructionPositionItemViewModel CreateNewItem(SintralInstructionPosition value)
        {
            return new SintralInstructionPositionItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            
        }
    }
}
