using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// The storage helpers that the shape line item's Save (A/UYD.Storage.cs) calls in this form: each
	/// hands on to the framework's or the suite's member of the same meaning.
	/// </summary>
	internal static class GYDStorageExtensions
	{
		/// <summary>Writes value as the attribute named after name (its invariant text).</summary>
		public static void Set(this XElement element, GYD name, object value)
		{
			element.SetAttributeValue(name.ToString(), Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		/// <summary>The schema's version of entry as a value of T.</summary>
		public static T GetEnum<T>(this IStorageSchema schema, UOV entry) where T : struct, Enum
		{
			return (T)Enum.ToObject(typeof(T), schema.GetVersion(entry));
		}

		/// <summary>The part saved into a new element of the given name.</summary>
		public static XElement ToXElement(this IDataContract part, IStorageSchema schema, string name)
		{
			return part.Save(schema, new XElement(name));
		}

		/// <summary>The name with its first letter in lower case.</summary>
		public static string ToCamelCase(this string name)
		{
			return string.IsNullOrEmpty(name) ? name : char.ToLowerInvariant(name[0]) + name.Substring(1);
		}

		public static int CountToInt<T>(this List<T> list)
		{
			return list.Count;
		}

		/// <summary>The keys as one text, separated by separator.</summary>
		public static string ToCs16(this Key16[] keys, char separator)
		{
			return string.Join(separator.ToString(), keys.Select(k => k.ToString()));
		}

		public static int ToInt32(this DataColor color)
		{
			return color.Argb;
		}

		public static bool IsNotEqual(this Position<int> position, Position<int> other)
		{
			return position.X != other.X || position.Y != other.Y;
		}

		/// <summary>Compares as decimals, so values equal up to double rounding count as equal.</summary>
		public static bool IsNotEqualIfDecimal(this Position<double> position, Position<double> other)
		{
			return (decimal)position.X != (decimal)other.X || (decimal)position.Y != (decimal)other.Y;
		}

		/// <summary>
		/// The id of the allocation table's element that element names, or null when the table holds
		/// none (an element given by key is not an allocation member).
		/// </summary>
		public static Guid? GetAllocationsMembers(this IKnittingElementAllocationTable table, UnionKeyOrId element)
		{
			return element.IsId ? table.GetFatElement(element.Id)?.Id : null;
		}
	}
}
