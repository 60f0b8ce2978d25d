namespace Lanvemex.Components.Data
{
    /// <summary>
    /// TaskItemParameterSet class
    /// </summary>
    public class TaskItemParameterSet : ITaskItemParameterSet
    {
        #region Private Members

        private PatternData.IDataContract dataObject;
        private PatternData.IDataContract dataPresenter;
        private ITaskItemParameterData parameterData;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets DataObject
        /// </summary>
        public PatternData.IDataContract DataObject { get { return this.dataObject; } set { this.dataObject = value; } }


        /// <summary>
        /// Gets or sets DataPresenter
        /// </summary>
        public PatternData.IDataContract DataPresenter { get { return this.dataPresenter; } set { this.dataPresenter = value; } }

        /// <summary>
        /// Gets or sets ParameterData
        /// </summary>
        public ITaskItemParameterData ParameterData { get { return this.parameterData; } set { this.parameterData = value; } }

        #endregion
    }
}
