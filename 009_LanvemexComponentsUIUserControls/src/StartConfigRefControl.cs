#pragma warning disable 1591

namespace Lanvemex.Components.UI.UserControls {
    
    
    /// <summary>
    /// StartConfigRefControl
    /// </summary>
    public class StartConfigRefControl : Lanvemex.Components.UI.UserControlBase, System.Windows.Markup.IComponentConnector {
        
        #line 12 "..\StartConfigRefControl\StartConfigRefControl.xaml"
        internal System.Windows.Controls.GroupBox StartGroupBox;

        #line default
        #line hidden

        #line 32 "..\StartConfigRefControl\StartConfigRefControl.xaml"
        internal System.Windows.Controls.CheckBox ShowDistanceNarrowing;

        #line default
        #line hidden

        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartConfigRefControl"/> class.
        /// </summary>
        public StartConfigRefControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model of this control.
        /// </summary>
        public StartConfigRefControlViewModel ViewModel => (StartConfigRefControlViewModel)this.DataContext;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Lanvemex;component/startconfigrefcontrol/startconfigrefcon" +
                    "trol.vision.xaml", System.UriKind.Relative);

            #line 1 "..\StartConfigRefControl\StartConfigRefControl.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.StartGroupBox = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 2:
            this.ShowDistanceNarrowing = ((System.Windows.Controls.CheckBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
