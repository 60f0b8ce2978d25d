namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Class for <see cref="IViewManagerService.OpenView"/> operation for a Grading view.
    /// </summary>
    public class OpenGradingViewParameter : OpenViewParameter
    {
        /// <summary>
        /// Returned by OpenViewParameter.Data for the Grading view type.
        /// </summary>
        private IShapeData shapeData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenGradingViewParameter"/> class.
        /// </summary>
        public OpenGradingViewParameter()
            : base(ViewType.GradingView)
        {
        }

        /// <summary>
        /// Gets or sets the shape data.
        /// </summary>
        public IShapeData ShapeData
        {
            get { return this.shapeData; }
            set { this.shapeData = value; }
        }
    }
}
