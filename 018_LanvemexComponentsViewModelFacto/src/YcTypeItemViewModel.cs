/*
 * Maps one YcType value to a translated label and an indicator icon resource name. The constructor
 * stores the value first, then calls SetDisplayName and SetIndicator, both of which switch on it.
 * Each member listed in the label switch uses a key made of the prefix
 * "YarnCarrierDialog_ComboBox_YarnCarrierType" followed by the member name. A value the switch
 * does not list falls back to its own name as the key. Icons are shared among related types, and
 * several types use the same "Dummy16" resource as the default branch.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.UI;
	using Lanvemex.Translation;

	/// <summary>
	/// Yarn carrier type item
	/// </summary>
	public class YcTypeItemViewModel : StaticRepositoryItem<YcType>, IYcTypeItemViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public YcTypeItemViewModel(YcType shapeInputUnit)
        {
            Value = shapeInputUnit;

            SetDisplayName();
            SetIndicator();
        }

        /// <summary>
        /// Set Display name.
        /// </summary>
        protected override sealed void SetDisplayName()
        {
            // The key starts unassigned; the default branch makes sure it is assigned on every
            // path before the lookup.
            string key;
            switch (Value)
            {
                case YcType.Automatic:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeAutomatic";
                    break;

                case YcType.Normal:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormal";
                    break;

                case YcType.Intarsia1:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsia1";
                    break;

                case YcType.Intarsia2:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsia2";
                    break;

                case YcType.PlatingDoubleArms:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingDoubleArms";
                    break;

                case YcType.PlatingDoubleEylet:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingDoubleEylet";
                    break;

                case YcType.UPlusMinus:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeUPlusMinus";
                    break;

                case YcType.Normal2:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormal2";
                    break;

                case YcType.Autarkic:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeAutarkic";
                    break;

                case YcType.InlayThread:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeInlayThread";
                    break;

                case YcType.PlatingRadialLarge:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingRadialLarge";
                    break;

                case YcType.IntarsiaRadial:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsiaRadial";
                    break;

                case YcType.NormalRadial:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormalRadial";
                    break;

                case YcType.NormalRadialWithRIFX:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeNormalRadialWithRIFX";
                    break;

                case YcType.PlatingRadialSmall:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingRadialSmall";
                    break;

                case YcType.PlatingRadialWithRIFX:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypePlatingRadialWithRIFX";
                    break;

                case YcType.AutarcTypT:
                    key = "YarnCarrierDialog_ComboBox_YarnCarrierTypeAutarcTypT";
                    break;

                // A value with no case of its own uses its ToString result as the key, with no
                // prefix: the member name, or the number as text for an undefined numeric value.
                default:
                    key = Value.ToString();
                    break;
            }
            // For example, Intarsia2 yields the key
            // "YarnCarrierDialog_ComboBox_YarnCarrierTypeIntarsia2", and DisplayText is the
            // translation stored under that key.
            DisplayText = TranslationManager.Translation[key].ToString();
        }

        /// <summary>
        /// Set the Indicator icon
        /// </summary>
        protected override sealed void SetIndicator()
        {
            // Unlike the label switch, several types share one icon. Intarsia1, Intarsia2 and
            // IntarsiaRadial all show "YarnCarrierIntarsia16", and Normal and NormalRadial both
            // show "YarnCarrierNormal16", so only the label tells them apart.
            switch (Value)
            {
                case YcType.Automatic:
                    IndicatorIconResource = "YarnCarrierAutomatic16";
                    break;
                case YcType.Normal:
                    IndicatorIconResource = "YarnCarrierNormal16";
                    break;
                case YcType.Intarsia1:
                    IndicatorIconResource = "YarnCarrierIntarsia16";
                    break;
                case YcType.Intarsia2:
                    IndicatorIconResource = "YarnCarrierIntarsia16";
                    break;
                case YcType.PlatingDoubleArms:
                    IndicatorIconResource = "YarnCarrierDoubleBow16";
                    break;
                case YcType.PlatingDoubleEylet:
                    IndicatorIconResource = "YarnCarrierDoubleEyed16";
                    break;
                case YcType.UPlusMinus:
                    IndicatorIconResource = "YarnCarrierTypeU16";
                    break;
                case YcType.Normal2:
                    IndicatorIconResource = "YarnCarrierNormal2PlusMinus16";
                    break;
                case YcType.Autarkic:
                    IndicatorIconResource = "YarnCarrierAutarc16";
                    break;
                case YcType.NormalRadial:
                    IndicatorIconResource = "YarnCarrierNormal16";
                    break;
                case YcType.IntarsiaRadial:
                    IndicatorIconResource = "YarnCarrierIntarsia16";
                    break;
                // The four remaining radial types and AutarcTypT name the same resource as the
                // default branch, so they end with the same icon as any unlisted value.
                case YcType.PlatingRadialLarge:
                    IndicatorIconResource = "Dummy16";
                    break;
                case YcType.NormalRadialWithRIFX:
                    IndicatorIconResource = "Dummy16";
                    break;
                case YcType.PlatingRadialSmall:
                    IndicatorIconResource = "Dummy16";
                    break;
                case YcType.PlatingRadialWithRIFX:
                    IndicatorIconResource = "Dummy16";
                    break;
                case YcType.AutarcTypT:
                    IndicatorIconResource = "Dummy16";
                    break;
                // Any value not matched above, including an undefined numeric value, also gets
                // "Dummy16", so IndicatorIconResource is set on every call.
                default:
                    IndicatorIconResource = "Dummy16";
                    break;
            }
        }
    }
}
