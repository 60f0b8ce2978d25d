namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// Class for <see cref="IViewManagerService.OpenView"/> operation for a LineShapeEditor view.
    /// </summary>
    public class OpenLineShapeEditorViewParameter : OpenViewParameter
    {
        /// <summary>
        /// Returned by OpenViewParameter.Data for the LineShapeEditor view type.
        /// </summary>
        private ISingleShape singleShape;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenLineShapeEditorViewParameter"/> class.
        /// </summary>
        public OpenLineShapeEditorViewParameter()
            : base(ViewType.LineShapeEditorView)
        {
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public ISingleShape SingleShape
        {
            get { return this.singleShape; }
            set { this.singleShape = value; }
        }
    }
}
