using System;
using System.ComponentModel;

namespace Lanvemex.Components.UI.Helpers
{
    /// <summary>
    /// Converts texts to values of a given type.
    /// </summary>
    public static class ParsingHelper
    {
        /// <summary>
        /// Converts the text, read in the invariant culture, to a value of the type with the type's
        /// converter (numbers, enumeration names, Guids, ...).
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="type">The target type.</param>
        /// <returns>The converted value.</returns>
        public static object ChangeType(string text, Type type)
        {
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
