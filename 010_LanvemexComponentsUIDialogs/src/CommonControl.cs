/*
 * Hosts the common options page. The constructor loads the XAML layout, then sets a fresh
 * CommonControlViewModel as the data context. ViewModel reads it back, and yields null if
 * DataContext later holds another type.
 */
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Theme;
using static Lanvemex.Constants;
using Lanvemex.Translation;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for CommonControl.xaml
    /// </summary>
    public partial class CommonControl : UserControl
    {
        #region constructor

        public CommonControl()
        {
            InitializeComponent();
            this.DataContext = new CommonControlViewModel();
        }

        #endregion

        public CommonControlViewModel ViewModel
        {
            get
            {
                return this.DataContext as CommonControlViewModel;
            }
        }
    }
}
