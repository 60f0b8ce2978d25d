/*
 * A XAML value converter that reports whether a value is a generic collection of a given element
 * type. Validate, which Convert calls, takes the first IEnumerable<T> among the runtime type's
 * interfaces and compares T with the Type passed as parameter. ValidateFromDataGridItemsSource
 * instead looks up a named property on T and checks the first generic argument of that property's
 * type. A null value, no IEnumerable<T> or a non-Type parameter gives false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class IsItemsCollectionTypeOfConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returning itself lets the converter be written inline as a markup extension in XAML
        /// without a resource entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Validate(value, parameter);
        }

        public static bool Validate(object value, object parameter)
        {
            var ret = false;

            if (value != null)
            {
                var faces = value.GetType().GetInterfaces();

                if (faces.Any())
                {
                    // Only the first matching interface is examined, so a type that enumerates
                    // several element types is judged by whichever comes first.
                    var face = faces.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>));

                    if (face != null)
                    {
                        var valueType = face.GetGenericArguments().FirstOrDefault();
                        if (valueType != null)
                        {
                            var findType = parameter as Type;
                            if (findType != null)
                            {
                                // Only the exact type or its direct base matches: for List<Dog>
                                // with Dog deriving from Animal, typeof(Animal) gives true, but
                                // typeof(object) gives false, since object is Animal's base, not
                                // Dog's.
                                if (valueType == findType)
                                    ret = true;
                                else if (valueType.BaseType == findType)
                                    ret = true;
                            }
                         }
                    }
                }
            }

            return ret;
        }

        public static bool ValidateFromDataGridItemsSource(object value, string property, Type type)
        {
            var ret = false;

            if (value != null)
            {
                var faces = value.GetType().GetInterfaces();

                if (faces.Any())
                {
                    var face = faces.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>));

                    if (face != null)
                    {
                        var valueType = face.GetGenericArguments().FirstOrDefault();
                        if (valueType != null)
                        {
                            // Example: a List<Row> whose Row has an ObservableCollection<int>
                            // property Values gives true for "Values" and int; a non-generic
                            // property type gives false.
                            var info = valueType.GetProperty(property);
                            if ((info != null) && (info.PropertyType.IsGenericType))
                            {
                                var propertyType = info.PropertyType.GetGenericArguments().FirstOrDefault();
                                if ((propertyType != null) && (type == propertyType))
                                {
                                    ret = true;
                                }
                            }
                         }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The converter supports one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
