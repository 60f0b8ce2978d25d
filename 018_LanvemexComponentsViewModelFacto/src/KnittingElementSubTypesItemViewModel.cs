/*
 * Describes one value of KnittingElementSubTypes as a list item, with the value itself, a
 * translated DisplayText and an IndicatorText. It also has three flags, drawing attribute,
 * Jacquard and technic, which the repository uses to split the full list of sub types into groups.
 * The constructor stores the value first and then fills both texts, because both text methods
 * switch on Value. The technic and Jacquard case lists are repeated in the flags and in
 * SetDisplayName, so a new sub type must be added to both places to be grouped and named alike.
 */
using System;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    public class KnittingElementSubTypesItemViewModel : StaticRepositoryItem<KnittingElementSubTypes>, IKnittingElementSubTypesItemViewModel
    {
        /// <summary>
        /// Value must be set before SetDisplayName and SetIndicator run, since both read it. Both
        /// are sealed overrides, so the constructor always runs the versions below.
        /// </summary>
        public KnittingElementSubTypesItemViewModel(KnittingElementSubTypes knittingElementSubType)
        {
            Value = knittingElementSubType;
            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Only AttributeRow counts as a drawing attribute type, and it is in neither the Jacquard
        /// list nor the technic list.
        /// </summary>
        public bool IsDrawingAttributeType => this.Value == KnittingElementSubTypes.AttributeRow;

        /// <summary>
        /// True for the seven Jacquard sizes listed here. These are the same values that get a
        /// "JacquardType_" key in SetDisplayName.
        /// </summary>
        public bool IsJacquardType
        {
            get
            {
                switch (Value)
                {
                    case KnittingElementSubTypes.JacquardS:
                    case KnittingElementSubTypes.JacquardM:
                    case KnittingElementSubTypes.JacquardL:
                    case KnittingElementSubTypes.JacquardSxS:
                    case KnittingElementSubTypes.JacquardMxM:
                    case KnittingElementSubTypes.JacquardLxL:
                    case KnittingElementSubTypes.JacquardTerryS:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True for the condensing, intarsia, diagonal, tuck and spacer values. These are the same
        /// values that get a "KnittingElementSubTypes_" key in SetDisplayName.
        /// </summary>
        public bool IsTechnicType
        {
            get
            {
                switch (Value)
                {
                    case KnittingElementSubTypes.Condensing1x1:
                    case KnittingElementSubTypes.Condensing2x2:
                    case KnittingElementSubTypes.Condensing3x3:
                    case KnittingElementSubTypes.Condensing4x4:
                    case KnittingElementSubTypes.Condensing5x5:
                    case KnittingElementSubTypes.Condensing5x5of6:
                    case KnittingElementSubTypes.Condensing4x4of5:
                    case KnittingElementSubTypes.Condensing3x3of4:
                    case KnittingElementSubTypes.Condensing2x2of3:
                    case KnittingElementSubTypes.Condensing1x1of2:
                    case KnittingElementSubTypes.CondensingParch:
                    case KnittingElementSubTypes.IntarsiaA:
                    case KnittingElementSubTypes.IntarsiaB:
                    case KnittingElementSubTypes.IntarsiaC:
                    case KnittingElementSubTypes.Diagonal:
                    case KnittingElementSubTypes.TuckP2B:
                    case KnittingElementSubTypes.TuckP2F:
                    case KnittingElementSubTypes.TuckP3:
                    case KnittingElementSubTypes.TuckP4:
                    case KnittingElementSubTypes.TuckP5:
                    case KnittingElementSubTypes.Spacer:
                    case KnittingElementSubTypes.SpacerAdvanced:
                        return true;
                    default:
                        return false;
                }
            }
        }

        #region override RepositoryItemBase

        /// <summary>
        /// Builds a translation key from the sub type's name, with a different prefix for each
        /// group. Any value not listed, such as AttributeRow, keeps the starting key and is still
        /// looked up at the end.
        /// </summary>
        protected sealed override void SetDisplayName()
        {
            var displayTextId = string.Empty;

            switch (Value)
            {
                // Undefined returns early with an empty DisplayText and skips the translation
                // lookup.
                case KnittingElementSubTypes.Undefined:
                    DisplayText = string.Empty;
                    return;
                case KnittingElementSubTypes.Condensing1x1:
                case KnittingElementSubTypes.Condensing2x2:
                case KnittingElementSubTypes.Condensing3x3:
                case KnittingElementSubTypes.Condensing4x4:
                case KnittingElementSubTypes.Condensing5x5:
                case KnittingElementSubTypes.Condensing5x5of6:
                case KnittingElementSubTypes.Condensing4x4of5:
                case KnittingElementSubTypes.Condensing3x3of4:
                case KnittingElementSubTypes.Condensing2x2of3:
                case KnittingElementSubTypes.Condensing1x1of2:
                case KnittingElementSubTypes.CondensingParch:
                case KnittingElementSubTypes.Diagonal:
                case KnittingElementSubTypes.IntarsiaA:
                case KnittingElementSubTypes.IntarsiaB:
                case KnittingElementSubTypes.IntarsiaC:
                case KnittingElementSubTypes.TuckP2B:
                case KnittingElementSubTypes.TuckP2F:
                case KnittingElementSubTypes.TuckP3:
                case KnittingElementSubTypes.TuckP4:
                case KnittingElementSubTypes.TuckP5:
                case KnittingElementSubTypes.Spacer:
                case KnittingElementSubTypes.SpacerAdvanced:
                    // String concatenation uses the enum member's name, so Condensing2x2 gives
                    // "KnittingElementSubTypes_Condensing2x2".
                    displayTextId = "KnittingElementSubTypes_" + Value;
                    break;
                case KnittingElementSubTypes.JacquardS:
                case KnittingElementSubTypes.JacquardM:
                case KnittingElementSubTypes.JacquardL:
                case KnittingElementSubTypes.JacquardSxS:
                case KnittingElementSubTypes.JacquardMxM:
                case KnittingElementSubTypes.JacquardLxL:
                case KnittingElementSubTypes.JacquardTerryS:
                    // Removes the "Jacquard" part of the name, so JacquardMxM becomes
                    // "JacquardType_MxM" and JacquardTerryS becomes "JacquardType_TerryS".
                    displayTextId = "JacquardType_" + Value.ToString().Replace("Jacquard", string.Empty);
                    break;
            }

            // Runs for every value except Undefined, including values whose key was never set in
            // the switch.
            DisplayText = TranslationManager.Translation[displayTextId].ToString();
        }


        /// <summary>
        /// The key does not depend on Value, so every sub type item gets the same IndicatorText.
        /// </summary>
        protected sealed override void SetIndicator()
        {
            var displayTextId = string.Empty;

            IndicatorText = TranslationManager.Translation[displayTextId].ToString();
        }

        #endregion

    }
}
