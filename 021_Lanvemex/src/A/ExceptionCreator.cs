using System;
using System.Globalization;
using Lanvemex.Components.Data.PatternData;

namespace A
{
    /// <summary>
    /// The reports and exceptions of the curve parameters' load and save (CurveParameterRef): a
    /// value that doesn't parse is an error of the file report, an attribute or element it
    /// doesn't know a warning of the given type, and a schema version it can't save an exception.
    /// </summary>
    internal static class ExceptionCreator
    {
        /// <summary>
        /// Reports that the value of <paramref name="tag"/> in the node <paramref name="item"/>
        /// doesn't parse.
        /// </summary>
        internal static void ErrorParseDataElement(string item, string tag)
        {
            ErrorParseDataElement(item, tag, FileReport.ErrorType.ParseError);
        }

        /// <summary>
        /// Reports <paramref name="tag"/> of the node <paramref name="item"/> as an error of the
        /// given type (an unknown schema version on load).
        /// </summary>
        internal static void ErrorParseDataElement(string item, string tag, FileReport.ErrorType type)
        {
            FileReport.AddError(item, tag, type);
        }

        /// <summary>
        /// Reports the attribute or element <paramref name="tag"/> of the node
        /// <paramref name="item"/> as a warning of the given type.
        /// </summary>
        internal static void WarningParseAttribute(string item, string tag, FileReport.WarningType type)
        {
            FileReport.AddWarning(item, tag, type);
        }

        /// <summary>
        /// The exception of a save asked for a schema version it doesn't write.
        /// </summary>
        internal static Exception NotImplementedSchemaVersion(string typeName, int version)
        {
            return new NotSupportedException(string.Format(CultureInfo.CurrentCulture, Lanvemex.Vision.Resources.UnsupportedStorageSchemaVersion, typeName, version));
        }
    }
}
