using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Represents a control for showing a printable lab-dip page.
    /// </summary>
    internal sealed class LabDipPage : UserControl, 
        System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public LabDipPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lanvemex.Components.UI.Printing2;component/pages/labdippage.xaml", System.UriKind.Relative);
            #line 1 "..\..\Pages\LabDipPage.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            #line default
            #line hidden
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
        #endregion
    }
}
