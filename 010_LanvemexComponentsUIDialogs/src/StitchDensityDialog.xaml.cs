using Lanvemex.Components.UI;
using Lanvemex;
using System.Diagnostics.CodeAnalysis;

namespace Lanvemex.Components.UI.Dialogs
{
    public partial class StitchDensityDialog : DialogBase, IStitchDensityDialog
    {
        /// <summary>
        /// Konstruktor - Initialisiert die Komponenten
        /// </summary>        
        public StitchDensityDialog()
        {
            // The typed properties below forward to the view model, which must already be assigned
            // to the base ViewModel before they are used.
            InitializeComponent();
        }

        /// <summary>
        /// Setzt oder liefert die Dichte (Höhe)
        /// </summary>
        public double DensityHeight
        {
            get
            {
                return ViewModel.Height;
            }
            set
            {
                ViewModel.Height = value;
            }
        }

        /// <summary>
        /// Setzt oder liefert die Dichte (Breite)
        /// </summary>
        public double DensityWidth
        {
            get
            {
                return ViewModel.Width;
            }
            set
            {
                ViewModel.Width = value;
            }
        }

        /// <summary>
        /// Liefert das aktuelle ViewModel
        /// </summary>
        public StitchDensityDialogViewModel ViewModel
        {
            get
            {
                // Yields null when the base view model is of another type; the forwarding
                // properties would then throw.
                return base.ViewModel as StitchDensityDialogViewModel;
            }
        }

        /// <summary>
        /// Setzt oder liefert das Boolean-Flag IsInch
        /// </summary>
        public bool IsInch
        {
            get
            {
                return this.ViewModel.IsInch;
            }
            set
            {
                // Setting either unit flag on the view model also raises a change notification for
                // its counterpart.
                this.ViewModel.IsInch = value;
            }
        }
    }
}
