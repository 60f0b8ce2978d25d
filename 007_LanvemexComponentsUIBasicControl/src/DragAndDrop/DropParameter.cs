namespace Lanvemex.Components.UI.BasicControls.Controls.DragAndDrop
{
    /// <summary>
    /// Defines a command parameter for binding makes sense if dragged element and target idems will be returned to an view model.
    /// DropParameter can be set with Xaml binding e.g. 
    /// <code>
    ///<c>
    ///&lt;DropParameter 
    ///    SourceItem="{Binding Path=TemplatViewModelElement, Mode=OneWay, RelativeSource={RelativeSource Mode=TemplatedParent} 
    ///    TargetItem="{Binding}"/&gt;
    ///</c>
    /// </code>
    /// </summary>
    public class DropParameter
    {
        private readonly object sourceItem;
        private readonly object targetItem;
        private readonly object targetProperty;

        /// <summary>
        /// The target property stays null when this constructor is used.
        /// </summary>
        public DropParameter(object sourceItem, object targetItem)
        {
            this.sourceItem = sourceItem;
            this.targetItem = targetItem;
        }

        /// <summary>
        /// Chains to the two-argument constructor so the source and target are always set the same
        /// way.
        /// </summary>
        public DropParameter(object sourceItem, object targetItem, object targetProperty)
            : this(sourceItem, targetItem)
        {
            this.targetProperty = targetProperty;
        }

        /// <summary>
        /// Represents the dragged item
        /// </summary>
        public object SourceItem
        {
            get
            {
                return sourceItem;
            }
        }

        /// <summary>
        /// Represents the dragged items property if the dragged item is a property e.g. a navigationbar item property.
        /// </summary>
        public object TargetProperty
        {
            get
            {
                return targetProperty;
            }
        }

        /// <summary>
        /// Represents the target item
        /// </summary>
        public object TargetItem
        {
            get
            {
                return targetItem;
            }
        }
    }
}
