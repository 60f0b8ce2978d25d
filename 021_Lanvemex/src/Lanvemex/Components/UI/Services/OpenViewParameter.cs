namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData;

    /// <summary>
    /// Base class for the opening a view.
    /// </summary>
    public abstract class OpenViewParameter
    {
        /// <summary>
        /// Defines, if the View should to focus or not when it is opened.
        /// </summary>
        private bool shouldFocus;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenViewParameter"/> class.
        /// </summary>
        /// <param name="viewType">The view typ.</param>
        protected OpenViewParameter(ViewType viewType)
        {
            // Data casts this instance according to ViewType, so each subclass passes its own type
            // here.
            this.ViewType = viewType;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the View should to focus or not when it is opened. Default value is <c>false</c>.
        /// </summary>
        public bool ShouldFocus
        {
            get { return this.shouldFocus; }
            set { this.shouldFocus = value; }
        }

        /// <summary>
        /// Gets the view who is the requester of the View window.
        /// </summary>
        public ViewType ViewType { get; private set; }

        /// <summary>
        /// Gets the data from the current and of type <see cref="OpenViewParameter"/>.
        /// </summary>
        public IDataContract Data
        {
            get
            {
                // Each case casts this instance to the matching subclass. A subclass that passes a
                // view type it does not match throws InvalidCastException here.
                switch (this.ViewType)
                {
                    case ViewType.SymbolView:
                        return ((OpenSymbolViewParameter)this).StateData;
                    case ViewType.StitchNotationView:
                        return ((OpenStitchNotationViewParameter)this).StateData;
                    case ViewType.FabricView:
                        return ((OpenFabricViewParameter)this).StateData;
                    case ViewType.LineShapeEditorView:
                        return ((OpenLineShapeEditorViewParameter)this).SingleShape;
                    case ViewType.GradingView:
                        return ((OpenGradingViewParameter)this).ShapeData;
                    default:
                        // View types without a case here give null.
                        return null;
                }
            }
        }
    }
}
