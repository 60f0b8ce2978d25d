using System;
using System.Globalization;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
  /// <summary>
  /// The attribute and element helpers that the table items of the macro-table build (ItemDataBase,
  /// ColorTableItem, YXD) store and read their values with: an attribute named by an enum member,
  /// written in XML's form and read back as a nullable value (null where it is absent or unreadable),
  /// and the local names and values they compare and report.
  /// </summary>
  public static class XElementValueExtensions
  {
    public static void SetXAttribute<T>(this XElement element, Enum name, T value)
    {
      element.SetAttributeValue(name.ToString(), value);
    }

    public static T? GetXAttribute<T>(this XElement element, Enum name) where T : struct
    {
      XAttribute attribute = element.Attribute(name.ToString());
      if (attribute == null)
      {
        return null;
      }

      try
      {
        return (T)Convert.ChangeType(attribute.Value, typeof(T), CultureInfo.InvariantCulture);
      }
      catch (FormatException)
      {
        return null;
      }
      catch (OverflowException)
      {
        return null;
      }
    }

    public static void AddAttributeElement(this XElement element, Enum name, object value)
    {
      element.SetAttributeValue(name.ToString(), value);
    }

    public static void Attribute(this XElement element, Enum name, object value)
    {
      element.SetAttributeValue(name.ToString(), value);
    }

    public static void SetEnumAttributeValue(this XElement element, Enum name, object value)
    {
      element.SetAttributeValue(name.ToString(), value);
    }

    /// <summary>The whole number an attribute named by an enum member holds, null where it is absent or no number.</summary>
    public static int? GetEnumAttributeValue(this XElement element, Enum name)
    {
      return element.GetXAttribute<int>(name);
    }

    /// <summary>The same read under the name the track data items call it by.</summary>
    public static int? GetAttributeValue(this XElement element, Enum name)
    {
      return element.GetEnumAttributeValue(name);
    }

    public static void SetAttributeValue(this XElement element, Enum name, object value)
    {
      element.SetAttributeValue(name.ToString(), value);
    }

    public static void AddElement(this XElement element, XElement child)
    {
      element.Add(child);
    }

    public static string NameAsString(this XElement element)
    {
      return element.Name.LocalName;
    }

    public static string NameAsString(this XAttribute attribute)
    {
      return attribute.Name.LocalName;
    }

    public static string ValueAsString(this XAttribute attribute)
    {
      return attribute.Value;
    }
  }
}
