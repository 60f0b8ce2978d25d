/*
 * Collects errors, warnings and informational notes in one process-wide static list and formats
 * them as a text report. Callers record entries through AddError, AddWarning or AddInformation,
 * and each of these wraps its arguments in an item derived from ItemBase and appends it while
 * holding a lock on the list. Errors, Warnings and Informations filter that list by item type into
 * copied lists. CreateErrorReport reads those three copies to build the report text and tells
 * whether any error was recorded. Entries stay in the list across calls until Init empties it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData
{
  public static class FileReport
  {
    #region Nested: WarningType

    /// <summary>
    /// Kinds of warning a WarningItem can carry; the report prints the chosen value by its enum
    /// name, so renaming a value changes the report text.
    /// </summary>
    public enum WarningType
    {
      ValueIgnored,
      Obsolete,
      After_update,
      Attribute,
      AttributeNameNotExpected,
      AttributeNameUnknown,
      AttributeNotExpected,
      AttributeNotSupported,
      AttributeNotUsed,
      AttributeUnknown,
      ChildTagNameNotExpected,
      Constant,
      CouldNotConvertToEnum,
      DataError,
      DataNotUsed,
      DebugLogEntry,
      Default,
      eConvertLoadData,
      ElementMissing,
      ElementNameUnknown,
      ElementUnexpected,
      ElementUnknownDetail,
      ElementWarning,
      eUnknownLoadData,
      eUnknownPropertyName,
      Filehandling02,
      Filehandling03,
      Filehandling04,
      Filehandling06,
      Ignored,
      IgnoredAttribute,
      IgnoredElement,
      IgnoringAttribute,
      IgnoringUnknownAttributeValue,
      IllegalAttribute,
      Import,
      InternalMsgInfo,
      InvalidAttribute,
      InvalidAttributeName,
      InvalidAttributeValue,
      InvalidData,
      InvalidProperty,
      InvalidValue,
      InvalidXmlPropertyValue,
      JustNotValidVersionXmlTag,
      Level10,
      LoadAttributeFailed,
      MissingAttribute,
      Name,
      NodeIgnored,
      NodeNameUnknown,
      not_supported_In_this_version_of_the_application,
      Notice52,
      Notice53,
      Notice54,
      Notice55,
      Notice56,
      Notice57,
      NotKnown,
      NotKnownXmlAttribute,
      NotKnownXmlElement,
      NotRecognized,
      NotRecognizedAttribute,
      NotRecognizedElement,
      NotSupported,
      NotTreated,
      o,
      ObsoleteLoad,
      OrderIncorrect,
      ParameterIsNotDefined,
      PropertyXmlAttributeUnknown,
      ReadingUnknownVersionField,
      ReadingUnknownVersionFieldValue,
      ReadOnlyLoad,
      RedundantAttributeWillBeDiscarded,
      SkipAttribute,
      StringAttributeNameType,
      StringAttributeType,
      StringElementNameType,
      StringElementType,
      Structure,
      TagUnknown,
      ToDoImplementFully,
      UnexpectedAttribute,
      UnexpectedAttributeWarning,
      UnexpectedContent,
      UnexpectedData,
      UnexpectedElement,
      UnexpectedElementWarning,
      UnexpectedValue_IO_YarnTable,
      UnhandledAttribute,
      UnhandledElement,
      Unknown,
      UnknownAttribute,
      UnknownAttribute_IO,
      UnknownAttributeName,
      UnknownAttributes,
      UnknownAttributeValue,
      UnknownAttributeWarning,
      UnknownChild,
      UnknownContent,
      UnknownDBV,
      UnknownElement,
      UnknownElementOccurrence,
      UnknownElementTag,
      UnknownLinkAttribute,
      UnknownMember,
      UnknownNode,
      UnknownNodeWarning,
      UnknownProperty,
      UnknownSubElement,
      UnknownTable_IO,
      UnknownTag,
      UnknownXmlAttribute,
      UnknownXmlTagName,
      UNSUPPORTED,
      UnsupportedAttribute,
      UnsupportedNode,
      Unused_Node,
      UnusedXmlAttribute,
      ValueUnknown,
      W_03_Version,
      W_04_Attribute,
      W_04_Tag,
      Warn_XmlAttributeName,
      Warning_330040,
      Warning_38462,
      WasNotExpectedRightNow,
      XML_AttributeNotUsed,
      XmlAttribute,
      XmlElement,
      XmlElementNotRecognized,
      XmlNodeNotUsed,
      XmlUnknownItem,
      XmlValueElementIgnored,
      XmlValueUnknownAttributeIgnored
    }

    #endregion

    #region Nested: ErrorType

    /// <summary>
    /// Kinds of error an ErrorItem can carry; like WarningType, the value appears by name in both
    /// ErrorItem.ToString and the report.
    /// </summary>
    public enum ErrorType
    {
      ValueMissing,
      InvalidValue,
      NotImplemented,
      WrongNode,
      AttributeMissing,
      CreateTableFailed,
      InvalidTable,
      VersionUnsupported,
      ContainerFormat,
      IncomatibleFileFormat,
      OnlyForNewerRelease,
      InternalError,
      AbsentAttribute,
      Attribute_node_is_missing,
      Attribute_value_is_incorrect,
      AttributeHasInvalidValue,
      AttributeInvalidCount,
      AttributeIsInvalid,
      AttributeNotFound,
      AttributeValueCorrupt,
      AttributeVersionNotHandled,
      BadCastException,
      BadVersionNumber,
      Boolean,
      CannotAggregate,
      CantParseBoolValue,
      CantParseByteValue,
      CantParseColorValue,
      CantParseEnumValue,
      CantParseKeyValue,
      CantParseUShortValue,
      CantParseVersion,
      Common04,
      Common08,
      ComponentVersionNotSupported,
      Constant,
      ConvError,
      Corrupt,
      CorruptData,
      CorruptedAttributeValue,
      CorruptedAttributeValueError,
      CorruptedXmlAttributeName,
      CorruptedXmlAttributeValue,
      CorruptValue,
      CouldNotCovertToFabricType,
      CouldNotCovertToFillElement,
      CouldNotCovertToShapeId,
      CouldNotDetectXmlNamespace,
      Critical,
      DataError,
      DataFormatError,
      DataNotLoaded,
      DebugLogEntry,
      Default,
      E,
      E_02_Missing,
      E_05_3_Format,
      Ea,
      eConvertLoadData,
      ElementBadXTag,
      ElementDateTimeInvalid,
      ElementIdInvalid,
      ElementNotFound,
      ElementParentIdInvalid,
      ElementValueMalformed,
      eNotSupported,
      ERROR,
      Error,
      Error_116594,
      Error_15596,
      Error_184294,
      ErrorWrongVersion,
      eSchemaError,
      FailedOperation,
      FatDataLoss,
      FatNoProblem,
      FileFormat,
      FileVersionTooOld,
      FormatError,
      FutureStorageSchemaVersionDiscovered,
      g,
      GradingDataNotValid,
      Hexadecimal,
      IgnoreAll,
      IncompatibleFileFormatVersions,
      InternalAssertionFailed,
      Invalid,
      Invalid_Property,
      Invalid_Version,
      InvalidAttribute,
      InvalidAttributeValue,
      InvalidAttributeValueException,
      InvalidBoolean,
      InvalidData,
      InvalidDouble,
      InvalidElementFormat,
      InvalidEnumValue,
      InvalidFileData,
      InvalidFileFormat,
      InvalidFileVersion,
      InvalidGuid,
      InvalidKey,
      InvalidLoad,
      InvalidSchema,
      InvalidSchemaNamespace,
      InvalidShort,
      InvalidSignature,
      InvalidStoredInformation,
      InvalidValueInvalidAlpha,
      InvalidVersion,
      InvalidXmlValue,
      JustInvalidXmlTag,
      JustVersionNotSupportedForXmlTag,
      JZB,
      Key,
      KZB,
      L108,
      L109,
      L110,
      L111,
      L112,
      L113,
      L114,
      L115,
      L116,
      L117,
      L118,
      L119,
      L120,
      L121,
      L122,
      L124,
      LoadAttributeFailed,
      LoadDataError,
      LoadingXmlAttributeError,
      LZB,
      Mandatory,
      MandatoryAttribute,
      MinorCorrection,
      MissformatXmlNode,
      Missing,
      MissingAttribute,
      MissingAttributeException,
      MissingInformation,
      MissingSchema,
      MissingVersion,
      Muss,
      MussNotParsable,
      MZB,
      Name,
      NameNotFound,
      NewerVersion,
      NodeAttributeNotFound,
      NodeAttributeParseError,
      NodeNameNotFound,
      NotAValidValue,
      NotDefined,
      NotExistAttribute,
      NotExpectedAttributeValue,
      NotImplementedFeatureOrNotCodedBehavior,
      NotImplementedVersion_ext,
      NotImplementedYet,
      NotKnownXmlAttribute,
      NotParsable,
      NotParsed,
      NotSupported,
      NotSupportedVersion,
      NotValidArray,
      NotValidAttribute,
      NotValidBool,
      NotValidDouble,
      NotValidInt,
      NotValidKey16,
      NotValidLinkAttribute,
      NotValidPosition,
      NZB,
      Occured,
      or_element,
      or_root,
      OutdatedDataVersionError,
      OutdatedVersion,
      OutOfRange,
      Overwrite,
      OZB,
      ParameterReadWrong,
      ParseError,
      Parsing,
      PropertyIgnored,
      PropertyXmlAttributeInvalid,
      PropertyXmlAttributeNotFound,
      PZB,
      ReadError,
      ReadingValueInvalid,
      ReleaseSpecific,
      Schema,
      SchemaMissing,
      SchemaUnknown,
      SchemaVersion,
      StorageSchemaValueError,
      StorageSchemaVersionError,
      StringIsNotShort,
      TableValueReadError,
      TransferSurroundingInstruction,
      TypeInvalid,
      TypeMismatch,
      UnableToRead,
      UNCORRECTABLE,
      UnexpectedElement,
      UnexpectedErrorInXmlError,
      UnexpectedValue,
      UnexpectedValueType,
      Unknown,
      UnknownAttribute,
      UnknownAttributeType,
      UnknownControlData,
      UnknownDataModel,
      UnknownElement,
      UnknownNeedleData,
      UnknownNode,
      UnknownSavingMode,
      UnknownSchemaVersion,
      UnknownVersion,
      UnknownVersionException,
      UnknownXmlVersion,
      UnkownNode,
      UnparsableData,
      Unsupported,
      UnsupportedFileVersion,
      UnsupportedFormat,
      UnsupportedGeneration,
      UnsupportedNeedleData,
      UnsupportedSchemaVersion,
      UnsupportedSemantic,
      UnsupportedValue,
      UnsupportedVersion,
      Value,
      Value_XmlAttributeValue,
      ValueAttributeValueType,
      ValueCastError,
      ValueConversionForAttributesFailed,
      ValueConversionForElementFailed,
      ValueError,
      ValueLoadError,
      ValueMissingAdded,
      ValueMissingDefault,
      ValueNotParsable,
      ValueNotValid,
      ValueParsing,
      ValueParsingFailed,
      ValueToBool,
      ValueToByte,
      ValueToEnum,
      ValueToInt16,
      ValueToKey,
      ValueToUInt16,
      Version,
      Version_XmlStorageSchemaVersion,
      VersionDownGrade,
      VersionError,
      VersionInfoIsMissing,
      VersionMismatch,
      VersionNotCompatible,
      VersionNotHandled,
      VersionNotSupported,
      VersionNumberMismatch,
      VersionUnknown,
      WARNING,
      Warning,
      WrongFormat,
      WrongName,
      WrongNodeName,
      WrongSchemaVersion,
      WrongTypeInformation,
      WrongTypeOrValue,
      WrongValue,
      XML_AttributeMissing,
      XML_AttributeNotBool,
      XML_AttributeNotFKey,
      XML_AttributeNotInt,
      XmlAttributeValue,
      XmlInvalidValue,
      XmlMissingAttribute,
      XmlNodeUnknown,
      XmlSchemaVersion,
      YcCombineInstruction,
      Yes,
    }

    #endregion

    #region Nested: InformationType

    /// <summary>
    /// Kinds of informational note; InformationItem stores one, but the report prints only the item
    /// text, not this type.
    /// </summary>
    public enum InformationType
    {
      None,
      ImportInfo,
      ElementDimension,
      TypeInfo
    }

    #endregion

    #region Nested: ItemBase

    /// <summary>
    /// Common base with no members, so that errors, warnings and informations can share the single
    /// Items list and be separated again with OfType.
    /// </summary>
    public class ItemBase
    {
    }

    #endregion

    #region Nested: WarningItem

    /// <summary>
    /// One recorded warning: its kind, the item concerned and a tag, all printed on the warning's
    /// line in the report.
    /// </summary>
    public class WarningItem : ItemBase
    {
      public WarningItem() { }

      public WarningType TypeOfWarning { get; set; }

      public string Item { get; set; }

      public string Tag { get; set; }
    }

    #endregion

    #region Nested: ErrorItem

    /// <summary>
    /// One recorded error; in the report its kind, fatal flag and text are printed, while Item and
    /// Tag are kept only on the object.
    /// </summary>
    public class ErrorItem : ItemBase
    {
      public ErrorItem() { }

      public ErrorType TypeOfError { get; set; }

      /// <summary>
      /// Stored and printed only; CreateErrorReport returns false for any error, whether or not it
      /// is fatal.
      /// </summary>
      public bool IsFatal { get; set; }

      public string Item { get; set; }

      public string Tag { get; set; }

      /// <summary>
      /// Set only by the AddError overloads that take a text; the other overloads leave it null,
      /// and it then prints as empty.
      /// </summary>
      public string Text { get; set; }

      /// <summary>
      /// The error's number where a reader gives one (the shape service looks for an empty DXF file by it).
      /// </summary>
      public D1007? ErrorNumber { get; set; }

      /// <summary>
      /// The number of the error as shown to the user; empty where it has none.
      /// </summary>
      public static string GetErrorNumberText(ErrorItem error)
      {
        // The number is converted to int and formatted with the invariant culture, so the digits
        // do not depend on the current culture.
        return error.ErrorNumber.HasValue ? ((int)error.ErrorNumber.Value).ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
      }

      /// <summary>
      /// Builds one line from the kind, fatal flag and text, adding the tag only when it holds more
      /// than whitespace; for example, InvalidValue, not fatal, text "x", tag "A" gives
      /// "TypeOfError:InvalidValue, IsFatal:False, Text:x, Tag=A".
      /// </summary>
      public override string ToString()
      {
        var s = "TypeOfError:" + TypeOfError + ", IsFatal:" + IsFatal + ", Text:" + Text;

        if (!string.IsNullOrWhiteSpace(Tag))
        {
          s += ", Tag=" + Tag;
        }

        return s;
      }
    }

    #endregion

    #region Nested: InformationItem

    public class InformationItem : ItemBase
    {
      public InformationItem() { }

      public InformationType TypeOfInformation { get; set; }

      public string Item { get; set; }
    }

    #endregion

    /// <summary>
    /// Every kind of entry is kept in this single list in the order added; it is also the object
    /// that all adders and readers lock on.
    /// </summary>
    private static readonly List<ItemBase> Items = new List<ItemBase>();

    #region Init

    /// <summary>
    /// Empties the report; without this, entries from earlier work remain and appear in later
    /// reports.
    /// </summary>
    public static void Init()
    {
      Items.Clear();
    }

    #endregion

    /// <summary>
    /// Appends an error under the lock, so several threads may report at once; Text stays null with
    /// this overload.
    /// </summary>
    public static void AddError(string item, string tag, ErrorType type, bool isFatal = false)
    {
      lock (Items)
      {
        Items.Add(new ErrorItem { Item = item, Tag = tag, TypeOfError = type, IsFatal = isFatal });
      }
    }

    /// <summary>
    /// Same as the string overload, but the tag is turned into text with ToEnumString before it is
    /// stored.
    /// </summary>
    public static void AddError(string item, System.Enum tag, ErrorType type, bool isFatal = false)
    {
      lock (Items)
      {
        Items.Add(new ErrorItem { Item = item, Tag = tag.ToEnumString(), TypeOfError = type, IsFatal = isFatal });
      }
    }

    /// <summary>
    /// Like the first overload, but it also stores a text, which is what the report prints for the
    /// error.
    /// </summary>
    public static void AddError(string item, string tag, ErrorType type, string text, bool isFatal = false)
    {
      lock (Items)
      {
        Items.Add(new ErrorItem { Item = item, Tag = tag, TypeOfError = type, Text = text, IsFatal = isFatal });
      }
    }

    public static void AddError(string item, System.Enum tag, ErrorType type, string text, bool isFatal = false)
    {
      lock (Items)
      {
        Items.Add(new ErrorItem { Item = item, Tag = tag.ToEnumString(), TypeOfError = type, Text = text, IsFatal = isFatal });
      }
    }

    /// <summary>
    /// Appends a warning under the same lock as errors, keeping all entries in one shared order.
    /// </summary>
    public static void AddWarning(string item, string tag, WarningType type)
    {
      lock (Items)
      {
        Items.Add(new WarningItem { Item = item, Tag = tag, TypeOfWarning = type });
      }
    }

    /// <summary>
    /// Turns an enum tag into text with ToEnumString, then stores the warning as the string
    /// overload does.
    /// </summary>
    public static void AddWarning(string item, System.Enum tag, WarningType type)
    {
      lock (Items)
      {
        Items.Add(new WarningItem { Item = item, Tag = tag.ToEnumString(), TypeOfWarning = type });
      }
    }

    /// <summary>
    /// Informations carry no tag; only the item text and its kind are stored.
    /// </summary>
    public static void AddInformation(string item, InformationType type)
    {
      lock (Items)
      {
        Items.Add(new InformationItem { Item = item, TypeOfInformation = type });
      }
    }

    /// <summary>
    /// Keeps only ErrorItem entries, in the order they were added.
    /// </summary>
    public static IEnumerable<ErrorItem> Errors
    {
      get
      {
        lock (Items)
        {
          // The result is copied inside the lock, so callers enumerate a snapshot that a
          // concurrent Add cannot change.
          return Items.OfType<ErrorItem>().Select(a => a).ToList();
        }
      }
    }

    /// <summary>
    /// Copies the warnings in order of addition, under the same lock as the adders.
    /// </summary>
    public static IEnumerable<WarningItem> Warnings
    {
      get
      {
        lock (Items)
        {
          return Items.OfType<WarningItem>().Select(a => a).ToList();
        }
      }
    }

    /// <summary>
    /// Copies the informational notes in order of addition, under the same lock as the adders.
    /// </summary>
    public static IEnumerable<InformationItem> Informations
    {
      get
      {
        lock (Items)
        {
          return Items.OfType<InformationItem>().Select(a => a).ToList();
        }
      }
    }

    /// <summary>
    /// Returns true when no error is recorded and false as soon as there is one; warnings and
    /// informations are listed but never change the result. The report text is always produced, and
    /// an empty report still holds the header and footer banners.
    /// </summary>
    public static bool CreateErrorReport(out string report)
    {
      var sb = new System.Text.StringBuilder();

      var result = true;

      sb.Append("\r\n");
      sb.Append("=====================================================\r\n");
      sb.Append("== REPORT\r\n");
      sb.Append("=====================================================\r\n");

      // Each read of Errors builds a new copy, so the check here and the loop below each take
      // their own copy.
      if (Errors.Any())
      {
        sb.Append("\r\n");
        sb.Append("===============\r\n");
        sb.Append("== Errors\r\n");
        sb.Append("===============\r\n");

        foreach (ErrorItem i in Errors)
        {
          sb.Append("\r\n");
          // Item and Tag of an error are not printed here, only its kind, fatal flag and text.
          sb.AppendFormat("Error: (TypeOfError = {0}, IsFatal = {1}, Text= {2})\r\n", i.TypeOfError, i.IsFatal, i.Text);
          sb.Append("\r\n");
          sb.Append("-----------------------------------------------------\r\n");
          // Any single error, fatal or not, makes the method return false.
          result = false;
        }
      }

      if (Warnings.Any())
      {
        sb.Append("\r\n");
        sb.Append("==================\r\n");
        sb.Append("== Warnings\r\n");
        sb.Append("==================\r\n");

        foreach (WarningItem i in Warnings)
        {
          sb.Append("\r\n");
          // Warnings print their kind, item and tag, but have no text field.
          sb.AppendFormat("Warning: (TypeOfWarning = {0}, Item = {1}, Tag= {2})\r\n", i.TypeOfWarning, i.Item, i.Tag);
          sb.Append("-----------------------------------------------------\r\n");
        }
      }

      if (Informations.Any())
      {
        sb.Append("\r\n");
        sb.Append("===================\r\n");
        sb.Append("== Informations\r\n");
        sb.Append("===================\r\n");

        foreach (InformationItem i in Informations)
        {
          sb.Append("\r\n");
          // Only the item text is printed; the information's type is left out.
          sb.AppendFormat("Information: ({0})\r\n", i.Item);
          sb.Append("-----------------------------------------------------\r\n");
        }
      }

      sb.Append("\r\n");
      sb.Append("=====================================================\r\n");
      sb.Append("\r\n");

      // Lines end with carriage return and line feed whatever the platform.
      report = sb.ToString();

      return result;
    }
  }
}
