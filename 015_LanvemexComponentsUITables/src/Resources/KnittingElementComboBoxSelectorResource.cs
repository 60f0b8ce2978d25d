/*
 * Gives static, typed access to the knitting element combo box and container template selectors in
 * a resource dictionary. Each property passes its own name as the lookup key, through
 * CallerMemberName, to a wrapper built once in the static constructor. The result is cast to the
 * property's declared type.
 */
namespace Lanvemex.Components.UI.Tables.Resources
{
    using System.Runtime.CompilerServices;

    using Lanvemex.Components.UI.CommonResources;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

    /// <summary>
    /// KnittingElement combo box selector resource wrapper.
    /// </summary>
    public class KnittingElementComboBoxSelectorResource
    {        
        private static readonly ResourceDictionaryWrapper<KnittingElementComboBoxSelectorResource> ResourceDictionaryWrapper;

        static KnittingElementComboBoxSelectorResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<KnittingElementComboBoxSelectorResource>();
        }

        public static KnittingElementComboBoxDataTemplateSelector KnittingElementComboBoxDataTemplateSelector => GetFromDictionary<KnittingElementComboBoxDataTemplateSelector>();

        /// <summary>
        /// Has the same type as the property above but is a separate resource, because the key is
        /// this property's own name.
        /// </summary>
        public static KnittingElementComboBoxDataTemplateSelector KnittingElementComboBoxWithSelectedInfoDataTemplateSelector => GetFromDictionary<KnittingElementComboBoxDataTemplateSelector>();

        public static KnittingElementContainerTemplateSelector KnittingElementContainerTemplateSelector => GetFromDictionary<KnittingElementContainerTemplateSelector>();

        private static T GetFromDictionary<T>([CallerMemberName] string key = "")
        {
            return (T)ResourceDictionaryWrapper.GetValue(key);
        }
    }
}
