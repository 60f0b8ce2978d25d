using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The mini tool bar shown for formatting rich text.
    /// </summary>
    public class RichTextBoxMiniToolBar : MiniToolBar, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

        public RichTextBoxMiniToolBar()
        {
            InitializeComponent();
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
            System.Uri resourceLocater = new System.Uri("/Lanvemex.Components.UI.Printing2;component/richtextboxminitoolbar.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }
    }
}
