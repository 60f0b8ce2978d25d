/*
 * Turns any bound object into a list of PropertyDescriptor entries, one for each readable,
 * non-indexed property that has a public getter, so a tree view can list an object's properties by
 * name and live value. Convert hands the value to Create, which reflects over the object's runtime
 * type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.UserControls.DebuggingTreeView
{
    public class PropertyConverter : MarkupExtension, IValueConverter
    {
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Create(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Returning this lets XAML use the converter inline as a markup extension, without
        /// declaring it as a resource first.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        private List<PropertyDescriptor> Create(object item)
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();

            // A null bound value yields an empty list, since GetType cannot be called on it.
            if (item == null)
            {
                return properties;
            }

            // Indexers are left out because the descriptor calls the getter with no arguments.
            foreach (PropertyInfo propertyInfo in item.GetType().GetProperties().Where(itm => itm.CanRead && itm.GetIndexParameters().Length == 0))
            {
                MethodInfo getMethod = propertyInfo.GetGetMethod();
                // GetGetMethod returns only a public getter, so a property whose getter is
                // non-public is skipped.
                if (getMethod == null)
                {
                    continue;
                }

                PropertyDescriptor property = new PropertyDescriptor(propertyInfo.Name, item, null, getMethod);

                properties.Add(property);
            }
            return properties;
        }

        #endregion
    }
}
