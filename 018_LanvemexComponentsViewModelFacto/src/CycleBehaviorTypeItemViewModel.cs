/*
 * Wraps one CycleBehaviorType value as a list entry whose label comes from the translation table
 * and which has no indicator. The constructor stores the value first, then calls SetDisplayName,
 * which reads Value to choose the key, and SetIndicator, which does nothing here.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class CycleBehaviorTypeItemViewModel : StaticRepositoryItem<CycleBehaviorType>, ICycleBehaviorTypeItemViewModel
    {
        #region Construct

        public CycleBehaviorTypeItemViewModel(CycleBehaviorType cycleBehaviorType)
        {
            Value = cycleBehaviorType;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string translationId = string.Empty;
            // Each member gets a fixed key written out here rather than derived from its name, so
            // adding an enum member needs a new case and a matching translation entry.
            switch (Value)
            {
                // Empty is listed too, because the repository adds every enum member.
                case CycleBehaviorType.Empty:
                    translationId = "UndefinedCycleBehaviorType";
                    break;
                case CycleBehaviorType.RowHeightCycle:
                    translationId = "RowHeightCycleCycleBehaviorType";
                    break;
                case CycleBehaviorType.RowSwitchableCycle:
                    translationId = "RowSwitchableCycleCycleBehaviorType";
                    break;
                case CycleBehaviorType.RowIndividualSwitchableRow:
                    translationId = "RowIndividualSwitchableRowCycleBehaviorType";
                    break;
                case CycleBehaviorType.RowAlternativleySwitchableRow:
                    translationId = "RowAlternativleySwitchableRowCycleBehaviorType";
                    break;
                case CycleBehaviorType.RowEndlessLoop:
                    translationId = "RowEndlessLoop";
                    break;
            }

            // Translation is indexed by the chosen key, and the string form of the result becomes
            // the label.
            DisplayText = Translation[translationId].ToString();
        }

        protected sealed override void SetIndicator()
        {
            //NO Indicator for this kind of values.
        }
        #endregion
    }
}
