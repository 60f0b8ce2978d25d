/*
 * Gives static, typed access to the popup button data templates in a resource dictionary. Each
 * property passes its own name as the key, through CallerMemberName, to a wrapper built once in
 * the static constructor. The result is cast to DataTemplate, and the lookup runs again on every
 * read.
 */
namespace Lanvemex.Components.UI.Tables.Resources
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    using Lanvemex.Components.UI.CommonResources;
    using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

    /// <summary>
    /// PopupButton resource wrapper.
    /// </summary>
    public class PopupButtonResource
    {        
        private static readonly ResourceDictionaryWrapper<PopupButtonResource> ResourceDictionaryWrapper;

        static PopupButtonResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<PopupButtonResource>();
        }

        public static DataTemplate ColorMeasurementTableDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorPickerParameterDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate ColorPickerParameterPopupDataTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate OldTableDataColorPickerTemplate => GetFromDictionary<DataTemplate>();

        public static DataTemplate TwistedThreadDataTemplate => GetFromDictionary<DataTemplate>();

        /// <summary>
        /// Callers pass no key, so the compiler supplies the calling property's name. A resource of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        private static T GetFromDictionary<T>([CallerMemberName] string key = "")
        {
            return (T)ResourceDictionaryWrapper.GetValue(key);
        }
    }
}
