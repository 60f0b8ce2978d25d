/*
 * Turns a ControlDataKind into a control data object for that kind. Most listed kinds map to a
 * class that is constructed directly. Kinds without a case are resolved through the dependency
 * injection container, using the name of their read-write interface. A kind that cannot be
 * resolved ends in ArgumentException rather than a null result, so Create never returns null and
 * callers need no null check.
 */
using System;

namespace A
{
    internal static class ControlDataTypeFactory
    {
        /// <summary>
        /// Each explicit case builds a new object. The class is chosen by the case label alone, so
        /// a class name need not match the kind it serves. Supporting a further kind needs either a
        /// case here or a container binding for its read-write interface, and the resulting class
        /// must derive from ControlDataBase.
        /// </summary>
        public static ControlDataBase Create(Lanvemex.Components.Data.PatternData.State.ControlDataKind kind)
        {
            // A kind with no case here is the class the binding data bind to its read-write
            // interface; kinds with neither, including RegionInfo, throw.
            switch (kind)
            {
                // The order of the cases has no effect: a switch on an enum runs only the label
                // that matches, and C# does not allow the same label twice.
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AlignmentPosition:
                    return new XGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Alphabet:
                    return new NGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AlphabetBarcode:
                    return new ZGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AlphabetBarcodePosition:
                    return new EGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AlphabetPosition:
                    return new FGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AngleDistribution:
                    return new IGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AutoDummyRequest:
                    return new MGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AutomaticTensionSetValue:
                    return new GGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.AutomaticTension:
                    return new UGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Barcode:
                    return new OGD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.BoundaryCheck:
                    return new CUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.BoundaryCheckCat2:
                    return new PUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.BoundaryCutReplaceCat2:
                    return new AUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CheckAreaInfo:
                    return new VUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CheckAreaMarkSpeech:
                    return new ControlDataKwNarrowingSequence();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CheckAreaPrint:
                    return new ControlDataKwStructureTransferSequence();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Clip:
                    return new ControlDataLockRearrangeRow();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Comment:
                    return new WUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Corrugate:
                    return new ControlDataMachineSlow();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CorrugatePosition:
                    return new ControlDataMachineStop();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CPoint:
                    return new EUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CustomBarcode:
                    return new FUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CutPosition:
                    return new SUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CutQueue:
                    return new LUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Cut:
                    return new IUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityExtent:
                    return new QUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityPatch:
                    return new MUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityPatchCheck:
                    return new GUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityPatchMask:
                    return new OUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityPatchPosition:
                    return new BUD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DensityQueue:
                    return new WOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Density:
                    return new HOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DimensionalStabilizationPatchPosition:
                    return new COD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DimensionalStabilizationPatch:
                    return new DOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DotCorrection:
                    return new JOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DotPosition:
                    return new YOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.DotQueue:
                    return new NOD();
                // SintralRowNo and CheckAreaYcOffset map to the classes of those names in this
                // namespace. Their Kind properties return exactly these kinds, so each created
                // object reports the kind it was created for.
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.SintralRowNo:
                    return new ControlDataSintralRowNo();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.EasyInkAdjustAutomaticWhiteColumn:
                    return new EOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.EasyInkAdjustBarDataCommon:
                    return new SOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.EasyInkAdjustBarData:
                    return new LOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.EasyInkAdjustInkFeedingAmount:
                    return new IOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.EasyInkAdjust:
                    return new MOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.LastMountGap:
                    return new KOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.FixedInkDensity:
                    return new GOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Jinken:
                    return new OOD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Joint:
                    return new WBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.MeasurementPatch:
                    return new HBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.MeasurementQueue:
                    return new ABD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.NGW:
                    return new DBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.OriginPosition:
                    return new RBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.OriginQueue:
                    return new XBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Origin:
                    return new ZBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.PlateCylinderPhase:
                    return new EBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.PrintDataExtent:
                    return new SBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.PrintDataMask:
                    return new FBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RegPositionPatternData:
                    return new IBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RegPositionPatternDataPosition:
                    return new MBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.ScanningDeviationCheckPosition:
                    return new KBD();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.CheckAreaYcOffset:
                    return new ControlDataCheckAreaYcOffset();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.Cycles:
                    return new KeyBagData();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RowRangeMarks:
                    // RowRangeMarks, RowUid, RowNumber and RowNumberVisual are created from
                    // Lanvemex.Vision.Data.Types.Control instead of this namespace.
                    return new Lanvemex.Vision.Data.Types.Control.ControlDataRowRangeMarks();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.HoldDownFront:
                    return new HoldDownFrontData();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.HoldDownRear:
                    return new HoldDownRearData();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.IntarsiaBinding:
                    return new IntarsiaBindingData();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.JacquardNumber:
                    return new JacquardNumberData();
                // A row's uid, number and visual number, which a state's default control data
                // hands out for a row that doesn't set them.
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RowUid:
                    return new Lanvemex.Vision.Data.Types.Control.ControlDataRowUid();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RowNumber:
                    return new Lanvemex.Vision.Data.Types.Control.ControlDataRowNumber();
                case Lanvemex.Components.Data.PatternData.State.ControlDataKind.RowNumberVisual:
                    return new Lanvemex.Vision.Data.Types.Control.ControlDataRowNumberVisual();
                default:
                    // Any other kind: the class bound to the kind's IControlData<Kind>Rw (MA's is
                    // IControlDataMaRw), resolved at run time as Vision's GetControlDataFor does.
                    // A kind with no such interface or binding (RegionInfo's interface has no
                    // Guid) and out-of-range enum values throw.
                    Type rw = typeof(Lanvemex.Components.Data.PatternData.State.IControlDataBaseRw).Assembly.GetType("Lanvemex.Components.Data.PatternData.State.IControlData" + kind + "Rw", false, true);
                    // The enum name of kind is inserted into the full interface name, which is
                    // searched only in the assembly that defines IControlDataBaseRw. throwOnError
                    // false turns a miss into null instead of an exception. Example: an undefined
                    // value 99 builds
                    // "Lanvemex.Components.Data.PatternData.State.IControlData99Rw", which no type
                    // has, so rw is null and the container is never asked.
                    ControlDataBase bound = rw == null ? null : Lanvemex.DependencyInjectionFactory.GetInstance(rw) as ControlDataBase;
                    // A null rw, a null result from GetInstance, and a bound object that does not
                    // derive from ControlDataBase (which the as cast turns into null) all reach
                    // this same exception.
                    if (bound == null)
                    {
                        throw new ArgumentException("Unknown ControlDataKind");
                    }
                    // Whether this is a new object or a shared one depends on how the container
                    // binds the interface.
                    return bound;
            }
        }
    }
}
