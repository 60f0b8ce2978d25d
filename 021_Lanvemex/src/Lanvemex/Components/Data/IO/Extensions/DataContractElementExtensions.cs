using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.IO.Capabilities;

namespace Lanvemex.Components.Data.IO.Extensions
{
    /// <summary>
    /// The stored-value helpers that the narrowing and stepping preset parts (A/NarrowingRef.cs,
    /// A/SteppingPresetRef.cs) call in this form: each hands on to the XML and schema
    /// members of the same meaning.
    /// </summary>
    internal static class DataContractElementExtensions
    {
        /// <summary>Writes value as the attribute named after name (its invariant text).</summary>
        public static void SetDataContractElement(this XElement element, Enum name, object value)
        {
            element.SetAttributeValue(name.ToString(), Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The attribute named after name as a T (a nullable T is null when the attribute is absent).
        /// </summary>
        public static T GetDataContractElement<T>(this XElement element, Enum name)
        {
            XAttribute attribute = element.Attribute(name.ToString());
            if (attribute == null)
            {
                return default(T);
            }
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(attribute.Value);
        }

        /// <summary>The schema's version of the entry named after element.</summary>
        public static int GetVersionFor(this IStorageSchema schema, StorageSchemaElement element)
        {
            return schema.GetVersion(element);
        }

        /// <summary>
        /// The allocated id of a knitting element given by its key or id: the id of the allocation
        /// table's element that it names, or null when the table holds none.
        /// </summary>
        public static UnionKeyOrId? GetAllocatedId(this IKnittingElementAllocationTable table, UnionKeyOrId element)
        {
            IFatElementBase allocated = element.IsId ? table.GetFatElement(element.Id) : null;
            return allocated != null ? new UnionKeyOrId(allocated.Id) : null;
        }
    }
}
