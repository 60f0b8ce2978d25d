/*
 * Pairs a SintralExecutionDefinitionType value with the base class's display and indicator fields
 * for one choice-list entry. Value starts at the type's default, and its setter stores input
 * without raising a change notification.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultSintralExecutionDefinitionTypeItemViewModel : DefaultStaticRepositoryItemViewModel, ISintralExecutionDefinitionTypeItemViewModel
    {
        #region private fields
        
        private SintralExecutionDefinitionType value;

        #endregion

        #region Properties

        public SintralExecutionDefinitionType Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion
    }
}
