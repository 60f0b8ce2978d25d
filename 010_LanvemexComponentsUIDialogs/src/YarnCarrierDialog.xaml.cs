/*
 * Code-behind for the yarn carrier dialog, which sets its own view model as data context and saves
 * and restores its window bounds through a shared inter-process data service.
 * StartControlInititalization refuses to open the dialog when there is no active region outside
 * recolor mode and otherwise asks the view model to build its controls. On load, stored bounds
 * replace the defaults. When the window closes, the current bounds are written back so the next
 * instance opens in the same place.
 */
using System.ComponentModel;
using System.Windows;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaktionslogik für YarnCarrierDialog.xaml
    /// </summary>
    public partial class YarnCarrierDialog : DialogBase, IYarnCarrierDialog
    {
       
        public YarnCarrierDialog()
        {
            InitializeComponent();
            // Initialization and the ViewModel property both rely on this data context holding a
            // YarnCarrierDialogViewModel.
            this.DataContext = new YarnCarrierDialogViewModel();
        }

        /// <summary>
        /// Liefert das ViewModel zur View
        /// </summary>
        public YarnCarrierDialogViewModel ViewModel
        {
            get => base.ViewModel as YarnCarrierDialogViewModel;
        }
    
        /// <summary>
        /// Gibt an ob die benoetigte Daten wie Menge der Fabe vom Hauptexe ans Dialog uebertragen sind
        /// </summary>
        public bool AreDataInitialized
        {
            get
            {
                return this.ViewModel.AreDataInitialized;
            }
        }

        /// <summary>
        /// Startet zu Initialisierung der Steuerelementen
        /// </summary>
        public void StartControlInititalization()
        {
            // The check is skipped when the base ViewModel is not a YarnCarrierDialogViewModel, so
            // nothing is initialized in that case.
            if (ViewModel != null)
            {
                YarnCarrierDialogViewModel viewModel = (YarnCarrierDialogViewModel)this.DataContext;
                // Without an active region, initialization is allowed only in recolor mode, and
                // otherwise the user is warned.
                if (viewModel.ActiveRegion == null && viewModel.IsInRecolorMode == false)
                {
                    LanvemexMessageBox.Show(Lanvemex.Translation.TranslationManager.Translation["YarnCarrierDialog_LanvemexMessageBox_NoActiveRegionSet"].ToString(),
                                       Lanvemex.Translation.TranslationManager.Translation["YarnCarrierDialog_LanvemexMessageBox_TitleNoActiveRegionSet"].ToString(),
                                       MessageBoxButton.OK, 
                                       MessageBoxImage.Warning);
                    // Closes the dialog and returns before InitializeControls, so the controls are
                    // never built for this case.
                    this.Close();
                    return;
                }
                ViewModel?.InitializeControls();
            }


        }
        
        #region EventHandler

        protected override void OnClosed(System.EventArgs e)
        {
            // The rectangle stores Top in X and Left in Y, the same order OnLoaded reads it back
            // in.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetWindowPositionYarnCarrierDialog(new System.Windows.Int32Rect((int)this.Top, (int)this.Left, (int)this.Width, (int)this.Height));
            base.OnClosed(e);
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Saves the bounds while the window is closing, before OnClosed saves them a second
            // time.
            DependencyInjectionFactory.GetInstance<IInterProcessData>().SetWindowPositionYarnCarrierDialog(new System.Windows.Int32Rect((int)this.Top, (int)this.Left, (int)this.Width, (int)this.Height));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Int32Rect pos = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetWindowPositionYarnCarrierDialog();
            // The int.MaxValue and int.MinValue sentinels mean no stored value, so each bound
            // falls back to 100 on its own. For example, stored X=200 and Y=int.MinValue give Top
            // 200 and Left 100.
            this.Top    = (pos.X != int.MaxValue && pos.X != int.MinValue) ? pos.X : 100;
            this.Left   = (pos.Y != int.MaxValue && pos.Y != int.MinValue) ? pos.Y : 100;
            this.Width  = (pos.Width != int.MaxValue && pos.Width != int.MinValue) ? pos.Width : 100;
            this.Height = (pos.Height != int.MaxValue && pos.Height != int.MinValue) ? pos.Height : 100;
        }
        #endregion
    }
}
