/*
 * Reads and writes a property reached by a path string on any object through reflection.
 * GetPropertyInfo walks the path segment by segment, replacing the current object with each
 * intermediate property's value. It returns the final segment's PropertyInfo together with the
 * object that owns it. SetValueOnProperty and GetProperty both call it, then apply SetValue or
 * GetValue to that owner. Segments containing "][" step into an array, list or dictionary element,
 * or through an indexer on the current object.
 */
using Lanvemex.Components.UI.WindowBase.BaseClasses;
using System.Linq;
using System.Reflection;

namespace Lanvemex.Components.UI.Helpers
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Sets the value on property.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        public static void SetValueOnProperty(object item, string propertyName, object value)
        {
            object hostElement;
            var propertyInfo = GetPropertyInfo(item, propertyName, out hostElement);
            // When the path does not resolve, or the final property has no setter, the call
            // returns without setting anything.
            if (propertyInfo != null)
            {
                if (propertyInfo.CanWrite)
                {
                    // Any string aimed at a Nullable<T> property clears it: "5" sent to an int?
                    // property stores null, not 5. Every other value goes to SetValue as is, so a
                    // value of the wrong type makes reflection throw.
                    if (value is string && propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof (System.Nullable<>))
                    {
                        propertyInfo.SetValue(hostElement, null, null);
                    }
                    else
                    {
                        propertyInfo.SetValue(hostElement, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>The value of the property, or null if it cannot be read.</returns>
        public static object GetProperty(object item, string propertyName)
        {
            object hostElement;
            var propertyInfo = GetPropertyInfo(item, propertyName, out hostElement);
            if (propertyInfo != null)
            {
                if (propertyInfo.CanRead)
                {
                    return propertyInfo.GetValue(hostElement, null);
                }
            }
            // Null means unresolved or unreadable, but a property whose value is null also returns
            // null, so callers cannot tell these cases apart.
            return null;
        }
        
        /// <summary>
        /// Gets the property info.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="hostElement">The host element.</param>
        /// <returns>The property info of the last path element.</returns>
        /// <remarks>
        /// Property name may be a complex path like Path1.Path2.Path3
        /// on complex path, the property info of the last one is returned, not the any host property info's!
        /// e. g. Path1.Path2.Path3 is "Path3" property
        /// but: hostElement is the object which contains Path3 not Path1, Path2, which would be interesting when raise INotifyPropertyChanged inside PropertySet
        /// </remarks>
        public static PropertyInfo GetPropertyInfo(object sourceObject, string propertyName, out object hostElement)
        {
            PropertyInfo result = null;
            // Starts at the source object; a null source makes the first segment break out with a
            // null result.
            hostElement = sourceObject;

            int depth = 0;
            // A null propertyName throws on Split. depth counts segments, and depth equal to the
            // segment count marks the last one.
            foreach (string item in propertyName.Split(new char[] { BindingBase.PropertyDelimiter }))
            {
                depth++;
                // An intermediate property whose value was null leaves nothing to search, so the
                // whole lookup yields null.
                if (hostElement == null)
                {
                    result = null;
                    break;
                }
                if (item.IndexOf("][") == -1)
                {
                    result = hostElement.GetType().GetProperty(item);
                    if (result != null)
                    {
                        // Only intermediate segments descend into the value; on the last segment
                        // hostElement stays the object that owns the property, which the callers
                        // read from or write to.
                        if (depth != propertyName.Split(new char[] { BindingBase.PropertyDelimiter }).Count())
                        {
                            //get the value of that item
                            hostElement = result.GetValue(hostElement, null);
                        }
                    }
                }
                else
                {
                    // Example: "Points][3" gives indexerIndex 8, listName "Points" and
                    // indexerChars "3"; TryParse sets index to 3, or to 0 when the text is not a
                    // whole number.
                    int indexerIndex = item.IndexOf("][", System.StringComparison.Ordinal) + 2;
                    var listName = item.Substring(0, (indexerIndex - 2));
                    var indexerChars = item.Substring(indexerIndex);
                    int index;
                    bool intResult = int.TryParse(indexerChars, out index);

                    if (!string.IsNullOrEmpty(listName))
                    {
                        // If the current object has a public indexer named Item, it is indexed
                        // first and its result becomes the host: a Guid index parses indexerChars
                        // as a GUID, a byte index uses the parsed number cast to byte, and other
                        // index types receive null.
                        var propInfo = hostElement.GetType().GetProperty("Item", BindingFlags.Default | BindingFlags.GetProperty
                            | BindingFlags.Public | BindingFlags.Instance);
                        if (propInfo != null)
                        {
                            var parameters = propInfo.GetIndexParameters().FirstOrDefault();
                            if (parameters != null)
                            {
                                var getMethod = propInfo.GetGetMethod();
                                object parameterValue = null;
                                if (parameters.ParameterType == typeof(System.Guid))
                                {
                                    parameterValue = new System.Guid(indexerChars);
                                }
                                else if (parameters.ParameterType == typeof(byte))
                                {
                                    parameterValue = (byte)index;
                                }
                                hostElement = getMethod.Invoke(hostElement, new object[] { parameterValue });
                            }
                        }
                    }

                    // The collection is looked up on the possibly indexed host; a null collection
                    // value ends the lookup with null.
                    result = hostElement.GetType().GetProperty(listName);

                    if (result != null)
                    {
                        var propertyElement = result.GetValue(hostElement, null);
                        if (propertyElement == null)
                        {
                            result = null;
                            break;
                        }
                        if (propertyElement.GetType().IsArray)
                        {
                            // The cast matches only arrays of reference types; other arrays are
                            // not stepped into.
                            object[] arrayItem = propertyElement as object[];
                            if (arrayItem != null)
                            {
                                // On an intermediate segment the host becomes the element at index
                                // and result becomes the collection type's Item property; on the
                                // last segment result stays the collection property and the host
                                // stays its owner.
                                if (depth != propertyName.Split(new char[] { BindingBase.PropertyDelimiter }).Count())
                                {
                                    result = result.PropertyType.GetProperty("Item");
                                    hostElement = arrayItem[index];
                                }
                            }
                        }
                        else
                        {
                            var list = propertyElement as System.Collections.IList;
                            if (list != null)
                            {
                                if (depth != propertyName.Split(new char[] { BindingBase.PropertyDelimiter }).Count())
                                {
                                    result = result.PropertyType.GetProperty("Item");
                                    hostElement = list[index];
                                }
                            }
                            else
                            {
                                var dictionary = propertyElement as System.Collections.IDictionary;
                                if (dictionary != null)
                                {
                                    if (depth != propertyName.Split(new char[] { BindingBase.PropertyDelimiter }).Count())
                                    {
                                        // The key is indexerChars converted by
                                        // ParsingHelper.ChangeType to the first type GetKeysType
                                        // reports; result keeps the dictionary property.
                                        var parameterType = dictionary.GetKeysType().First();
                                        var val = ParsingHelper.ChangeType(indexerChars, parameterType);                                        
                                        hostElement = dictionary[val];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
