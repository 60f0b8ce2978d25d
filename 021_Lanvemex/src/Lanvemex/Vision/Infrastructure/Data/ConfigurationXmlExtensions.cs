/*
 * Parses configuration attributes into typed values and files node problems with FileReport. The
 * TryParse overloads return false instead of throwing and leave the out value at its default, so
 * callers decide what a bad value means. The node helpers use the element's local name as the
 * report's location.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Vision.Infrastructure.Data
{
    /// <summary>
    /// The XML helpers the configuration adapter reads its stored values with. Each reads an
    /// attribute's value as the type it is stored as (numbers in the invariant culture, as XML
    /// writes them) and reports a node's problems through the file report.
    /// </summary>
    internal static class ConfigurationXmlExtensions
    {
        /// <summary>
        /// The attribute must not be null: these are extension methods, so a missing attribute
        /// passed in throws NullReferenceException on reading Value.
        /// </summary>
        public static string AsStr(this XAttribute attribute)
        {
            return attribute.Value;
        }

        public static bool TryParse(this XAttribute attribute, out bool value)
        {
            // bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace,
            // but not "1" or "0".
            return bool.TryParse(attribute.Value, out value);
        }

        public static bool TryParse(this XAttribute attribute, out byte value)
        {
            // NumberStyles.Integer allows whitespace and a leading sign but no decimal point or
            // group separator. Out-of-range input fails, for example "256" here or "-1" for
            // ushort.
            return byte.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(this XAttribute attribute, out sbyte value)
        {
            return sbyte.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(this XAttribute attribute, out short value)
        {
            return short.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(this XAttribute attribute, out ushort value)
        {
            return ushort.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(this XAttribute attribute, out uint value)
        {
            return uint.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParse(this XAttribute attribute, out Key16 value)
        {
            return Key16.TryParse(attribute.Value, out value);
        }

        public static bool TryParse(this XAttribute attribute, out UnionKeyOrId value)
        {
            return UnionKeyOrId.TryParse(attribute.Value, out value);
        }

        public static void AddError(this XElement node, string tag, FileReport.ErrorType type)
        {
            // Passes false as the last argument, where McAttribClampItem.Load passes true.
            FileReport.AddError(node.Name.LocalName, tag, type, false);
        }

        public static void AddWarning(this XElement node, string tag, FileReport.WarningType type)
        {
            FileReport.AddWarning(node.Name.LocalName, tag, type);
        }
    }
}
