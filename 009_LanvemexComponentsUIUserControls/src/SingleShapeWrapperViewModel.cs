namespace Lanvemex.Components.UI.UserControls
{
    using System.Diagnostics.CodeAnalysis;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// SingleShapeProperties view model.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_SingleShapeProperties)]
    public class SingleShapeWrapperViewModel : UI.ViewModelBase
    {
        /// <summary>
        /// Obtained from the container when the field initializes, so the controller already exists
        /// when the constructor body runs.
        /// </summary>
        private readonly IKnittingElementComboBoxController fillKnittingElementComboBoxController = DependencyInjectionFactory
            .GetInstance<IKnittingElementComboBoxController>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleShapeWrapperViewModel"/> class.
        /// </summary>
        /// <param name="singleShapeViewModel">Single shape viewmodel to show.</param>
        /// <param name="showCloseButton">Can show a close button.</param>
        public SingleShapeWrapperViewModel(ISingleShapeViewModel singleShapeViewModel, bool showCloseButton)
        {
            this.ShowCloseButton = showCloseButton;
            this.StartConfigControl = DependencyInjectionFactory.GetInstance<IStartConfigRefController>();
            // The start config view model is built by Init, so the Configuration settings in
            // InitStartConfigControl must come after this call.
            this.StartConfigControl.Init(singleShapeViewModel);
            this.ShapeInputUnitViewModel = ViewModel.Factory.GetShapeInputUnitViewModel();
            this.ShapeInputTypeViewModel = ViewModel.Factory.GetShapeInputTypeViewModel();
            this.SingleShapeViewModel = singleShapeViewModel;

            this.fillKnittingElementComboBoxController.Init();
            this.fillKnittingElementComboBoxController.Configuration.ShowEmptyEntry = true;
            this.fillKnittingElementComboBoxController.Configuration.ShowChangeDirectoryEntry = true;
            // Set before the handler is attached below, so any change event raised by this default
            // selection does not write it into the shape.
            this.fillKnittingElementComboBoxController.KeyOrId = Data.IO.KnittingElements.IoConstants
                .DefaultNeedleActionId;
            // The controller holds this handler and so keeps this wrapper alive until Cleanup
            // detaches it.
            this.fillKnittingElementComboBoxController.SelectedKnittingElementChanged += this.OnSelectedKnittingElementChanged;
            this.InitStartConfigControl();
        }

        /// <summary>
        /// Gets a value indicating whether a close button can be shown.
        /// </summary>
        public bool ShowCloseButton { get; }

        /// <summary>
        /// Gets the controller for the fill element combo box.
        /// </summary>
        public IKnittingElementComboBoxController FillKnittingElementComboBoxController => this.fillKnittingElementComboBoxController;

        /// <summary>
        /// Gets or sets the shape input type viewmodel.
        /// </summary>
        public IShapeInputTypeViewModel ShapeInputTypeViewModel { get; set; }

        /// <summary>
        /// Gets or sets the shape input unit viewmodel.
        /// </summary>
        public IShapeInputUnitViewModel ShapeInputUnitViewModel { get; set; }

        /// <summary>
        /// Gets or sets the single shape viewmodel.
        /// </summary>
        public ISingleShapeViewModel SingleShapeViewModel { get; set; }

        /// <summary>
        /// Gets the start config controller.
        /// </summary>
        public IStartConfigRefController StartConfigControl { get; }

        /// <inheritdoc />
        public override void Cleanup()
        {
            this.StartConfigControl.Cleanup();
            this.fillKnittingElementComboBoxController.Cleanup();
            this.fillKnittingElementComboBoxController.SelectedKnittingElementChanged -= this.OnSelectedKnittingElementChanged;
            base.Cleanup();
        }

        [SuppressMessage("Style", "IDE1006", Justification = "The name has 'On'.")]

        [SuppressMessage("Minor Code Smell", "S2325:Methods and properties that don't access instance data should be static",
            Justification = "Can't be a static method due to usage beeing an event handler.")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:Parameter names should begin with lower-case letter", Justification = "Event args")]
        private void OnSelectedKnittingElementChanged(object sender, System.EventArgs e)
        {
            // A null key is not copied, so picking the empty entry leaves the shape's current fill
            // element unchanged.
            if (this.fillKnittingElementComboBoxController.KeyOrId is { } keyOrId)
            {
                this.SingleShapeViewModel.FillKnittingElementOrNeedleAction = keyOrId;
            }
        }

        private void InitStartConfigControl()
        {
            // Runs after StartConfigControl.Init; StartConfigRefController returns the view model
            // created by Init as Configuration, which is null before that.
            this.StartConfigControl.Configuration.ShowDistanceGrids = true;
            this.StartConfigControl.Configuration.StartElementKeyOrIdDelayed = Data.IO.KnittingElements.IoConstants.DefaultStartId;
        }
    }
}
