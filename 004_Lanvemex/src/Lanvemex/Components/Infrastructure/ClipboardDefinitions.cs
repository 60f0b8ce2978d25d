namespace Lanvemex.Components.Infrastructure
{

  /// <summary>
  /// Format definitions used from clipboard actions.
  /// </summary>
  public static class ClipboardDefinitions
  {
    #region Clipboard formats

    /// <summary>
    /// Format identifier of a pattern element.
    /// </summary>
    public const string CF_PatternElement = "PatternElement";
    /// <summary>
    /// Format identifier of a pattern element collection.
    /// </summary>
    public const string CF_PatternElementCollection = "PatternElementCollection";
    /// <summary>
    /// Format identifier of a knitting element
    /// </summary>
    public const string CF_KnittingElement = "KnittingElement";
    /// <summary>
    /// Format identifier of a knitting element collection.
    /// </summary>
    public const string CF_KnittingElementCollection = "KnittingElementCollection";
    /// <summary>
    /// Format identifier of a table item xy collection.
    /// </summary>
    public const string CF_TableItemXyCollection = "TableItemXyCollection";
    /// <summary>
    /// Format identifier of a module structure item
    /// </summary>
    public const string CF_ModuleToTELROZO = "ModuleToTELROZO";
    /// <summary>
    /// Format identifier for DirectoryToTELROZO data, the directory counterpart of CF_ModuleToTELROZO. The
    /// string value, not the constant name, identifies the format on the clipboard. Windows
    /// registers clipboard formats by name, so every process that puts or reads this data must use
    /// the same string. Changing a value breaks exchange with any build still using the old text.
    /// Every constant in this class needs a distinct value, or two kinds of data become
    /// indistinguishable on paste. Because these are const fields, C# copies the value into each
    /// referencing assembly at compile time. After changing a value, all referencing assemblies
    /// must be rebuilt, or they keep the old string.
    /// </summary>
    public const string CF_DirectoryToTELROZO = "DirectoryToTELROZO";
    /// <summary>
    /// Format identifier of a parameter table cycle item of type cycle switch.
    /// </summary>
    public const string CF_Table_TableItemCycle_CycleSwitch = "TableCycleCycleSwitch";
    /// <summary>
    /// Format identifier of a parameter table cycle item of type cycle switch region node.
    /// </summary>
    public const string CF_Table_TableItemCycle_CycleSwitchRegionNode = "TableCycleCycleSwitchRegionNode";



    // counter tags
    /// <summary>
    /// Format identifier of a parameter table cycle item of type counter.
    /// </summary>
    public const string CF_Table_TableItemCycle_Counter = "TableCycleCounter";
    /// <summary>
    /// Format identifier of a parameter table cycle item of type counter region node.
    /// </summary>
    public const string CF_Table_TableItemCycle_CounterRegionNode = "TableCycleCounterRegionNode";


    // direct system
    /// <summary>
    /// Format identifier of a parameter table cycle item of type direct.
    /// </summary>
    public const string CF_Table_TableItemCycle_Direct = "TableCycleDirect";
    /// <summary>
    /// Format identifier of a parameter table cycle item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemCycle_DirectRegionNode = "TableCycleDirectRegionNode";

    // Die Index Takedown Tags
    /// <summary>
    /// Format identifier of a parameter table take down main item of type index.
    /// </summary>
    public const string CF_Table_TableItemTakeDownMain_Index = "TableTakeDownMainIndex";
    /// <summary>
    /// Format identifier of a parameter table take down main item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemTakeDownMain_IndexRegionNode = "TableTakeDownMainIndexRegionNode";

    // die direkte Takedown Tags
    /// <summary>
    /// Format identifier of a parameter table take down main item of type direct.
    /// </summary>
    public const string CF_Table_TableItemTakeDownMain_Direct = "TableTakeDownMainDirect";
    /// <summary>
    /// Format identifier of a parameter table take down main item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemTakeDownMain_DirectRegionNode = "TableTakeDownMainDirectRegionNode";

    // Die Index Takedown Tags
    /// <summary>
    /// Format identifier of a parameter table take down auxiliary item of type index.
    /// </summary>
    public const string CF_Table_TableItemTakeDownAuxiliary_Index = "TableTakeDownAuxiliaryIndex";
    /// <summary>
    /// Format identifier of a parameter table take down auxiliary item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemTakeDownAuxiliary_IndexRegionNode = "TableTakeDownAuxiliaryIndexRegionNode";
    // die direkte Takedown Tags
    /// <summary>
    /// Format identifier of a parameter table take down auxiliary item of type direct.
    /// </summary>
    public const string CF_Table_TableItemTakeDownAuxiliary_Direct = "TableTakeDownAuxiliaryDirect";
    /// <summary>
    /// Format identifier of a parameter table take down auxiliary item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemTakeDownAuxiliary_DirectRegionNode = "TableTakeDownAuxiliaryDirectRegionNode";

    // Die Index Carriage Speed Tags.
    /// <summary>
    /// Format identifier of a parameter table carriage speed item of type index.
    /// </summary>
    public const string CF_Table_TableItemCarriageSpeed_Index = "TableCarriageSpeedIndex";
    /// <summary>
    /// Format identifier of a parameter table carriage speed item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemCarriageSpeed_IndexRegionNode = "TableCarriageSpeedIndexRegionNode";
    // die direkte Carriage Speed Tags.
    /// <summary>
    /// Format identifier of a parameter table carriage speed item of type direct.
    /// </summary>
    public const string CF_Table_TableItemCarriageSpeed_Direct = "TableCarriageSpeedDirect";
    /// <summary>
    /// Format identifier of a parameter table carriage speed item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemCarriageSpeed_DirectRegionNode = "TableCarriageSpeedDirectRegionNode";

    // Die Index StitchLength Tags.
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type index.
    /// </summary>
    public const string CF_Table_TableItemStitchLength_Index = "TableStitchLengthIndex";
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemStitchLength_IndexRegionNode = "TableStitchLengthIndexRegionNode";
    // die direkte StitchLength Tags.
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type direct.
    /// </summary>
    public const string CF_Table_TableItemStitchLength_Direct = "TableStitchLengthDirect";
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemStitchLength_DirectRegionNode = "TableStitchLengthDirectRegionNode";

    /// <summary>
    /// Format identifier of a parameter table sintral print item of type index.
    /// </summary>
    public const string CF_Table_TableItemSintralPrint_Index = "TableSintralPrintIndex";

    /// <summary>
    /// Format identifier of a parameter table row sintral function call item of type index.
    /// </summary>
    public const string CF_Table_TableItemRowSintralFunctionCall_Index = "TableRowSintralFunctionCallIndex";

    /// <summary>
    /// Format identifier of a parameter table global sintral function call item of type index.
    /// </summary>
    public const string CF_Table_TableItemGlobalSintralFunctionCall_Index = "TableGlobalSintralFunctionCallIndex";

    /// <summary>
    /// Format identifier of a parameter table racking correction item of type index.
    /// </summary>
    public const string CF_Table_TableItemRackingCorrection_Index = "TableRackingCorrectionIndex";
    /// <summary>
    /// Format identifier of a parameter table racking correction item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemRackingCorrection_IndexRegionNode = "TableRackingCorrectionIndexRegionNode";
    // die direkte RackingCorrection Tags.
    /// <summary>
    /// Format identifier of a parameter table racking correction item of type direct.
    /// </summary>
    public const string CF_Table_TableItemRackingCorrection_Direct = "TableRackingCorrectionDirect";
    /// <summary>
    /// Format identifier of a parameter table racking correction item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemRackingCorrection_DirectRegionNode = "TableRackingCorrectionDirectRegionNode";

    // Die Index StitchLength Tags.
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type index.
    /// </summary>
    public const string CF_Table_TableItemStitchLengthSecond_Index = "TableStitchLengthSecondIndex";
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemStitchLengthSecond_IndexRegionNode = "TableStitchLengthSecondIndexRegionNode";
    // die direkte StitchLength Tags.
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type direct.
    /// </summary>
    public const string CF_Table_TableItemStitchLengthSecond_Direct = "TableStitchLengthSecondDirect";
    /// <summary>
    /// Format identifier of a parameter table stitch length item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemStitchLengthSecond_DirectRegionNode = "TableStitchLengthSecondDirectRegionNode";

    // Die Index Durchzug
    /// <summary>
    /// Format identifier of a parameter table reclaiming item of type index.
    /// </summary>
    public const string CF_Table_TableItemReclaiming_Index = "TableReclaimingIndex";
    /// <summary>
    /// Format identifier of a parameter table reclaiming item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemReclaiming_IndexRegionNode = "TableReclaimingIndexRegionNode";
    // die direkte Durchzug
    /// <summary>
    /// Format identifier of a parameter table reclaiming item of type direct.
    /// </summary>
    public const string CF_Table_TableItemReclaiming_Direct = "TableReclaimingDirect";
    /// <summary>
    /// Format identifier of a parameter table reclaiming item of type direct region node.
    /// </summary>
    public const string CF_Table_TableItemReclaiming_DirectRegionNode = "TableReclaimingDirectRegionNode";

    // Die Index Ypi
    /// <summary>
    /// Format identifier of a parameter table ypi item of type index.
    /// </summary>
    public const string CF_Table_TableItemYpi_Index = "TableYpiIndex";
    /// <summary>
    /// Format identifier of a parameter table ypi item of type index region node.
    /// </summary>
    public const string CF_Table_TableItemYpi_IndexRegionNode = "TableYpiIndexRegionNode";


    // Row Range Mark
    /// <summary>
    /// Format identifier of a parameter row range mark item of type index.
    /// </summary>
    public const string CF_Table_TableItemRowRangeMark_Index = "TableRowRangeMarkIndex";

    // Yarn
    /// <summary>
    /// Format identifier of a parameter table yarn item of type index.
    /// </summary>
    public const string CF_Table_TableItemYarn_Index = "TableYarnIndex";

    // Yarn Measure Wheel
    /// <summary>
    /// Format identifier of a parameter table yarn measure weel item of type index.
    /// </summary>
    public const string CF_Table_TableItemYarnMeasureWheel_Index = "TableYarnMeasureWheelIndex";

    // RangeAttribute
    /// <summary>
    /// Format identifier of a parameter table range attribute item of type index.
    /// </summary>
    public const string CF_Table_TableItemRangeAttribute_Index = "TableRangeAttributeIndex";
    #endregion Clipboard formats
  }
}
