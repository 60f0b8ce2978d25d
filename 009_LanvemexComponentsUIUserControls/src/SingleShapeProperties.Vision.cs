#pragma warning disable 1591

namespace Lanvemex.Components.UI.UserControls {
    
    
    /// <summary>
    /// SingleShapeProperties
    /// </summary>
    public class SingleShapeProperties : Lanvemex.Components.UI.UserControlBase, Lanvemex.Components.UI.UserControls.ISingleShapeProperties, Lanvemex.Components.Infrastructure.ICleanup, System.Windows.Markup.IComponentConnector {
        
        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleShapeProperties"/> class.
        /// </summary>
        public SingleShapeProperties() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the single shape viewmodel shown by this control.
        /// </summary>
        public Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel SingleShapeViewModel => ((SingleShapeWrapperViewModel)this.DataContext)?.SingleShapeViewModel;

        /// <summary>
        /// Initializes the control with a single shape viewmodel.
        /// </summary>
        /// <param name="singleShapeViewModel">Single shape viewmodel to show.</param>
        /// <param name="showCloseButton">Can show a close button.</param>
        public void Init(Lanvemex.Components.ViewModelFactory.ISingleShapeViewModel singleShapeViewModel, bool showCloseButton) {
            this.DataContext = new SingleShapeWrapperViewModel(singleShapeViewModel, showCloseButton);
        }
        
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
            System.Uri resourceLocater = new System.Uri("/Lanvemex;component/singleshapeproperties/singleshapepropert" +
                    "ies.vision.xaml", System.UriKind.Relative);

#line 1 "..\SingleShapeProperties\SingleShapeProperties.Vision.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
