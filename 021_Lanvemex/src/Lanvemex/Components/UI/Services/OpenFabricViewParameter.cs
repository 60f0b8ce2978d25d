namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.State;

    /// <summary>
    /// Class for <see cref="IViewManagerService.OpenView"/> operation for a Fabric view.
    /// </summary>
    public class OpenFabricViewParameter : OpenViewParameter
    {
        /// <summary>
        /// Returned by OpenViewParameter.Data for the Fabric view type.
        /// </summary>
        private IStateDataBase stateData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenFabricViewParameter"/> class.
        /// </summary>
        public OpenFabricViewParameter()
            : base(ViewType.FabricView)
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
