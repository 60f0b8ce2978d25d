/*
 * Pairs a nullable DirectionType with the base class's display and indicator fields for one entry
 * of a static choice list. The Value setter stores null or a direction without raising a change
 * notification.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultDirectionTypeItemViewModel : DefaultStaticRepositoryItemViewModel, IDirectionTypeItemViewModel
    {
        #region private fields
        
        private DirectionType? value;

        #endregion

        #region Properties
        
        public DirectionType? Value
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
