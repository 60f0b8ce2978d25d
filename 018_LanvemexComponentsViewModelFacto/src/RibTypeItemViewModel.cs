/*
 * Wraps one RibType value as an item of a static repository, with a short display text and an
 * indicator. The constructor stores the value and then runs the two sealed overrides, which both
 * switch on it. The display text is a fixed literal such as "2x1", written straight into
 * DisplayText rather than looked up in a translation table.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// ViewModel for rib types.
    /// </summary>
    public class RibTypeItemViewModel : StaticRepositoryItem<RibType>, IRibTypeItemViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibTypeItemViewModel" /> class.
        /// </summary>
        /// <param name="ribType">The ribType.</param>
        public RibTypeItemViewModel(RibType ribType)
        {
            // Value must be assigned before SetDisplayName and SetIndicator run, because both read
            // it in their switch. Both overrides are sealed, so a further subclass cannot run its
            // own code during this constructor.
            Value = ribType;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            // RibType.NoneInside has no case here, so it leaves DisplayText as it was. For
            // example, Rib3x2 sets "3x2".
            switch (Value)
            {
                case RibType.Rib2x1:
                    DisplayText = @"2x1";
                    break;
                case RibType.Rib1x2:
                    DisplayText = @"1x2";
                    break;
                case RibType.Rib2x2:
                    DisplayText = @"2x2";
                    break;
                case RibType.Rib3x1:
                    DisplayText = @"3x1";
                    break;
                case RibType.Rib1x3:
                    DisplayText = @"1x3";
                    break;
                case RibType.Rib3x2:
                    DisplayText = @"3x2";
                    break;
                case RibType.Rib2x3:
                    DisplayText = @"2x3";
                    break;
                case RibType.Rib3x3:
                    DisplayText = @"3x3";
                    break;
            }
        }

        /// <summary>
        /// Sets the indicator.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            // No case assigns IndicatorIconResource, so rib items keep whatever indicator they
            // already held.
            switch (Value)
            {
                case RibType.NoneInside:
                    break;

                case RibType.Rib2x1:
                    break;

                case RibType.Rib1x2:
                    break;

                case RibType.Rib2x2:
                    break;

                case RibType.Rib3x1:
                    break;

                case RibType.Rib1x3:
                    break;

                case RibType.Rib3x2:
                    break;

                case RibType.Rib2x3:
                    break;

                case RibType.Rib3x3:
                    break;
            }
        }
    }
}
