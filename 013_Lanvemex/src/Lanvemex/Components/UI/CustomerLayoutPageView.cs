/*
 * Shows a CustomerLayoutPage by making it the DataContext and building it, then turns completed
 * splitter drags into new header and footer heights.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Shows a customer layout page whose header and footer heights can be dragged.
    /// </summary>
    internal sealed partial class CustomerLayoutPageView : PrintingTool.Printing.PrintPageViewBase, System.Windows.Markup.IComponentConnector
    {
        public CustomerLayoutPageView()
        {
            InitializeComponent();
        }

        internal void Show(CustomerLayoutPage page)
        {
            DataContext = page;
            page.Build();
        }

        private void OnHeaderHeightChanged(object sender, DragCompletedEventArgs e)
        {
            var page = (CustomerLayoutPage)DataContext;
            page.HeaderHeight = page.HeaderHeight + e.VerticalChange;
        }

        private void OnFooterHeightChanged(object sender, DragCompletedEventArgs e)
        {
            var page = (CustomerLayoutPage)DataContext;
            // The footer grows when its splitter is dragged up, so a footer of 60 with a
            // VerticalChange of -20 becomes 80; the header handler adds the change instead.
            page.FooterHeight = page.FooterHeight - e.VerticalChange;
        }
    }
}
