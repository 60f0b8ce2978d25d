namespace Lanvemex.Components.UI.Services
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.UI.Views;

    /// <summary>
    /// Class for <see cref="IViewManagerService.OpenView"/> operation for a Symbol view.
    /// </summary>
    public class OpenSymbolViewParameter : OpenViewParameter
    {
        private IStateDataBase stateData;
        /// <summary>
        /// Null means no offset; ushort coordinates allow only values from 0 to 65535.
        /// </summary>
        private Position<ushort>? offset;
        private bool isReadOnly;
        private bool doOpenWithFilterOption;
        /// <summary>
        /// Defaults to the first SymbolViewType value when it is not set.
        /// </summary>
        private SymbolViewType symbolViewType;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSymbolViewParameter"/> class.
        /// </summary>
        public OpenSymbolViewParameter()
            : base(ViewType.SymbolView)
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

        /// <summary>
        /// Gets or sets an optional offset.
        /// Allows to change the origin of the coordinate system.
        /// </summary>
        public Position<ushort>? Offset
        {
            // A null offset keeps the default origin of the coordinate system.
            get { return this.offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the symbol is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set { this.isReadOnly = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is opened with filter options.
        /// </summary>
        public bool DoOpenWithFilterOption
        {
            get { return this.doOpenWithFilterOption; }
            set { this.doOpenWithFilterOption = value; }
        }

        /// <summary>
        /// Gets or sets the view type.
        /// </summary>
        public SymbolViewType SymbolViewType
        {
            get { return this.symbolViewType; }
            set { this.symbolViewType = value; }
        }
    }
}
