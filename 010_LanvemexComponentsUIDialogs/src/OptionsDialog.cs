/*
 * Window for the options dialog. Its constructor sets an OptionsDialogViewModel as DataContext
 * before GenericLoader.Load and InitializeComponent run, so bindings declared in the markup find
 * the view model when they are created.
 */
#region Using Directives

using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Theme;

using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Themes;
using Lanvemex.Components.UI;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for OptionsDialog.xaml
    /// </summary>
    public partial class OptionsDialog : DialogBase, IOptionsDialog
    {
        /// <summary>
        /// Initializes a new instance of the OptionsDialog class.
        /// </summary>
        public OptionsDialog()
        {
            // Set before InitializeComponent so bindings resolve against this view model.
            this.DataContext = new OptionsDialogViewModel();
            GenericLoader.Load();
            InitializeComponent();
        }

        public OptionsDialogViewModel ViewModel
        {
            get
            {
                // The as-cast yields null if DataContext has been replaced by another type.
                return this.DataContext as OptionsDialogViewModel;
            }
        }
    }
}
