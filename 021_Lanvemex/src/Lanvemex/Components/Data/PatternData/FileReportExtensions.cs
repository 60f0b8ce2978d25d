/*
 * Wraps FileReport's static AddError and AddWarning in extension methods on a string, an XElement
 * or an XDocument, so a reader can report from whatever it holds. The method name never decides
 * the entry. An ErrorType argument always leads to AddError and a WarningType to AddWarning, and a
 * boolean in fourth place goes where FileReport takes its fatal flag. Error and Warning are the
 * only methods that return a value. InitializeReport is the one method that calls FileReport.Init
 * instead of adding an entry.
 */
using System;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData
{
  /// <summary>
  /// The forms in which the file readers report into FileReport what they meet: on the name of the
  /// element being read (a string), on the element itself or on its document. Each adds one entry
  /// to FileReport, the element's local name as the item and the attribute or child named by the
  /// caller as the tag; on a document the item is the name of its root element.
  /// </summary>
  public static class FileReportExtensions
  {
    #region On the element's name

    /// <summary>
    /// The string itself is the item, passed as given; the fatal flag defaults to false.
    /// </summary>
    public static void AddError(this string item, string tag, FileReport.ErrorType type, bool isFatal = false)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    /// <summary>
    /// An Enum tag goes to FileReport's Enum overload as it is, without being turned into text
    /// here.
    /// </summary>
    public static void AddError(this string item, Enum tag, FileReport.ErrorType type, bool isFatal = false)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    /// <summary>
    /// Passes the text and no fatal flag.
    /// </summary>
    public static void AddError(this string item, Enum tag, FileReport.ErrorType type, string text)
    {
      FileReport.AddError(item, tag, type, text);
    }

    /// <summary>
    /// Despite its name this adds a warning, not an error.
    /// </summary>
    public static void AddErrorReport(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// Despite its name this adds an error, with no fatal flag.
    /// </summary>
    public static void AddFileReport(this string item, string tag, FileReport.ErrorType type)
    {
      FileReport.AddError(item, tag, type);
    }

    public static void AddWarning(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void AddWarning(this string item, Enum tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// Only adds an entry; the method itself shows nothing. The boolean goes through as the fatal
    /// flag.
    /// </summary>
    public static void CheckFileInsertMessageBox(this string item, string tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void CheckFileInsertMessageBox(this string item, Enum tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    /// <summary>
    /// The WarningType forms of this name add warnings.
    /// </summary>
    public static void CheckFileInsertMessageBox(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void CheckFileInsertMessageBox(this string item, Enum tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void LanvemexComponentError(this string item, string tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void LanvemexPropertyWarning(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void LanvemexPropertyWarning(this string item, Enum tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// Log chooses a warning or an error from the type argument alone.
    /// </summary>
    public static void Log(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// halt is passed where the other forms pass isFatal.
    /// </summary>
    public static void Log(this string item, string tag, FileReport.ErrorType type, bool halt)
    {
      FileReport.AddError(item, tag, type, halt);
    }

    public static void Log(this string item, Enum tag, FileReport.ErrorType type, bool halt)
    {
      FileReport.AddError(item, tag, type, halt);
    }

    /// <summary>
    /// The only string form that passes both a text and the fatal flag.
    /// </summary>
    public static void Log(this string item, Enum tag, FileReport.ErrorType type, string text, bool halt)
    {
      FileReport.AddError(item, tag, type, text, halt);
    }

    public static void Message(this string item, string tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void Message(this string item, Enum tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void Message(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void Report(this string item, string tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void Report(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// failEvenIfIgnore is passed in the fatal flag's place.
    /// </summary>
    public static void ReportError(this string item, string tag, FileReport.ErrorType type, bool failEvenIfIgnore)
    {
      FileReport.AddError(item, tag, type, failEvenIfIgnore);
    }

    /// <summary>
    /// No document is involved; the string is still the item, and no fatal flag is passed.
    /// </summary>
    public static void ReportErrorToDocument(this string item, string tag, FileReport.ErrorType type)
    {
      FileReport.AddError(item, tag, type);
    }

    public static void ReportIgnored(this string item, Enum tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    /// <summary>
    /// Like ReportError, the boolean goes in the fatal flag's place, with the Enum tag passed
    /// unchanged.
    /// </summary>
    public static void ReportInvalidValue(this string item, Enum tag, FileReport.ErrorType type, bool failEvenIfIgnore)
    {
      FileReport.AddError(item, tag, type, failEvenIfIgnore);
    }

    public static void ReportToDocument(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void ReportUnknownName(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void ReportWarning(this string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    #endregion

    #region On the element

    /// <summary>
    /// The element's local name, without its namespace, becomes the item, so same-named elements in
    /// different namespaces report alike.
    /// </summary>
    public static void AddError(this XElement node, string tag, FileReport.ErrorType type)
    {
      FileReport.AddError(node.Name.LocalName, tag, type);
    }

    public static void AddError(this XElement node, Enum tag, FileReport.ErrorType type)
    {
      FileReport.AddError(node.Name.LocalName, tag, type);
    }

    public static void AddWarning(this XElement node, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    public static void AddWarning(this XElement node, Enum tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    /// <summary>
    /// AddFileReport adds an error or a warning according to its type argument.
    /// </summary>
    public static void AddFileReport(this XElement node, string tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    public static void AddFileReport(this XElement node, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    /// <summary>Reports an attribute of the item that its reader doesn't know (the document, null for a node on its own, is not read).</summary>
    public static void AddFileReport(this XDocument document, string item, string tag)
    {
      // The warning type is always AttributeUnknown, and the item comes from the caller.
      FileReport.AddWarning(item, tag, FileReport.WarningType.AttributeUnknown);
    }

    public static void BadParamWarning(this XElement node, string tag)
    {
      // The warning type is always ValueIgnored.
      FileReport.AddWarning(node.Name.LocalName, tag, FileReport.WarningType.ValueIgnored);
    }

    public static void BadParamWarning(this XElement node, Enum tag)
    {
      // The Enum tag is turned into text here with ToString, so it reaches AddWarning's string
      // form, unlike the other Enum forms in this file.
      FileReport.AddWarning(node.Name.LocalName, tag.ToString(), FileReport.WarningType.ValueIgnored);
    }

    public static void BadParamError(this XElement node, string tag, FileReport.ErrorType type)
    {
      // The caller chooses the error type; nothing in the name limits it.
      FileReport.AddError(node.Name.LocalName, tag, type);
    }

    public static void BadParamError(this XElement node, Enum tag, FileReport.ErrorType type)
    {
      FileReport.AddError(node.Name.LocalName, tag, type);
    }

    public static void BadParamError(this XElement node, string tag, string text, FileReport.ErrorType type)
    {
      // The text comes before the type here but is passed to FileReport after it.
      FileReport.AddError(node.Name.LocalName, tag, type, text);
    }

    public static void BadParamError(this XElement node, Enum tag, string text, FileReport.ErrorType type)
    {
      FileReport.AddError(node.Name.LocalName, tag, type, text);
    }

    /// <summary>Returns false: the value the caller met is not valid.</summary>
    public static bool Error(this XElement node, string tag, FileReport.ErrorType type)
    {
      // This lets a validation method report and fail in one statement, such as return
      // node.Error(tag, type).
      FileReport.AddError(node.Name.LocalName, tag, type);
      return false;
    }

    public static bool Error(this XElement node, Enum tag, FileReport.ErrorType type)
    {
      FileReport.AddError(node.Name.LocalName, tag, type);
      return false;
    }

    /// <summary>Returns true: a warning does not fail the import.</summary>
    public static bool Warning(this XElement node, string tag, FileReport.WarningType type)
    {
      // This lets a check report and still succeed in one statement.
      FileReport.AddWarning(node.Name.LocalName, tag, type);
      return true;
    }

    public static void lanvemexAddErrorReport(this XElement node, string tag, FileReport.ErrorType type, bool isFatal)
    {
      // The boolean is passed as the fatal flag.
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    public static void lanvemexAddErrorReport(this XElement node, Enum tag, FileReport.ErrorType type, bool isFatal)
    {
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    public static void LogError(this XElement node, string tag, string text, FileReport.ErrorType type)
    {
      // Takes the text before the type, as BadParamError does.
      FileReport.AddError(node.Name.LocalName, tag, type, text);
    }

    /// <summary>The caller names the item itself, mostly the element's own local name.</summary>
    public static void Report(this XElement node, string item, string tag, FileReport.ErrorType type)
    {
      // The element is not read; the entry goes under the item given.
      FileReport.AddError(item, tag, type);
    }

    public static void Report(this XElement node, string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void Report(this XElement node, FileReport.WarningType type, string tag)
    {
      // In this form the type comes before the tag, and the element's name is still the item.
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    public static void ReportError(this XElement node, string tag, FileReport.ErrorType type, bool isFatal = false)
    {
      // The fatal flag defaults to false.
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    public static void ReportError(this XElement node, Enum tag, FileReport.ErrorType type, bool isFatal = false)
    {
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    /// <summary>
    /// A version of the node that its reader does not know (the track data items' "invalid version").
    /// </summary>
    public static void ReportError(this XElement node, string tag, bool isFatal)
    {
      // The error type is always VersionUnsupported; only the tag and the flag are up to the
      // caller.
      FileReport.AddError(node.Name.LocalName, tag, FileReport.ErrorType.VersionUnsupported, isFatal);
    }

    public static void ReportError(this XElement node, string tag, FileReport.ErrorType type, string text)
    {
      FileReport.AddError(node.Name.LocalName, tag, type, text);
    }

    public static void ReportIssue(this XElement node, string tag, FileReport.ErrorType type, bool isFatal)
    {
      // ReportIssue chooses an error or a warning from its type argument.
      FileReport.AddError(node.Name.LocalName, tag, type, isFatal);
    }

    public static void ReportIssue(this XElement node, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    public static void ReportWarning(this XElement node, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    public static void SetError(this XElement node, string tag, FileReport.ErrorType type)
    {
      // Nothing is stored on the element; only an entry is added.
      FileReport.AddError(node.Name.LocalName, tag, type);
    }

    public static void SetWarning(this XElement node, string tag, FileReport.WarningType type)
    {
      // Like SetError, this only adds an entry.
      FileReport.AddWarning(node.Name.LocalName, tag, type);
    }

    public static void ToFileReportElement(this XElement node, XAttribute attribute, FileReport.ErrorType type)
    {
      // The attribute's local name, without its namespace, becomes the tag.
      FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, type);
    }

    public static void ToFileReportElement(this XElement node, XElement element, FileReport.ErrorType type)
    {
      // The child element's local name becomes the tag.
      FileReport.AddError(node.Name.LocalName, element.Name.LocalName, type);
    }

    #endregion

    #region On the element's document

    // An element loaded on its own has no document; its reports then carry no item.
    private static string RootName(XDocument document)
    {
      // The ?. chain gives null instead of throwing, both for a null document and for a document
      // without a root element.
      return document?.Root?.Name.LocalName;
    }

    public static void AddError(this XDocument document, string tag, FileReport.ErrorType type, bool isFatal = false)
    {
      // The item is the root element's name, not the name of the element being read.
      FileReport.AddError(RootName(document), tag, type, isFatal);
    }

    public static void AddError(this XDocument document, string item, string tag, FileReport.ErrorType type)
    {
      // The document is ignored and the item given is used.
      FileReport.AddError(item, tag, type);
    }

    public static void AddWarning(this XDocument document, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(RootName(document), tag, type);
    }

    public static void AddWarning(this XDocument document, string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void AddFileReport(this XDocument document, string item, string tag, FileReport.ErrorType type, bool isFatal)
    {
      // The document is ignored; the boolean goes through as the fatal flag.
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void AddFileReporting(this XDocument document, string item, string tag, FileReport.ErrorType type, bool isFatal = false)
    {
      FileReport.AddError(item, tag, type, isFatal);
    }

    public static void AddFileReporting(this XDocument document, string item, Enum tag, FileReport.ErrorType type)
    {
      // The Enum tag goes to FileReport as it is.
      FileReport.AddError(item, tag, type);
    }

    public static void AddFileReporting(this XDocument document, string item, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(item, tag, type);
    }

    public static void InitializeReport(this XDocument document)
    {
      // Reads nothing of the document, so it has the same effect whichever document, or null, it
      // is called on.
      FileReport.Init();
    }

    public static void ProcessErrorData(this XDocument document, Enum tag, FileReport.ErrorType type)
    {
      // The root element's name is the item, and the Enum tag is passed unchanged.
      FileReport.AddError(RootName(document), tag, type);
    }

    public static void ProcessWarningData(this XDocument document, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(RootName(document), tag, type);
    }

    public static void ReportAttribute(this XDocument document, string item, string tag, FileReport.WarningType type)
    {
      // The document is ignored and the item given is used.
      FileReport.AddWarning(item, tag, type);
    }

    public static void ReportError(this XDocument document, string tag, FileReport.ErrorType type)
    {
      FileReport.AddError(RootName(document), tag, type);
    }

    public static void ReportError(this XDocument document, string tag, FileReport.ErrorType type, string text)
    {
      // The root's name is the item, and the text follows the type.
      FileReport.AddError(RootName(document), tag, type, text);
    }

    public static void ReportWarning(this XDocument document, string tag, FileReport.WarningType type)
    {
      FileReport.AddWarning(RootName(document), tag, type);
    }

    public static void WriteError(this XDocument document, string tag, FileReport.ErrorType type)
    {
      // Adds an error under the root's name; nothing is written into the document.
      FileReport.AddError(RootName(document), tag, type);
    }

    #endregion
  }
}
