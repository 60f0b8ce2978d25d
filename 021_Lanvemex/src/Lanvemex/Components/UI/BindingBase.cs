using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    using System.ComponentModel;
    using System.Threading;
    using System.Threading.Tasks;
    using Lanvemex.Translation;

    /// <summary>
    /// This class allows easy INotifyPropertyChanged implementation.
    /// </summary>
    public class BindingBase : INotifyPropertyChanged
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="BindingBase"/> class.
        /// </summary>
        public BindingBase()
        {
        }

        #endregion Constructor(s)

        #region Member fields

        /// <summary>
        /// Separates the property names of a property path such as Path1.Path2.Path3.
        /// </summary>
        public const char PropertyDelimiter = '.';

        private PropertyChangedEventHandler propertyChanged;

        #endregion Member fields

        #region Properties

        /// <summary>
        /// Gets the translation.
        /// </summary>
        /// <value>
        /// The translation.
        /// </value>
        public TranslationDictionary Translation
        {
            get { return TranslationManager.Translation; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free subscribe: retries the combine until no other thread has swapped the
            // delegate in between, so concurrent subscriptions are never lost.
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

            // Same compare-and-swap loop as add, so concurrent unsubscribes are not lost.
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

        #region Methods

        /// <summary>
        /// Called when all properties have changed.
        /// </summary>
        [ThreadSafe]
        protected virtual void OnAllPropertiesChanged()
        {
            // An empty property name tells bindings that every property has changed.
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Called when one automatic property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [ThreadSafe]
        protected void OnAutoPropertyChanged([CallerMemberName]string propertyName = "")
        {
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Called when the property has changed.
        /// </summary>
        /// <typeparam name="TResult">The type of the t result.</typeparam>
        /// <param name="propertyExtension">The property extension.</param>
        [ThreadSafe]
        protected void OnPropertyChanged<TResult>(Expression<System.Func<TResult>> propertyExtension)
        {
            // Only works for a lambda whose body is a plain member access such as () => this.Name;
            // any other body throws an invalid cast.
            this.OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
        }

        /// <summary>
        /// Called when the property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [ThreadSafe]
        protected void OnPropertyChanged([CallerMemberName]string propertyName = "")
        {
            // Handlers run on a thread-pool task, not on the caller's thread, so the notification
            // arrives after this method returns and in no guaranteed order.
            if (this.propertyChanged != null)
            {
                Task.Factory.StartNew(() =>
                {
                    // Read again inside the task because subscribers may have changed since the
                    // check above.
                    PropertyChangedEventHandler handler = this.propertyChanged;
                    if (handler != null)
                    {
                        handler(this, new PropertyChangedEventArgs(propertyName));
                    }
                });
            }
        }

        /// <summary>
        /// Runs the action on a thread-pool task without waiting for it.
        /// </summary>
        /// <param name="action">The action.</param>
        [ThreadSafe]
        protected void AsyncExecute(System.Action action)
        {
            Task.Factory.StartNew(action);
        }

        #endregion Methods
    }
}
