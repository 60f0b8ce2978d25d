using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Shows a customer layout page whose header and footer heights can be dragged.
    /// </summary>
    internal sealed class CustomerLayoutPageView : PrintingTool.Printing.PrintPageViewBase, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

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
            page.FooterHeight = page.FooterHeight - e.VerticalChange;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lanvemex;component/customerlayoutpageview.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((GridSplitter)target).DragCompleted += OnHeaderHeightChanged;
                    return;
                case 2:
                    ((GridSplitter)target).DragCompleted += OnFooterHeightChanged;
                    return;
            }
            _contentLoaded = true;
        }
    }
}
