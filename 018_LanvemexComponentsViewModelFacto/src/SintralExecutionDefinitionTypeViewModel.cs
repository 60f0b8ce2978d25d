/*
 * Builds the fixed list of four Sintral execution points as item view models. Undefined is
 * included as a choice of its own. SetBaseInformation adds nothing to the repository.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class SintralExecutionDefinitionTypeViewModel : StaticRepository<ISintralExecutionDefinitionTypeItemViewModel, SintralExecutionDefinitionType>, ISintralExecutionDefinitionTypeViewModel
    {
        public SintralExecutionDefinitionTypeViewModel()
        {
            InternalItems = new AsyncObservableCollection<ISintralExecutionDefinitionTypeItemViewModel>();

            // The values are added in this order, Undefined, BeforeStroke, AfterStroke,
            // BeforeSystem, and the list shows them in that order.
            InternalItems.Add(this.CreateNewItem(SintralExecutionDefinitionType.Undefined));
            InternalItems.Add(this.CreateNewItem(SintralExecutionDefinitionType.BeforeStroke));
            InternalItems.Add(this.CreateNewItem(SintralExecutionDefinitionType.AfterStroke));
            InternalItems.Add(this.CreateNewItem(SintralExecutionDefinitionType.BeforeSystem));
        }

        /// <summary>
        /// Create a new item used in internal repository.
        /// </summary>
        internal sealed override ISintralExecutionDefinitionTypeItemViewModel CreateNewItem(SintralExecutionDefinitionType value)
        {
            return new SintralExecutionDefinitionTypeItemViewModel(value);
        }

        protected override void SetBaseInformation()
        {

        }
    }
}
