/*
 * Code-behind for the printed knitting-ranges card: SetDataContext stores the view model and has
 * it add its columns to the XAML table.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// Interaction logic for KnittingRangesCardView.xaml
    /// </summary>
    internal sealed partial class KnittingRangesCardView : UserControl
    {
        #region Constructor

        public KnittingRangesCardView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        internal void SetDataContext(KnittingRangesCardViewModel context)
        {
            // The context must not be null, since the cast value is used at once for the Create
            // call.
            this.DataContext = context;
            ((KnittingRangesCardViewModel)this.DataContext).Create(this.table);
        }

        #endregion

    }
}
