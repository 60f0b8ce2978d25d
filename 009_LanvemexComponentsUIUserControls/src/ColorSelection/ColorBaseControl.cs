/*
 * Base for the color selection controls: the first instance merges a shared resource dictionary
 * into the application resources, and every instance checks preview key presses for the configured
 * pick-color hotkey.
 */
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public abstract class ColorBaseControl : UserControlBase, IColorControl, ICleanup
    {
        private static bool isResourceDictionaryLoaded;

        protected ColorBaseControl()
        {
            // The static flag keeps later instances from adding the same dictionary to
            // MergedDictionaries again.
            if (!isResourceDictionaryLoaded)
            {
                var dictionary = new SharedResourceDictionary(
                    @"pack://application:,,,/Lanvemex;Component/ColorSelection/Resources.xaml");
                Application.Current.Resources.MergedDictionaries.Add(dictionary);
                isResourceDictionaryLoaded = true;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The configuration is resolved on every key press, and a missing registration throws.
            var hotkeyConfig = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
            if (hotkeyConfig == null)
            {
                throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
            }
            var action = hotkeyConfig.GetHotKey(this, e);
            if (action == HotkeyActions.PickColor)
            {
                ColorElement.HandlePickColor();
                e.Handled = true;
            }

            // The base handler runs even after a pick-color key was handled.
            base.OnPreviewKeyDown(e);
        }
    }
}
