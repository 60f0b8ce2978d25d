/*
 * Gives static, typed access to the tooltip data templates and combo box template selectors kept
 * in the color parameter resource dictionary. A ResourceDictionaryWrapper for this class is built
 * once in the static constructor. Each property calls GetFromDictionary without a key, so the
 * compiler passes the property's own name as the key. A property name must therefore match its
 * resource key exactly; renaming one changes the key it looks up, which the compiler cannot check.
 * The value found is cast to the property's declared type.
 */
namespace Lanvemex.Components.UI.Tables.Resources
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Lanvemex.Components.UI.CommonResources;
    using Lanvemex.Components.UI.CommonResources.Helpers;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

    /// <summary>
    /// ColorParameter resource wrapper.
    /// </summary>
    public class ColorParameterResource
    {        
        /// <summary>
        /// Assigned once in the static constructor and read by GetFromDictionary for every property
        /// of this class.
        /// </summary>
        private static readonly ResourceDictionaryWrapper<ColorParameterResource> ResourceDictionaryWrapper;

        /// <summary>
        /// A static constructor runs before the first static member is used, so the wrapper exists
        /// before any property reads through it.
        /// </summary>
        static ColorParameterResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<ColorParameterResource>();
        }

        /// <summary>
        /// No property of this form has a backing field. Each read calls GetFromDictionary again,
        /// with this property's name as the key.
        /// </summary>
        public static DataTemplate ColorParameterColorBindingBeginKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBindingEndKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBindingLeftKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBindingRightKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBorderCorrectingLeftKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBorderCorrectingRightKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        /// <summary>
        /// The lookup key is this name exactly as spelled, so the resource key must be spelled the
        /// same way.
        /// </summary>
        public static DataTemplate ColorParameterColorBorderPostionToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorBrushToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorClampingItemToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorClampOpenToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorColumnCountForKnitInToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorCombineYarnCarrierToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorCountRowsNotUsedForKnitOutToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitInDirectionToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitInKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitInMoveRowOffsetToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitInRepetionWidthToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitInRowPlacementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitOutDirectionToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitOutKnittingElementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitOutMoveRowOffsetToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitOutRepetionWidthToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnitOutRowPlacementToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnotColumnOffsetKnitInToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorKnotColumnOffsetKnitOutToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorLeftBindingDirectionToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorLeftBindingTypeToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorMultiSystemColorItemUsagesToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorPlatingColorItemUsagesToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorRightBindingDirectionToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorRightBindingTypeToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorStepBorderLeftToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorStepBorderRightToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorSwingYcToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorParameterColorYcInSystemToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        /// <summary>
        /// Returns a ComboBoxDataTemplateSelector, not a DataTemplate. The type argument sets the
        /// cast, so the stored resource must be of that type or derive from it.
        /// </summary>
        public static ComboBoxDataTemplateSelector ColorParameterDummyDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        /// <summary>
        /// Cast to KnittingElementComboBoxDataTemplateSelector, the same selector type that
        /// KnittingElementComboBoxSelectorResource exposes.
        /// </summary>
        public static KnittingElementComboBoxDataTemplateSelector ColorParameterKnittingElementComboBoxDataTemplateSelector => GetFromDictionary<KnittingElementComboBoxDataTemplateSelector>();

        public static DataTemplate ColorParameterYcTypeToolTipDataTemplate => GetFromDictionary<DataTemplate>();

        /// <summary>
        /// Its name has no ColorParameter prefix, so its resource key must be this plain name.
        /// </summary>
        public static ComboBoxDataTemplateSelector KnittingElementKnitInOutRepetionWidthDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        /// <summary>
        /// Callers in this class pass no key, so CallerMemberName fills in the name of the calling
        /// property.
        /// </summary>
        private static T GetFromDictionary<T>([CallerMemberName] string key = "")
        {
            // A stored value whose type cannot convert to T makes this cast throw
            // InvalidCastException.
            return (T)ResourceDictionaryWrapper.GetValue(key);
        }
    }
}
