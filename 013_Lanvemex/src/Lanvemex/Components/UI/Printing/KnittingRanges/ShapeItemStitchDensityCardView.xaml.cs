/*
 * Code-behind for a WPF print card that gives its view model the table declared in the XAML, so
 * the view model can add the card's columns to it.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Printing2;

namespace Lanvemex.Components.UI.Printing.KnittingRanges
{
    /// <summary>
    /// Interaction logic for ShapeItemStitchDensityCardView.xaml
    /// </summary>
    internal sealed partial class ShapeItemStitchDensityCardView : UserControl
    {
        #region Constructor

        public ShapeItemStitchDensityCardView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        internal void SetDataContext( ShapeItemStitchDensityCardViewModel context )
        {
            // The cast reads back the context just stored, so a null context makes the Create call
            // throw.
            this.DataContext = context;
            ( (ShapeItemStitchDensityCardViewModel)this.DataContext ).Create( this.table );
        }

        #endregion
    }
}
