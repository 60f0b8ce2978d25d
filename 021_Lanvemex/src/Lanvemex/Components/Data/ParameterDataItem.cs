namespace Lanvemex.Components.Data
{
    /// <summary>
    /// class for parameter data
    /// </summary>
    /// <typeparam name="T">T</typeparam>
    public class ParameterDataItem<T> : ITaskItemParameterData
    {
        #region Private Members

        private T oldValue;
        private T newValue;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets OldValue
        /// </summary>
        public T OldValue { get { return this.oldValue; } set { this.oldValue = value; } }

        /// <summary>
        /// Gets or sets NewValue
        /// </summary>
        public T NewValue { get { return this.newValue; } set { this.newValue = value; } }

        #endregion
    }

    /// <summary>
    /// Generic class for parameter data item
    /// </summary>
    /// <typeparam name="T1">Target Type</typeparam>
    /// <typeparam name="T2">Data Type</typeparam>
    /// <typeparam name="T3">Presenter Type</typeparam>
    public class ParameterDataItem<T1, T2, T3> : ITaskItemParameterData
    {
        #region Private Fields

        private T1 target;
        private T2 oldValue;
        private T2 newValue;
        private T3 presenter;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Target.
        /// </summary>
        public T1 Target { get { return this.target; } set { this.target = value; } }

        /// <summary>
        /// Gets or sets OldValue.
        /// </summary>
        public T2 OldValue { get { return this.oldValue; } set { this.oldValue = value; } }

        /// <summary>
        /// Gets or sets NewValue.
        /// </summary>
        public T2 NewValue { get { return this.newValue; } set { this.newValue = value; } }

        /// <summary>
        /// Gets or sets Presenter.
        /// </summary>
        public T3 Presenter { get { return this.presenter; } set { this.presenter = value; } }

        #endregion
    }
}
