/*
 * Hosts the directory options page. After the XAML layout loads, the constructor sets a new
 * DirectoryControlViewModel as the data context, and ViewModel returns it, or null once
 * DataContext holds another type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for DirectoryControl.xaml
    /// </summary>
    public partial class DirectoryControl : UserControl
    {
        #region constructor

        public DirectoryControl()
        {
            InitializeComponent();
            this.DataContext = new DirectoryControlViewModel();
        }

        #endregion

        public DirectoryControlViewModel ViewModel
        {
            get
            {
                return this.DataContext as DirectoryControlViewModel;
            }
        }
    }
}
