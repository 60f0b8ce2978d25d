/*
 * Code-behind for the yarn measure wheel table control that consumes the copy and paste hotkeys.
 * Both are marked handled without running any command, so they never reach the base handling.
 * Every other key is passed to the base handler unchanged.
 */
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for TableYarnMeasureWheelControl.xaml
    /// </summary>
    public partial class TableYarnMeasureWheelControl
    {
        public TableYarnMeasureWheelControl()
        {
            InitializeComponent();
        }

        // intentional cast
        public TableYarnMeasureWheelControlViewModel ViewModel => DataContext as TableYarnMeasureWheelControlViewModel;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            var hotKey = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>().GetHotKey(this, e);
            bool keyHandled = false;
            switch (hotKey)
            {
                case (HotkeyActions.Copy):
                case (HotkeyActions.Paste):
                    // Copy and paste are always marked handled here, so the following check never
                    // calls the base handler for them.
                    keyHandled = true;
                    break;
                default:
                    base.OnPreviewKeyDown(e);
                    return;
            }
            e.Handled = keyHandled;
            if (!e.Handled)
            {
                base.OnPreviewKeyDown(e);
            }
        }
    }
}
