using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Shows a table page with two column layouts and draggable header and footer heights.
    /// </summary>
    internal sealed class TableLayoutPageView : UserControl, System.Windows.Markup.IComponentConnector
    {
        internal PrintColumnLayout LeftColumnLayout;
        internal PrintColumnLayout RightColumnLayout;
        private bool _contentLoaded;

        public TableLayoutPageView()
        {
            InitializeComponent();
        }

        internal void Show(TableLayoutPage page)
        {
            DataContext = page;
            page.Build(LeftColumnLayout, RightColumnLayout);
        }

        private void OnHeaderHeightChanged(object sender, DragCompletedEventArgs e)
        {
            var page = (TableLayoutPage)DataContext;
            page.HeaderHeight = page.HeaderHeight + e.VerticalChange;
        }

        private void OnFooterHeightChanged(object sender, DragCompletedEventArgs e)
        {
            var page = (TableLayoutPage)DataContext;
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
            System.Uri resourceLocater = new System.Uri("/Lanvemex.Components.UI.Printing2;component/tablelayoutpageview.xaml", System.UriKind.Relative);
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
                    LeftColumnLayout = (PrintColumnLayout)target;
                    return;
                case 3:
                    RightColumnLayout = (PrintColumnLayout)target;
                    return;
                case 4:
                    ((GridSplitter)target).DragCompleted += OnFooterHeightChanged;
                    return;
                default:
                    _contentLoaded = true;
                    return;
            }
        }
    }
}
