namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// This class is a container for clipboard information
    /// </summary>
    [Serializable]
    internal class DataGridClipboardInfo : ISerializable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the relative Y position in regards to the start selection point
        /// </summary>
        public int PosY { get; set; }

        /// <summary>
        /// Gets or sets the relative X position in regards to the start selection point
        /// </summary>
        public int PosX { get; set; }

        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets the type of the object
        /// </summary>
        public Type Type
        {
            get
            {
                return this.Value.GetType();
            }
        }
        #endregion

        #region Methods
        #region Public Methods

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each value is stored under its own property name, and the deserializing constructor
            // reads it back by that same name, so the two keys must stay identical.
            info.AddValue("PosY", this.PosY, typeof(int));
            info.AddValue("PosX", this.PosX, typeof(int));
            // Value is stored as object, so the real type must itself be serializable for the
            // clipboard payload to round-trip.
            info.AddValue("Value", this.Value, typeof(Object));
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DataGridClipboardInfo()
        {
        }

        /// <summary>
        /// Constructor for serialization (Deserialize)
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public DataGridClipboardInfo(SerializationInfo info, StreamingContext context)
        {
            // This constructor is the one the ISerializable pattern calls on deserialization, and
            // it must read the same keys GetObjectData wrote.
            this.PosY = (int)info.GetValue("PosY", typeof(int));
            this.PosX = (int)info.GetValue("PosX", typeof(object));
            this.Value = info.GetValue("Value", typeof(object));
        }
        #endregion
        #endregion
    }
}
