using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
  /// <summary>
  /// The value helpers that the dimensioning item (TableItemRefDimensioning) and its size-specific and
  /// concrete entries (GDD, QDD) store and read their attributes with: a value is written only where it
  /// differs from its type's default, and a read sets the field only where the text parses, leaving it
  /// unchanged (and giving false) otherwise.
  /// </summary>
  public static class StoredValueExtensions
  {
    public static void SetAttributeValueIfNotDefault<T>(this XElement element, Enum name, T value)
    {
      if (!EqualityComparer<T>.Default.Equals(value, default(T)))
      {
        element.SetAttributeValue(name.ToString(), value);
      }
    }

    /// <summary>
    /// Whether the element holds more than its version attribute (v): an element with only the
    /// version is dropped by its writer.
    /// </summary>
    public static bool HasContent(this XElement element)
    {
      return element.HasElements || element.Attributes().Any(attribute => attribute.Name.LocalName != "v");
    }

    public static bool EqualsWithTolerance(this double value, double other)
    {
      return value.IsNearlySame(other);
    }

    public static bool TryParseNumber(this string text, NumberStyles styles, IFormatProvider provider, ref double value)
    {
      double parsed;
      if (!double.TryParse(text, styles, provider, out parsed))
      {
        return false;
      }
      value = parsed;
      return true;
    }

    public static bool TryParseShort(this string text, ref short value)
    {
      short parsed;
      if (!short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed))
      {
        return false;
      }
      value = parsed;
      return true;
    }

    public static bool TryParseId(this string text, ref Guid value)
    {
      Guid parsed;
      if (!Guid.TryParse(text, out parsed))
      {
        return false;
      }
      value = parsed;
      return true;
    }

    public static bool TryParseBoolean(this string text, ref bool value)
    {
      bool parsed;
      if (!bool.TryParse(text, out parsed))
      {
        return false;
      }
      value = parsed;
      return true;
    }

    public static bool TryParse(this string text, out Key16 value)
    {
      return Key16.TryParse(text, out value);
    }

    public static bool TryParse(this string text, out sbyte value)
    {
      return sbyte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    public static bool TryParse(this string text, out byte value)
    {
      return byte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// The shape line loader's reads (Vision ShapeLine.DataProvider): the number types parse in the
    /// current culture unless a culture is given, a point as Position's "XxY", a data key as Key16.
    /// </summary>
    public static bool TryParse(this string text, out ushort value)
    {
      return ushort.TryParse(text, out value);
    }

    public static bool TryParse(this string text, out long value)
    {
      return long.TryParse(text, out value);
    }

    public static bool TryParse(this string text, out double value)
    {
      return double.TryParse(text, out value);
    }

    public static bool TryParse(this string text, NumberStyles styles, IFormatProvider provider, out double value)
    {
      return double.TryParse(text, styles, provider, out value);
    }

    public static bool TryParse(this string text, out Position<double> value)
    {
      return Position<double>.TryParse(text, out value);
    }

    public static bool TryParseDataKey(this string text, out Key16 value)
    {
      return Key16.TryParse(text, out value);
    }

    public static bool GetAttributeAsKey(this string text, out Key16 value)
    {
      return Key16.TryParse(text, out value);
    }

    public static bool GetAttributeAsBool(this string text, ref bool value)
    {
      return text.TryParseBoolean(ref value);
    }

    public static bool GetAttributeAsGuid(this string text, ref Guid value)
    {
      return text.TryParseId(ref value);
    }

    /// <summary>The whole number of the named attribute, null where it is absent or no number.</summary>
    public static int? GetAttributeAsInt(this XElement element, string name)
    {
      int value;
      XAttribute attribute = element.Attribute(name);
      if (attribute == null || !int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
      {
        return null;
      }
      return value;
    }
  }

  /// <summary>
  /// Thrown by a writer (GDD, QDD) asked to store its data in a version it has no code for.
  /// </summary>
  public sealed class SaveException : Exception
  {
    public SaveException(string message) : base(message)
    {
    }
  }
}
