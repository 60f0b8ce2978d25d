namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Holds parameter for a drag and drop operation.
    /// </summary>
    public class DropParameter
    {
        #region Member fields

        /// <summary>
        /// Immutable after construction; all three are untyped and their meaning is set by the
        /// caller.
        /// </summary>
        private readonly object sourceItem;
        private readonly object targetItem;
        private readonly object targetProperty;

        #endregion Member fields

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="DropParameter" /> class.
        /// </summary>
        /// <param name="sourceItem">The item which is dragged.</param>
        /// <param name="targetItem">The target item.</param>
        public DropParameter(object sourceItem, object targetItem)
        {
            // This overload leaves TargetProperty null.
            this.sourceItem = sourceItem;
            this.targetItem = targetItem;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropParameter"/> class.
        /// </summary>
        /// <param name="sourceItem">The item which is dragged.</param>
        /// <param name="targetItem">The target item.</param>
        /// <param name="targetProperty">The target property.</param>
        public DropParameter(object sourceItem, object targetItem, object targetProperty)
        {
            this.sourceItem = sourceItem;
            this.targetItem = targetItem;
            this.targetProperty = targetProperty;
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Gets the item which is dragged.
        /// </summary>
        /// <value>
        /// The source item.
        /// </value>
        public object SourceItem
        {
            get { return this.sourceItem; }
        }

        /// <summary>
        /// Gets the target item.
        /// </summary>
        /// <value>
        /// The target item.
        /// </value>
        public object TargetItem
        {
            get { return this.targetItem; }
        }

        /// <summary>
        /// Gets the target property (like row.cells['attribute'].state).
        /// </summary>
        /// <value>
        /// The target property.
        /// </value>
        public object TargetProperty
        {
            get { return this.targetProperty; }
        }

        #endregion Properties
    }
}
