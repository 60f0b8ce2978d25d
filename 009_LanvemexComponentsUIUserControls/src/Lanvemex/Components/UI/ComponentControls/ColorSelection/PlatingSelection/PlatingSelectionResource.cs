/*
 * Exposes data templates from a resource dictionary as static properties, each looked up by its
 * own property name.
 */
namespace Lanvemex.Components.UI.ComponentControls.ColorSelection.PlatingSelection
{
  using System.Windows;

  using Lanvemex.Components.UI.ComponentControls;
  using Lanvemex.Components.UI.CommonResources;
  using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;

  public class PlatingSelectionResource
  {
    private static readonly ResourceDictionaryWrapper<PlatingSelectionResource> ResourceDictionaryWrapper;

    static PlatingSelectionResource()
    {
      ResourceDictionaryWrapper = new ResourceDictionaryWrapper<PlatingSelectionResource>();
    }

    public static DataTemplate PlatingColorSelectionDataTemplate { get { return GetFromDictionary<DataTemplate>(); } }

    public static DataTemplate PlatingColorPickerPopupTemplate
    {
      get { return GetFromDictionary<DataTemplate>(); }
    }

    /// <summary>
    /// CallerMemberName fills key with the calling property's name, so
    /// PlatingColorPickerPopupTemplate reads the entry of that name; renaming a property changes
    /// the key it reads.
    /// </summary>
    private static T GetFromDictionary<T>([System.Runtime.CompilerServices.CallerMemberName] string key = "")
    {
      return (T)ResourceDictionaryWrapper.GetValue(key);
    }
  }
}
