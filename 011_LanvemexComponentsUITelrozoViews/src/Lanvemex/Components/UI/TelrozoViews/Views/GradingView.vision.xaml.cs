/*
 * Code-behind for the grading view; it only loads the XAML content. GradingViewController creates
 * the view and assigns its view model as DataContext right away.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.FabricPiece;
using Lanvemex.Components.UI.ITelrozoViews;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Vision;

namespace Lanvemex.Components.UI.TelrozoViews.Views
{
    public partial class GradingView
    {
        /// <summary>
        ///     GradingView Constructor
        /// </summary>
        public GradingView()
        {
            InitializeComponent();
        }
    }
}
