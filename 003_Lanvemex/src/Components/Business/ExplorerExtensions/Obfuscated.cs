/*
 * Declares a COM interop view of the Windows shell IQueryInfo interface, two byte-sized enums for
 * fabric type and knitting technology, a flags enum that classifies knitting elements, and string
 * constants for the file extensions the application uses. These types share no state and call
 * nothing; other code only reads them as declarations.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
  /// <summary>
  /// Member order must match the native vtable order after IUnknown, so reordering or inserting
  /// methods makes calls land on the wrong slot.
  /// </summary>
  [Guid("00021500-0000-0000-c000-000000000046")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  internal interface IQueryInfo
  {
    /// <summary>
    /// PreserveSig is not set, so a failing HRESULT surfaces as an exception. The returned string
    /// is the native out parameter, converted from a UTF-16 pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.LPWStr)]
    string GetInfoTip(uint dwFlags);

    /// <summary>
    /// The same rule applies here: the int is the native out value, not the HRESULT.
    /// </summary>
    int GetInfoFlags();
  }

}

namespace Lanvemex.Components.Data.PatternData
{
  /// <summary>
  /// The enum is stored as a byte, and a field that is never assigned reads as FullyFashion, the
  /// zero value.
  /// </summary>
  [M1PlusRelevant]
  public enum FabricType : byte
  {
    FullyFashion,
    Kw,
  }

  [M1PlusRelevant]
  public enum KnittingTechnology : byte
  {
    AllNeedles,
    OneXOne,
  }

}

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
  /// <summary>
  /// Each form module value combines one high bit with 32. For example, NarrowingFormModule is 288
  /// = 256 | 32 and BindOffFormModule is 4128 = 4096 | 32. So (value &amp; 32) != 0 holds for all
  /// five, while HasFlag with a form module requires both of its bits.
  /// </summary>
  [Flags]
  public enum KnittingElementTypes
  {
    Undefined = 0,
    DrawingModule = 1,
    TechnicModule = 2,
    ColorArrangement = 4,
    ModuleArrangement = 8,
    StartElement = 16,
    JacquardElement = 64,
    NarrowingFormModule = 288,
    MultiNarrowingFormModule = 544,
    WideningFormModule = 1056,
    MultiWideningFormModule = 2080,
    BindOffFormModule = 4128,
  }

}

namespace Lanvemex.Components.Infrastructure
{
  public static class ApplicationSettings
  {
    public static class FileExtensions
    {
      /// <summary>
      /// Constants are inlined into the assemblies that compile against them, so changing a value
      /// needs those callers rebuilt. Each value includes the leading dot, as Path.GetExtension
      /// returns it.
      /// </summary>
      public const string PatternExtension = ".spf";
      public const string KnittingElementExtension = ".smf";
      public const string PatternElementExtension = ".spef";
      public const string XmlExtension = ".xml";
      public const string PngExtension = ".png";
      public const string ShapeExtension = ".ssf";
      /// <summary>
      /// These three share a prefix, but an exact or EndsWith comparison against one does not match
      /// the others; for example, ".telrozo64" does not end with ".telrozo".
      /// </summary>
      public const string ShapeGradingExtension = ".telrozo";
      public const string ShapeGrading64Extension = ".telrozo64";
      public const string ShapeGradingInternalExtension = ".telrozo_";
      public const string ShapeElementExtension = ".ssef";
      public const string PatternExtensionM1PlusExport = ".spfm1";
      public const string PatternExtensionM1plusMdv = ".mdv";
      public const string KnittingElementExtensionM1PlusExport = ".smfm1";
      public const string MachineDataExtension = ".smd";
      public const string PatternExtensionM1PlusSimx = ".simx";
      public const string SintralExtension = ".sin";
      public const string JacquardExtension = ".jac";
      public const string Setup1Extension = ".set";
      public const string Setup2Extension = ".setx";
      public const string WktExtension = ".wkt";
      public const string ImageExtension = ".sii";
      public const string SequenceExtension = ".seq";
      public const string SequenceExtension2 = ".seqx";
      public const string TemplateExtensionCarriageSpeed = ".cstpl";
      public const string TemplateExtensionColorTable = ".cttpl";
      public const string TemplateExtensionConfiguration = ".cotpl";
      public const string TemplateExtensionControlData = ".cdtpl";
      public const string TemplateExtensionColorParameter = ".cptpl";
      public const string TemplateExtensionCycles = ".cytpl";
      public const string TemplateExtensionGlobalSintralFunctionCall = ".gstpl";
      public const string TemplateExtensionKnittingRangeType = ".prtpl";
      public const string TemplateExtensionRackingCorrection = ".rctpl";
      public const string TemplateExtensionReclaiming = ".retpl";
      public const string TemplateExtensionRowRangeMark = ".rmtpl";
      public const string TemplateExtensionRowSintralFunctionCall = ".rstpl";
      public const string TemplateExtensionShape = ".shtpl";
      public const string TemplateExtensionShapeBorderOptions = ".sotpl";
      public const string TemplateExtensionSintralPrint = ".sptpl";
      public const string TemplateExtensionStitchDensity = ".sdtpl";
      public const string TemplateExtensionStitchLength = ".nptpl";
      public const string TemplateExtensionStitchLengthSecond = ".nstpl";
      public const string TemplateExtensionTakedownAux = ".tatpl";
      public const string TemplateExtensionTakedown = ".tdtpl";
      public const string TemplateExtensionYarn = ".yntpl";
      public const string TemplateExtensionYci = ".yctpl";
      public const string TemplateExtensionYdi = ".ydtpl";
      public const string TemplateExtensionYpi = ".yptpl";
      public const string TemplateExtensionYarnMeasureWheel = ".ymwtpl";
      public const string TemplateExtensionGradingShape = ".grtpl";
      public const string TemplateExtensionPlatingColor = ".pctpl";
      public const string TemplateExtensionYarnToColorAssignment = ".ytctpl";
      public const string PrintLayout = ".layout";
      public const string StitchShapeExtensionM1PlusShp = ".shp";
      public const string DrawingInterchangeFormatFileExtension = ".dxf";
    }

  }
}
