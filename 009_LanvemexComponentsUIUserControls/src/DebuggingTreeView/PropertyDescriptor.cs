/*
 * Wraps one property of one object so that its current value can be read, or written, through
 * reflection and bound by name. If the object implements INotifyPropertyChanged, the constructor
 * subscribes to its PropertyChanged event, and OnDataObjectChanged passes on only the
 * notifications for the wrapped name, as a change of Value.
 */
using System.ComponentModel;
using System.Reflection;

namespace Lanvemex.Components.UI.UserControls.DebuggingTreeView
{
    public class PropertyDescriptor : BindingBase
    {
        #region Constructors

        /// <summary>
        /// The setter may be null, as PropertyConverter passes it, and then Value must only be
        /// read.
        /// </summary>
        public PropertyDescriptor(string propertyName, object dataObject, MethodInfo setter, MethodInfo getter)
        {
            PropertyName = propertyName;

            this.dataObject = dataObject;

            if (this.dataObject is INotifyPropertyChanged)
            {
                (this.dataObject as INotifyPropertyChanged).PropertyChanged += OnDataObjectChanged;
            }

            this.setter = setter;

            this.getter = getter;
        }

        #endregion

        #region Fields

        private readonly object dataObject;
        private readonly MethodInfo getter;
        private readonly MethodInfo setter;

        #endregion

        #region Properties

        public string PropertyName { get; }

        public object Value
        {
            get
            {
                // Each read calls the getter again, so no value is cached.
                object retVal = getter.Invoke(dataObject, null);
                return retVal;
            }
            set
            {
                setter.Invoke(dataObject, new[] { value });
            }
        }

        #endregion

        #region Methods

        private void OnDataObjectChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != PropertyName)
            {
                return;
            }

            OnPropertyChanged(() => Value);
        }

        #endregion
    }
}
