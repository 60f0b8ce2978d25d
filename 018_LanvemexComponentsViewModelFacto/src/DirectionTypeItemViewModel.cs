/*
 * Wraps one DirectionType as a list entry whose label is a single symbol rather than translated
 * text and which has no indicator. The constructor takes a non-nullable value but stores it in the
 * nullable Value that the repository works with.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="DirectionType"/> in a static repository.
    /// </summary>
    public class DirectionTypeItemViewModel : StaticRepositoryItem<DirectionType?>, IDirectionTypeItemViewModel
    {
        #region Construct

        public DirectionTypeItemViewModel(DirectionType directionType)
        {
            Value = directionType;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            // Left and Right map to angle-bracket symbols. A value with no case keeps whatever
            // DisplayText held before.
            switch (Value)
            {
                case DirectionType.Left:
                    DisplayText = "<";
                    break;
                case DirectionType.Right:
                    DisplayText = ">";
                    break;
                case DirectionType.Static:
                    DisplayText = "?"; 
                    break;
            }
        }

        protected sealed override void SetIndicator()
        {
            //No Indicator for this kind of value
        }
        #endregion
    }
}
