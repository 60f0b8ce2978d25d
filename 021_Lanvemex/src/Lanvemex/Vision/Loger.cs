using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The load report of the spike line loader (ShapeLine.DataProvider): hands each error and
    /// warning, with its element and attribute names, on to the file report (FileReport), which
    /// the other loaders report to.
    /// </summary>
    internal static class Loger
    {
        public static void Warn(XName node, string text)
        {
            FileReport.AddWarning(node.LocalName, text, FileReport.WarningType.ElementNameUnknown);
        }

        public static void Warning(XName node, XName attribute, FileReport.WarningType type, string text = null)
        {
            FileReport.AddWarning(node.LocalName, attribute.LocalName, type);
        }

        public static void Warning(XName node, string attribute, FileReport.WarningType type)
        {
            FileReport.AddWarning(node.LocalName, attribute, type);
        }

        public static void Error(XName node, XName attribute, FileReport.ErrorType type, string text = null)
        {
            FileReport.AddError(node.LocalName, attribute.LocalName, type, text);
        }

        public static void Error(XName node, string attribute, FileReport.ErrorType type, string text)
        {
            FileReport.AddError(node.LocalName, attribute, type, text);
        }

        /// <summary>
        /// An attribute as its report gives it: its name and value.
        /// </summary>
        public static string ToLogData(this XAttribute attribute)
        {
            return attribute.Name.LocalName + "=" + attribute.Value;
        }

        public static string ToLogData(this Exception exception)
        {
            return exception.Message;
        }
    }
}
