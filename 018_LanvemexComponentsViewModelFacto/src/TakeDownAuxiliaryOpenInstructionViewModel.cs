using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The auxiliary take down open instruction view model.
    /// </summary>
    /// <seealso cref="StaticRepository{ITakeDownAuxiliaryOpenInstructionItemViewModel, TakeDownAuxiliaryOpenInstruction}" />
    /// <seealso cref="ITakeDownAuxiliaryOpenInstructionViewModel" />
    public class TakeDownAuxiliaryOpenInstructionViewModel : StaticRepository<ITakeDownAuxiliaryOpenInstructionItemViewModel, TakeDownAuxiliaryOpenInstruction?>, ITakeDownAuxiliaryOpenInstructionViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TakeDownAuxiliaryOpenInstructionViewModel"/> class.
        /// </summary>
        public TakeDownAuxiliaryOpenInstructionViewModel()
        {
            // Only Open and Close are added; although the value type is nullable, no null entry is
            // offered.
            InternalItems = new AsyncObservableCollection<ITakeDownAuxiliaryOpenInstructionItemViewModel>();
            InternalItems.Add(CreateNewItem(TakeDownAuxiliaryOpenInstruction.Open));
            // Entries are listed by hand, so the order is Open then Close regardless of enum
            // values.
            InternalItems.Add(CreateNewItem(TakeDownAuxiliaryOpenInstruction.Close));
        }

        /// <summary>
        /// Creates a new item using a specific value.
        /// </summary>
        /// <param name="value">The value being represented by the new view model item.</param>
        /// <returns>
        /// The view model item.
        /// </returns>
        internal sealed override ITakeDownAuxiliaryOpenInstructionItemViewModel CreateNewItem(TakeDownAuxiliaryOpenInstruction? value)
        {
            // The value is passed on as nullable, matching the item type.
            return new TakeDownAuxiliaryOpenInstructionItemViewModel(value);
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {           
        }
    }
}
