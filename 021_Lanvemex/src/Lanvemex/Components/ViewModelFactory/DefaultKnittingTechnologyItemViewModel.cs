/*
 * Pairs a nullable knitting technology value with the base class's display and indicator fields
 * for one choice-list entry. Value starts as null, and its setter stores input without raising a
 * change notification.
 */
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultKnittingTechnologyItemViewModel : DefaultStaticRepositoryItemViewModel, IKnittingTechnologyItemViewModel
    {
        #region private fields
        
        private Data.PatternData.KnittingTechnology? value;

        #endregion

        #region Properties

        public Data.PatternData.KnittingTechnology? Value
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
