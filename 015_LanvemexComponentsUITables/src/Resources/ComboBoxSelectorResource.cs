/*
 * Hands out combo box template selectors that are stored in one shared resource dictionary
 * wrapper. Every static property calls GetFromDictionary without an argument, so the compiler
 * supplies that property's own name as the lookup key. The value found is then cast to the
 * selector type. The wrapper is created in the static constructor, which runs before any of these
 * properties can be read.
 */
using Lanvemex.Components.UI.CommonResources;
using Lanvemex.Components.UI.CommonResources.Helpers;
using System.Runtime.CompilerServices;
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

namespace Lanvemex.Components.UI.Tables.Resources
{
    public class ComboBoxSelectorResource
    {
        /// <summary>
        /// Shared by every property and assigned only in the static constructor, so it is already
        /// set whenever GetFromDictionary runs.
        /// </summary>
        private static readonly ResourceDictionaryWrapper<ComboBoxSelectorResource> ResourceDictionaryWrapper;

        /// <summary>
        /// Each read looks up the key "ClampComboBoxDataTemplateSelector". Renaming this or any
        /// sibling property changes its key, so the resource entry has to carry the same name.
        /// </summary>
        public static ComboBoxDataTemplateSelector ClampComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector CycleBehaviorComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector CycleCounterComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector DesignRegionTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector DirectionTypeTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector KnittingRangeEndTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector KnittingTechnologyComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector MeasurementTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector MirrorKindComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector PowerTensionSettingsComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector RangeAttributeTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector ShapeLineFunctionTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector ShapeMarkLinePosComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector ShapeNarrowingLookWrapperTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector SintralExecutionDefinitionTypeTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector SintralInstructionPositionTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector StitchDensityTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector TakeDownAuxiliaryOpenInstructionComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();


        public static ComboBoxDataTemplateSelector TakeDownMainWmnTypeComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector TargetRowKindTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector YarnMeasureWheelComboBoxDataTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        public static ComboBoxDataTemplateSelector YarnQualityUnitTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        /// <summary>
        /// Like the others, this reads the entry keyed "YarnTemplateSelector". Adding a selector
        /// means adding a property whose name matches a resource key.
        /// </summary>
        public static ComboBoxDataTemplateSelector YarnTemplateSelector => GetFromDictionary<ComboBoxDataTemplateSelector>();

        /// <summary>
        /// CallerMemberName makes the key default to the calling member's name, and an explicit
        /// argument would override it. A non-null stored value that is not a T makes the cast throw
        /// InvalidCastException. Nothing here caches the result, so every call looks the value up
        /// again.
        /// </summary>
        private static T GetFromDictionary<T>([CallerMemberName]string key = "")
        {
            return (T)ResourceDictionaryWrapper.GetValue(key);
        }

        /// <summary>
        /// Runs once, before the first access to any static member. If it throws, every later
        /// access to the class fails with TypeInitializationException.
        /// </summary>
        static ComboBoxSelectorResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<ComboBoxSelectorResource>();
        }
    }
}
