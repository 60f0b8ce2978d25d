/*
 * Wraps a KnittingTechnology as a list item with a translated DisplayText and an indicator icon
 * name. The value type is nullable, but the constructor only accepts a non-null value. Only
 * AllNeedles and OneXOne get a text key and an icon; other values keep the empty key and the icon
 * as it was.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingTechnologyItemViewModel : StaticRepositoryItem<Data.PatternData.KnittingTechnology?>, IKnittingTechnologyItemViewModel
    {
        public KnittingTechnologyItemViewModel(Data.PatternData.KnittingTechnology knittingTechnology)
        {
            Value = knittingTechnology;
            SetDisplayName();
            SetIndicator();
        }

        protected sealed override void SetDisplayName()
        {
            string displayTextId = string.Empty;

            switch (Value)
            {
                case Data.PatternData.KnittingTechnology.AllNeedles:
                    displayTextId = "KnittingElementVariant_AllNeedlesLeftSide";
                    break;
                case Data.PatternData.KnittingTechnology.OneXOne:
                    displayTextId = "KnittingElementVariant_1x1LeftSide";
                    break;
            }

            DisplayText = TranslationManager.Translation[displayTextId].ToString();
        }


        /// <summary>
        /// Sets only the icon resource name, so IndicatorText stays as the base class leaves it.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            switch (Value)
            {
                case Data.PatternData.KnittingTechnology.AllNeedles:
                    IndicatorIconResource = "AllNeedleKe24x16";
                    break;

                case Data.PatternData.KnittingTechnology.OneXOne:
                    IndicatorIconResource = "OneByOneLeftKe24x16";
                    break;
            }
        }
    }
}
