using System.Windows.Controls;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// The print tool's edit panel of one item kind, which the line elements it holds find among
    /// their ancestors: the kind of item chosen by its radio buttons (PanelType) and, as its
    /// DataContext, the preview view model that takes copied lines.
    /// </summary>
    internal class PrintEditChildPanel : Canvas
    {
        /// <summary>The item kinds of the panel's radio buttons.</summary>
        public enum SelectedItemsRadioButtonsTypes
        {
            None,
            BitmapInfo,
            BitmapTypeDescription,
            BitmapTypeColorchange,
            BitmapTypeForColorway,
            InputField01,
            InputField02,
            InputField03,
            InputField04,
            InputField05,
            InputField06,
            InputField07,
            InputField08,
            InputField09,
            InputField10,
            Logo,
            PatternInfo,
            Text
        }

        public SelectedItemsRadioButtonsTypes PanelType { get; set; }
    }
}
