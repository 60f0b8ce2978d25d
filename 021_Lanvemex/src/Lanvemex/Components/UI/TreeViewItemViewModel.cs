namespace Lanvemex.Components.UI
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Class that represents an item within a treeview
    /// </summary>
    public class TreeViewItemViewModel : INotifyPropertyChanged
    {
        #region Contructors and private members

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewItemViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="lazyLoadChildren">if set to <c>true</c> [lazy load children].</param>
        protected TreeViewItemViewModel(TreeViewItemViewModel parent, bool lazyLoadChildren)
        {
            // Parent is fixed for the life of the item; the root has null.
            this.parent = parent;

            this.children = new ObservableCollection<TreeViewItemViewModel>();

            if (lazyLoadChildren)
            {
                // A placeholder child makes the tree show an expander before real children exist;
                // expanding swaps it for LoadChildren.
                this.children.Add(DummyChild);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewItemViewModel"/> class.
        /// </summary>
        private TreeViewItemViewModel()
        {
        }

        #endregion Contructors and private members

        #region Static Members

        /// <summary>
        /// The empty child
        /// </summary>
        private static readonly TreeViewItemViewModel DummyChild = new TreeViewItemViewModel();

        #endregion Static Members

        #region Private Fields

        /// <summary>
        /// The parent
        /// </summary>
        private readonly TreeViewItemViewModel parent;

        /// <summary>
        /// The children
        /// </summary>
        private readonly ObservableCollection<TreeViewItemViewModel> children;

        /// <summary>
        /// The is expanded
        /// </summary>
        private bool isExpanded;

        /// <summary>
        /// The is selected
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// The property changed
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        #endregion Private Fields

        #region Events

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var propertyChanged = this.propertyChanged;
                PropertyChangedEventHandler newPropertyChanged;
                do
                {
                    newPropertyChanged = propertyChanged;
                    var newValue = (PropertyChangedEventHandler)System.Delegate.Combine(newPropertyChanged, value);
                    propertyChanged = Interlocked.CompareExchange(ref this.propertyChanged, newValue, newPropertyChanged);
                } while (propertyChanged != newPropertyChanged);
            }

            remove
            {
                var propertyChanged = this.propertyChanged;
                PropertyChangedEventHandler newPropertyChanged;
                do
                {
                    newPropertyChanged = propertyChanged;
                    var newValue = (PropertyChangedEventHandler)System.Delegate.Remove(newPropertyChanged, value);
                    propertyChanged = Interlocked.CompareExchange(ref this.propertyChanged, newValue, newPropertyChanged);
                } while (propertyChanged != newPropertyChanged);
            }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public ObservableCollection<TreeViewItemViewModel> Children
        {
            get { return this.children; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has dummy child.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has dummy child; otherwise, <c>false</c>.
        /// </value>
        public bool HasDummyChild
        {
            get
            {
                // True only while the placeholder is the sole child, i.e. before the first
                // expansion has loaded children.
                return this.children.Count == 1 && this.children[0] == DummyChild;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpanded
        {
            get { return this.isExpanded; }

            set
            {
                if (value != this.isExpanded)
                {
                    this.isExpanded = value;
                    // Notification is raised only on an actual change, while the parent walk and
                    // lazy load below run on every set.
                    this.OnPropertyChanged(() => this.IsExpanded);
                }

                // Expand all the way up to the root.
                if (this.isExpanded && this.parent != null)
                {
                    // Setting the parent recurses, so expanding any node opens every ancestor up
                    // to the root.
                    this.parent.IsExpanded = true;
                }

                // Lazy load the child items, if necessary.
                if (this.HasDummyChild)
                {
                    // The placeholder is removed before loading so LoadChildren sees an empty
                    // collection and loads only once.
                    var removed = this.children.Remove(DummyChild);

                    // Runs whenever the placeholder is present, including when IsExpanded is set
                    // to false.
                    this.LoadChildren();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged(() => this.IsSelected);
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the child items.
        /// </summary>
        protected virtual void LoadChildren()
        {
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>
        /// The parent node.
        /// </value>
        public TreeViewItemViewModel Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Gets the dispatcher of the UI thread.
        /// </summary>
        private static Dispatcher UiDispatcher
        {
            get
            {
                var app = Application.Current;
                return app != null ? app.Dispatcher : Dispatcher.CurrentDispatcher;
            }
        }

        /// <summary>
        /// Invoked when PropertyChanged changed.
        /// </summary>
        /// <param name="propName">Name of property that has changed.</param>
        [ThreadSafe]
        protected void OnPropertyChanged(string propName)
        {
            // Copied once so a concurrent unsubscribe cannot null the handler between the check
            // and the call.
            var dp = this.propertyChanged;
            if (dp != null)
            {
                // Handlers run on the UI thread; calls from other threads are marshalled to it.
                if (UiDispatcher.CheckAccess())
                {
                    dp(this, new PropertyChangedEventArgs(propName));
                }
                else
                {
                    UiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() => dp(this, new PropertyChangedEventArgs(propName))));
                }
            }
        }

        /// <summary>
        /// Notifies the change of a property.
        /// </summary>
        /// <typeparam name="TResult">The type of the property passed by the lambda expression
        /// (useless except to enable strongly typed extension method overload resolution)</typeparam>
        /// <param name="propertyExtension">The lambda expression which determines the name of the property (including its class).</param>
        [ThreadSafe]
        protected void OnPropertyChanged<TResult>(Expression<System.Func<TResult>> propertyExtension)
        {
            if (this.propertyChanged != null)
            {
                if (UiDispatcher.CheckAccess())
                {
                    // The lambda body must be a plain member access, otherwise the cast throws.
                    this.OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
                }
                else
                {
                    UiDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() => this.OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name)));
                }
            }
        }
        #endregion Methods
    }
}
