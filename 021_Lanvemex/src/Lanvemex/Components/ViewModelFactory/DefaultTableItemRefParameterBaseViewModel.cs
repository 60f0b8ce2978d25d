namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Media;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI;

    /// <summary>
    /// Used to implement tables viewmodel items which 
    /// have parameters regions and nodes
    /// </summary>
    public abstract class DefaultTableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>
        : DefaultTableItemRefBaseViewModel<TDataTableItem>,
            ITableItemRefParameterBaseViewModel<TDataTableItem, TNodeViewModel, TDataNode>,
            ITableItemRefParameterBaseViewModelT,
            ITableItemRefParameterBaseViewModel
        where TDataTableItem : ITableItemRefParameterBase
        where TNodeViewModel : ITableItemNodeBaseViewModel<TDataNode>
        where TDataNode : ITableItemRefNodeBase
    {
        #region Fields (13)

        /// <summary>
        /// Represents the color
        /// </summary>
        private Color color;

        /// <summary>
        /// Represents the description
        /// </summary>
        private string description;

        /// <summary>
        /// Represents the automatic flag
        /// </summary>
        private bool isAutomatic;

        /// <summary>
        /// Represents the favorite flag
        /// </summary>
        private bool isFavorite;

        /// <summary>
        /// Represents the overwritable flag
        /// </summary>
        private bool isOverwritable;

        /// <summary>
        /// Represents the isInSetup flag
        /// </summary>
        private bool isInSetup;

        /// <summary>
        /// Represents the isUsedInSintralFunction
        /// </summary>
        private bool isUsedInSintralFunction;

        /// <summary>
        /// Represents the isReadOnly
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// IsInSintral flag;
        /// </summary>
        private bool isInSintral;

        /// <summary>
        /// Represents the item color
        /// </summary>
        private DataColor itemColor;

        /// <summary>
        /// Represents the main node view model
        /// </summary>
        private TNodeViewModel mainNodeViewModel;

        /// <summary>
        /// Represents the node view model collection.
        /// </summary>
        private ReadOnlyObservableCollection<TNodeViewModel> nodeViewModelCollection;

        /// <summary>
        /// Represents the sort index.
        /// </summary>
        private ushort sortIndex;

        #endregion Fields

        /// <summary>
        /// Constructor
        /// </summary>
        protected DefaultTableItemRefParameterBaseViewModel()
        {
        }

        #region Properties (14)

        /// <summary>
        /// Gets or sets the color
        /// </summary>
        public Color Color
        {
            // The getters and setters in this class are plain field stores. No change notification
            // is raised, so a bound view picks up a new value only when it rereads the property.
            get
            {
                return this.color;
            }

            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag which indicates whether  the
        /// Data item is a automatic data item or not
        /// </summary>
        public bool IsAutomatic
        {
            get
            {
                return this.isAutomatic;
            }

            set
            {
                this.isAutomatic = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag which indicates whether the
        /// Data item is a favorite data item or not
        /// </summary>
        public bool IsFavorite
        {
            get
            {
                return this.isFavorite;
            }

            set
            {
                this.isFavorite = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag which indicates whether the
        /// Data item is overwritable or not
        /// </summary>
        public bool IsOverwritable
        {
            get
            {
                return this.isOverwritable;
            }

            set
            {
                this.isOverwritable = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag which indicates whether the
        /// Data item is used in setup or not
        /// </summary>
        public bool IsInSetup
        {
            get
            {
                return this.isInSetup;
            }

            set
            {
                this.isInSetup = value;
            }
        }

        /// <summary>
        /// Gets or sets a flags which indicates whether the
        /// Data item is used in Sintral functions or not
        /// </summary>
        public bool IsUsedInSintralFunction
        {
            get
            {
                return this.isUsedInSintralFunction;
            }

            set
            {
                this.isUsedInSintralFunction = value;
            }
        }

        /// <summary>
        /// Gets or sets flag that indicates, whether this item has to be shown in  
        /// the read only state
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                this.isReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets flag that indicates, whether this item should be used in simulation (sintral)
        /// even if it is not used in the pattern
        /// </summary>
        public bool IsInSintral
        {
            get
            {
                return this.isInSintral;
            }

            set
            {
                this.isInSintral = value;
            }
        }

        /// <summary>
        /// Gets or sets the item color
        /// </summary>
        public DataColor ItemColor
        {
            get
            {
                return this.itemColor;
            }

            set
            {
                this.itemColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the node view model for this item.
        /// </summary>
        public TNodeViewModel MainNodeViewModel
        {
            get
            {
                return this.mainNodeViewModel;
            }

            set
            {
                this.mainNodeViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets the node view model collection.
        /// </summary>
        public ReadOnlyObservableCollection<TNodeViewModel> NodeViewModelCollection
        {
            get
            {
                return this.nodeViewModelCollection;
            }

            // Only the collection reference is stored. The caller keeps ownership of the
            // underlying observable collection, and changes made there show through this read-only
            // wrapper.
            set
            {
                this.nodeViewModelCollection = value;
            }
        }

        /// <summary>
        /// Gets or sets the sort index.
        /// </summary>
        public ushort SortIndex
        {
            get
            {
                return this.sortIndex;
            }

            // Unsigned 16-bit index, so values range from 0 to 65535 and negative sort positions
            // cannot be stored.
            set
            {
                this.sortIndex = value;
            }
        }

        /// <summary>
        /// Explicit implementation for the non-generic interface. The TNodeViewModel constraint
        /// guarantees the typed node view model converts to ITableItemNodeBaseViewModel, so no cast
        /// check is needed.
        /// </summary>
        ITableItemNodeBaseViewModel ITableItemRefParameterBaseViewModelT.MainNodeViewModel
        {
            // Reads through the typed property, so both views always return the same instance,
            // including null before one is assigned.
            get { return this.MainNodeViewModel; }
        }

        #endregion Properties

        #region Methods (8)

        // Public Methods (8) 

        /// <summary>
        /// Adds a node to the node viewmodel collection
        /// </summary>
        /// <param name="node">Represents the threading node</param>
        public void AddNode(TDataNode node)
        {
        }

        /// <summary>
        /// Creates a node inside the data item for the given region id
        /// </summary>
        /// <param name="designRegionKey">Represents the design region key</param>
        /// <returns>The newly created node item</returns>
        public TDataNode CreateNode(Key16 designRegionKey)
        {
            return default(TDataNode);
        }

        /// <summary>
        /// Removes a node from the collection
        /// </summary>
        /// <param name="node">Any container data node which have to be removed
        /// </param>
        public void RemoveNode(TDataNode node)
        {
        }

        /// <summary>
        /// Removes the specified node from the underlying node viewmodel collection
        /// </summary>
        /// <param name="node">The Node view model from the underlying viewmodel collection
        /// that have to be removed</param>
        public void RemoveNode(TNodeViewModel node)
        {
        }

        /// <summary>
        /// Removes the nodes for the given design region.
        /// </summary>
        /// <param name="region">The design reigon whose node have to be removed.</param>
        public void RemoveNode(IDesignRegionData region)
        {
        }

        /// <summary>
        /// Removes the node which is associated with the given 
        /// design region key
        /// </summary>
        /// <param name="designRegionKey">Represents the design Region key</param>
        public void RemoveNode(Key16 designRegionKey)
        {
        }

        /// <summary>
        /// Creates a node inside the data item for the given region id
        /// </summary>
        /// <param name="regionId">Represents the design region id</param>
        /// <returns>The newly created node item</returns>
        public TDataNode CreateNode(Guid regionId)
        {
            return default(TDataNode);
        }

        /// <summary>
        /// Removes the node which is associated with the given 
        /// design region id
        /// </summary>
        /// <param name="regionId">Represents the design Region id</param>
        public void RemoveNode(Guid regionId)
        {
        }

        #endregion Methods
    }
}
