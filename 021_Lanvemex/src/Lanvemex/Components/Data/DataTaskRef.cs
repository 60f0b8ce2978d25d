namespace Lanvemex.Components.Data
{
    using System;

    /// <summary>
    /// Generic class for data task reference
    /// </summary>
    /// <typeparam name="T">Any Type</typeparam>
    public class DataTaskRef<T> : IDataTaskRef<T>, ITaskItemBase
    {
        private PatternData.IDataContractRef dataObject;
        private T oldValue;
        private T newValue;
        private Enum property;

        /// <summary>
        /// The constructor does no checks. A null data object or property is stored as is.
        /// </summary>
        public DataTaskRef(PatternData.IDataContractRef dataObject, T oldValue, T newValue, Enum property)
        {
            this.Object = dataObject;
            this.OldValue = oldValue;
            this.NewValue = newValue;
            this.Property = property;
        }

        /// <summary>
        /// The task reference as the task of this value type that it is (an undo or redo hands the
        /// recorded task back as an IDataTaskRef).
        /// </summary>
        public static DataTaskRef<T> Cast(PatternData.IDataTaskRef dataTaskRef)
        {
            return (DataTaskRef<T>)dataTaskRef;
        }

        /// <summary>
        /// This returns the declared type argument, not the runtime type of OldValue or NewValue.
        /// It is still valid when both are null.
        /// </summary>
        public Type GetTypeOf()
        {
            return typeof(T);
        }

        #region Properties

        /// <summary>
        /// Gets the data object.
        /// </summary>
        public PatternData.IDataContractRef Object { get { return this.dataObject; } set { this.dataObject = value; } }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        /// <value>
        /// The old value.
        /// </value>
        public T OldValue { get { return this.oldValue; } set { this.oldValue = value; } }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        /// <value>
        /// The new value.
        /// </value>
        public T NewValue { get { return this.newValue; } set { this.newValue = value; } }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <value>
        /// The property.
        /// </value>
        public Enum Property { get { return this.property; } set { this.property = value; } }

        #endregion
    }
}
