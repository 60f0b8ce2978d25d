using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision.Stores.PatternStore;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Core
{
    // The storage helpers the customer layout and its image item call, in the namespace they
    // import. Each reads or writes what the call's name and
    // the comment beside it say, and reports through the file report.

    /// <summary>
    /// The report of the load in progress: errors and warnings handed on to the file report.
    /// </summary>
    internal sealed class ReportContext
    {
        private static readonly ReportContext current = new ReportContext();

        public static ReportContext Current()
        {
            return current;
        }

        public void Error(string item, string tag, ErrorType type)
        {
            FileReport.AddError(item, tag, type, false);
        }

        public void Error(string item, string tag, ErrorType type, string text)
        {
            FileReport.AddError(item, tag, type, text, false);
        }

        public void Warning(string item, string tag, WarningType type)
        {
            FileReport.AddWarning(item, tag, type);
        }
    }

    internal static class PrintDataXmlExtensions
    {
        /// <summary>
        /// Whether the node is the root of what is written (it has no parent yet).
        /// </summary>
        public static bool IsRoot(this XElement node)
        {
            return node.Parent == null;
        }

        /// <summary>
        /// Adds the child when one was written (null is skipped) and returns the node.
        /// </summary>
        public static XElement AddAndReturnParentIfRoot(this XElement node, XElement child)
        {
            if (child != null)
            {
                node.Add(child);
            }
            return node;
        }

        /// <summary>
        /// The attribute's integer value; null when it is missing or not a number.
        /// </summary>
        public static int? ReadAttributeInt(this XElement node, string name)
        {
            XAttribute attribute = node.Attribute(name);
            int value;
            if (attribute == null || !int.TryParse(attribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return null;
            }
            return value;
        }

        public static int? ReadAttributeInt(this XElement node, Enum name)
        {
            return node.ReadAttributeInt(name.ToString());
        }

        public static bool TryParseValue(this XAttribute attribute, out Key16 value)
        {
            return Key16.TryParse(attribute.Value, out value);
        }

        public static bool TryParseBoolean(this XAttribute attribute, out bool value)
        {
            return bool.TryParse(attribute.Value, out value);
        }

        /// <summary>
        /// A double written with a decimal point (the invariant culture, as XML writes it).
        /// </summary>
        public static bool TryParseDoubleP(this XAttribute attribute, out double value)
        {
            return double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Whether this program reads a file whose lowest supported software version is the given
        /// one: a version up to its own.
        /// </summary>
        public static bool IsSupportedVersion(this string minimumSupportedVersion)
        {
            return string.CompareOrdinal(minimumSupportedVersion, new StorageSchema().MinimalSupportedSoftwareVersion) <= 0;
        }
    }
}

namespace Lanvemex.Vision.Model.PrintData
{
    /// <summary>
    /// The versions of the print layout data, named by their dates: 0 where the schema stores none
    /// (the customer layout's and the image item's entries of the storage schema hold the others).
    /// </summary>
    internal enum StorageVersion
    {
        A100425 = 0,
        A160630 = 1,
        A170529 = 2,
    }
}
