/*
 * Wraps one HeightCalculationKind value as a list entry labelled from the translation table. The
 * constructor stores the value before SetDisplayName reads it.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public class HeightCalculationKindItemViewModel : StaticRepositoryItem<HeightCalculationKind>, IHeightCalculationKindItemViewModel
    {
        #region Construct

        public HeightCalculationKindItemViewModel(HeightCalculationKind heightCalculationKind)
        {
            Value = heightCalculationKind;

            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            // The key is built from the enum member's name, so
            // HeightCalculationKind.LooseNumberOfSteps looks up
            // "HeightCalculationKind_LooseNumberOfSteps". Renaming a member changes its key.
            DisplayText = Translation["HeightCalculationKind_" + Value].ToString();
        }

        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case HeightCalculationKind.AutomaticUseOfSteps:
                    break;
                case HeightCalculationKind.AutomaticWidthTimesHeight:
                    break;
                case HeightCalculationKind.LooseNumberOfSteps:
                    break;
            }
        }
        #endregion
    }
}
