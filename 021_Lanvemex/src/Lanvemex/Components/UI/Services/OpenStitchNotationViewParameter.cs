namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Class for <see cref="IViewManagerService.OpenView"/> operation for a StitchNotation view.
    /// </summary>
    public class OpenStitchNotationViewParameter : OpenViewParameter
    {
        /// <summary>
        /// Returned by OpenViewParameter.Data for the StitchNotation view type.
        /// </summary>
        private IStateDataBase stateData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenStitchNotationViewParameter"/> class.
        /// </summary>
        public OpenStitchNotationViewParameter()
            : base(ViewType.StitchNotationView)
        {
        }

        /// <summary>
        /// Gets or sets the state data.
        /// </summary>
        public IStateDataBase StateData
        {
            get { return this.stateData; }
            set { this.stateData = value; }
        }
    }
}
