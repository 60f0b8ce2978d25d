using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Interaction logic for PORangePage.xaml
    /// It shows the range of a Sales Order 
    /// </summary>
    internal sealed class PORangePage : UserControl, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PORangePage"/> class.
        /// </summary>
        public PORangePage()
        {
            InitializeComponent();
        }

        #region Private Methods

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }

            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lanvemex.Components.UI.Printing2;component/pages/porangepage.xaml", System.UriKind.Relative);

#line 1 "..\..\Pages\PORangePage.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }
        #endregion
    }
}
