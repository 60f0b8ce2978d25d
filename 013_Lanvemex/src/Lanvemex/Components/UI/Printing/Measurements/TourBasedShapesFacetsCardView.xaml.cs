/*
 * Code-behind for a WPF card showing a tour-based shape's facets: SetDataContext binds the view
 * model and then lets it add columns to the table declared in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Printing.Measurements
{
    /// <summary>
    /// Interaction logic for TourBasedShapesFacetsCardView.xaml
    /// </summary>
    internal sealed partial class TourBasedShapesFacetsCardView : UserControl
    {
        #region Constructor

        public TourBasedShapesFacetsCardView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        internal void SetDataContext( Lanvemex.Components.UI.Printing2.FacetsForTourBasedShapesCardViewModel context )
        {
            // InitializeComponent in the constructor must have run first, since it creates the
            // table passed here.
            this.DataContext = context;
            ( (Lanvemex.Components.UI.Printing2.FacetsForTourBasedShapesCardViewModel)this.DataContext ).Create( this.table );
        }

        #endregion
    }
}
