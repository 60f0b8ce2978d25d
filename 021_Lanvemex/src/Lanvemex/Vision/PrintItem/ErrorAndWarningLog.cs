using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Vision.PrintItem
{
    /// <summary>
    /// The print items' load report: the errors and warnings of one item, with the attribute they
    /// concern, handed on to the file report.
    /// </summary>
    internal sealed class ErrorAndWarningLog
    {
        private readonly string item;

        public ErrorAndWarningLog(string item)
        {
            this.item = item;
        }

        public string AttributeName { get; set; }

        public void AddError(ErrorType type, string tag, bool isFatal)
        {
            FileReport.AddError(this.item, tag, type, isFatal);
        }

        public void AddError(ErrorType type, bool isFatal)
        {
            FileReport.AddError(this.item, this.AttributeName, type, isFatal);
        }

        public void AddWarning(WarningType type, string tag)
        {
            FileReport.AddWarning(this.item, tag, type);
        }

        /// <summary>
        /// A warning about the item itself (its version); the flag says nothing the report keeps.
        /// </summary>
        public void AddWarning(WarningType type, bool isItemWarning)
        {
            FileReport.AddWarning(this.item, this.AttributeName, type);
        }
    }

    /// <summary>
    /// The versions a print item node is written in (the print items' entry of the storage
    /// schema).
    /// </summary>
    internal enum RelevantVersion
    {
        v1 = 1,
        v2 = 2,
    }

    /// <summary>
    /// Reads a print item node's version: the "vers" attribute that its Save writes.
    /// </summary>
    internal static class RelevantVersionExtensions
    {
        public static RelevantVersion? GetVersion(this XElement node)
        {
            return (RelevantVersion?)node.ReadVersion("vers");
        }
    }
}
