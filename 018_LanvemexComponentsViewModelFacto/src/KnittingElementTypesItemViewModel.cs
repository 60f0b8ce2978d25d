/*
 * Wraps one KnittingElementTypes value as a list entry labelled from the translation table. The
 * constructor stores the value, then SetDisplayName builds the lookup key from it, and
 * SetIndicator sets IndicatorText through the same Translation indexer.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents a <see cref="KnittingElementTypes"/> in a static repository.
    /// </summary>
    public class KnittingElementTypesItemViewModel : StaticRepositoryItem<KnittingElementTypes>, IKnittingElementTypesItemViewModel
    {
        #region Construct

        public KnittingElementTypesItemViewModel(KnittingElementTypes knittingElementType)
        {
            Value = knittingElementType;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            // The key is the member's name, so KnittingElementTypes.KnitTuck looks up "KnitTuck".
            // Renaming a member changes its key, and because the repository adds every member,
            // Undefined included, each one is looked up.
            DisplayText = Translation[Value.ToString()].ToString();
        }

        protected sealed override void SetIndicator()
        {
            string indicatorText = string.Empty;
            switch (Value)
            {
                case KnittingElementTypes.Undefined:
                    break;
                case KnittingElementTypes.Normal:
                    break;
                case KnittingElementTypes.KnitLiftUp:
                    break;
                case KnittingElementTypes.KnitLiftDown:
                    break;
                case KnittingElementTypes.KnitLiftLowered:
                    break;
                case KnittingElementTypes.KnitUp1Down1:
                    break;
                case KnittingElementTypes.KnitLiftUp1Down1:
                    break;
                case KnittingElementTypes.KnitTuck:
                    break;
                case KnittingElementTypes.KnitTransfer:
                    break;
                case KnittingElementTypes.KnitMiss:
                    break;
                case KnittingElementTypes.KnitHold:
                    break;
                case KnittingElementTypes.KnitDoubleStitch:
                    break;
                case KnittingElementTypes.KnitDoubleStitchCrossing:
                    break;
            }

            IndicatorText = Translation[indicatorText].ToString();
        }
        #endregion
    }
}
