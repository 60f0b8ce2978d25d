/*
 * Reads a ShapeLine from an XML element. It fills in the line's coordinates, its reference and
 * mark links and its spike-line step settings, and attaches shape-mark references through the
 * table presenter. Load accepts only the two shape-line element names and passes the node to
 * LoadBase. LoadBase takes a legacy path when a MarkShapeRef child is present and the
 * compatibility setting is one of the 2.6 to 2.9 modes, and the current path otherwise. The
 * current path sends every attribute to LoadAttribute and stops at the first one it rejects, then
 * turns MarkShapeRef children into entries of the shape-mark table. LoadAttribute writes some
 * values into the passed data object and others into this instance's own properties, and a few of
 * its cases rely on attributes read earlier.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Length = Lanvemex.Components.Data.Length;

namespace Lanvemex.Vision
{
    partial class ShapeLine
    {
        #region Data provider

        /// <summary>
        /// Public entry point. It passes this instance as the data target, so attribute values and
        /// shape-mark references end up on the same object. Any other element name is logged as a
        /// warning and returns false without reading anything.
        /// </summary>
        public bool Load(XElement node, ITableDataPresenter tablePresenter)
        {
            switch (node.Name.LocalName)
            {
                case Names.ShapeLine:
                case Names.TableItemRefShapeLine:
                    return LoadBase(node, this, tablePresenter);

                default:
                    Loger.Warn(node.Name, "Неизвестный элемент");
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns false when a MarkShapeRef child fails to load, when a mark data key fails to
        /// parse, or, on the current path only, when LoadAttribute rejects an attribute; otherwise
        /// it returns true. Attributes applied before a failure stay applied. The outer switch
        /// repeats Load's name check, so a node with any other name falls through to the final
        /// return true without being read.
        /// </summary>
        private bool LoadBase(XElement node, IReadWriteShapeLine data, ITableDataPresenter tablePresenter)
        {
            switch (node.Name.LocalName)
            {
                case Names.ShapeLine:
                case Names.TableItemRefShapeLine:
                    {
                        // With a compatibility setting of 2.6 to 2.9, a MarkShapeRef child marks a
                        // line saved in an older format. That whole
                        // branch ends at the break below, so the current-format loading further
                        // down never runs for such a node, and the method returns true.
                        if (node.Elements().Any(x => x.Name.LocalName == Names.MarkShapeRefPlain) &&
                            (VersionCompatibility.Vision2_6.Condition(GeneralSettings.Instance.VersionCompatibility) ||
                             VersionCompatibility.Vision2_7.Condition(GeneralSettings.Instance.VersionCompatibility) ||
                             VersionCompatibility.Vision2_8.Condition(GeneralSettings.Instance.VersionCompatibility) ||
                             VersionCompatibility.Vision2_9.Condition(GeneralSettings.Instance.VersionCompatibility)))
                        {
                            // In the legacy loop the listed spike-line attributes are skipped, and
                            // all others go to LoadAttribute with its result ignored. An unknown
                            // or malformed attribute therefore never aborts a legacy load, unlike
                            // the current-path loop further down.
                            foreach (var attribute in node.Attributes())
                            {
                                switch (attribute.Name.LocalName)
                                {
                                    case Names.SpikeLineSizePlain:
                                    case Names.SpikeLineEndPlain:
                                    case Names.SpikeLineOffsetPlain:
                                    case Names.SpikeLineApproximatePercentPlain:
                                    case Names.SpikeLinePositionBottomPlain:
                                    case Names.SpikeLinePositionUpPlain:
                                    case Names.SpikeLinePositionLeftPlain:
                                    case Names.SpikeLinePositionRightPlain:
                                    case Names.SpikeLineReserved0Plain:
                                    case Names.SpikeLineReferenceLineSourceRegionPlain:
                                    case Names.SpikeLineReferenceLineRefPlain:
                                    case Names.SpikeLineReserved1Plain:
                                    case Names.SpikeLineMarkRefPlain:
                                    case Names.SpikeLineMarkSourceRegionPlain:
                                    case Names.SpikeLineMultiStepSpikeTypePlain:
                                    case Names.SpikeLineSpikeLineStepsCountUpPlain:
                                    case Names.SpikeLineSpikeLineStepsCountDownPlain:
                                    case Names.SpikeLineSpikeLineStepsCountLeftPlain:
                                    case Names.SpikeLineSpikeLineStepsCountRightPlain:
                                    case Names.SpikeLineReserved2Plain:
                                    case Names.SpikeLineReserved3Plain:
                                    case Names.SpikeLineReserved4Plain:
                                    case Names.SpikeLineCorrectionVerticalPlain:
                                    case Names.SpikeLineCorrectionHorizontalPlain:
                                    case Names.SpikeLineSingleStepSizePlain:
                                    case Names.SpikeLineReserved5Plain:
                                    case Names.SpikeLineReserved6Plain:
                                    case Names.SpikeLineReserved7Plain:
                                        break;

                                    default:
                                        LoadAttribute(node, data, attribute);
                                        break;
                                }
                            }

                            // The setting is read once and the branches are tested in order, so
                            // the first matching mode decides which child handling runs and the
                            // later branches are skipped.
                            var ver = GeneralSettings.Instance.VersionCompatibility;

                            if (VersionCompatibility.Vision2_6.Condition(ver))
                            {
                                foreach (var childNode in node.Elements())
                                {
                                    switch (childNode.Name.LocalName)
                                    {
                                        case Names.MarkShapeRefPlain:
                                            // The whole child is loaded into a temporary TableRef
                                            // first. If that load fails, the element is abandoned
                                            // with false.
                                            var markRef = new TableRef<ITableRefShapeMark>(TableKind.ShapeMark);
                                            if (!markRef.Load(childNode, tablePresenter))
                                                return false;

                                            Debug.Assert(tablePresenter != null);

                                            // Each loaded item is copied into a fresh item of the
                                            // presenter's shape-mark table rather than used
                                            // directly, so the table receives its own entries.
                                            var references = tablePresenter.Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
                                            foreach (var itemRef in markRef.Items)
                                            {
                                                var refItem = references.CreateItem();
                                                itemRef.CopyTo(refItem, true);

                                                // Items whose key is the template-name key are
                                                // passed on unchanged. Every other item is turned
                                                // into a SpikeLine mark with a shifted offset.
                                                if (refItem.Key.Key != RefKeys.NameOfTemplate)
                                                {
                                                    refItem.ShapeMarkKind = ShapeMarkKind.SpikeLine;
                                                    // X shrinks by twice the integer part of
                                                    // GeometryUtils.VisionLine2Mm and Y grows by 5. The
                                                    // cast truncates before the doubling, so any
                                                    // fractional part of the constant is dropped first.
                                                    refItem.OffsetInStitchesAtShapeLine = new Position<int>(refItem.OffsetInStitchesAtShapeLine.X - (int)GeometryUtils.VisionLine2Mm * 2, refItem.OffsetInStitchesAtShapeLine.Y + 5);
                                                    // For example, a starting X equal to 2 *
                                                    // (int)VisionLine2Mm becomes 0 after the shift and
                                                    // is then set to 5. A result other than 0, including
                                                    // a negative one, is kept as computed.
                                                    if (refItem.OffsetInStitchesAtShapeLine.X == 0)
                                                    {
                                                        refItem.OffsetInStitchesAtShapeLine = new Position<int>(5, refItem.OffsetInStitchesAtShapeLine.Y);
                                                    }
                                                }
                                                // Every item from the child, converted or not, is
                                                // handed to AddRefMarks together with the shape-mark
                                                // table.
                                                AddRefMarks(references, refItem);
                                            }
                                            break;
                                    }
                                }
                            }
                            else if (VersionCompatibility.Vision2_7.Condition(ver) || VersionCompatibility.Vision2_8.Condition(ver))
                            {
                                foreach (var childNode in node.Elements())
                                {
                                    switch (childNode.Name.LocalName)
                                    {
                                        case Names.MarkShapeRefPlain:
                                            // Modes 2.7 and 2.8 read the child's attributes
                                            // directly instead of going through TableRef. Each
                                            // item-ref key is added to this instance, and
                                            // attributes other than the two handled names are
                                            // ignored.
                                            foreach (var attribute in childNode.Attributes())
                                            {
                                                switch (attribute.Name.LocalName)
                                                {
                                                    case Names.MarkShapeItemRefPlain:
                                                        // A key that fails to parse aborts the whole element
                                                        // with false. Keys added by earlier attributes
                                                        // remain.
                                                        if (!attribute.Value.TryParseDataKey(out var refKey))
                                                        {
                                                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                                                            return false;
                                                        }

                                                        this.AddRefMark(refKey);
                                                        break;

                                                    case Names.TongueNameOfTemplateKeyPlain:
                                                        // Guid.Parse throws on text that is not a GUID. The
                                                        // exception is caught and logged, NameOfTemplate
                                                        // keeps its previous value, and loading continues,
                                                        // so a bad template key is not fatal here.
                                                        try
                                                        {
                                                            this.NameOfTemplate = Guid.Parse(attribute.Value);
                                                        }
                                                        catch (Exception e)
                                                        {
                                                            Loger.Error(childNode.Name, attribute.ToLogData(),
                                                                        FileReport.ErrorType.LoadAttributeFailed, e.ToLogData());
                                                        }

                                                        break;
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                            else if (VersionCompatibility.Vision2_9.Condition(ver))
                            {
                                // Mode 2.9 handles only the item-ref key. A template-key attribute
                                // on the child is ignored in this mode.
                                foreach (var childNode in node.Elements())
                                {
                                    switch (childNode.Name.LocalName)
                                    {
                                        case Names.MarkShapeRefPlain:
                                            foreach (var attribute in childNode.Attributes())
                                            {
                                                switch (attribute.Name.LocalName)
                                                {
                                                    case Names.MarkShapeItemRefPlain:
                                                        if (!attribute.Value.TryParseDataKey(out var refKey))
                                                        {
                                                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                                                            return false;
                                                        }

                                                        this.AddRefMark(refKey);
                                                        break;
                                                }
                                            }

                                            break;
                                    }
                                }
                            }

                            break;
                        }

                        // On the current path the first attribute that LoadAttribute rejects ends
                        // the load with false. Names that have no case there, among them
                        // SpikeLineEndPlain and the Reserved0 and Reserved3 to Reserved7 names,
                        // count as rejected.
                        foreach (var attribute in node.Attributes())
                        {
                            if (!LoadAttribute(node, data, attribute))
                                return false;
                        }

                        // Only MarkShapeRef children are processed, and any other child element is
                        // silently ignored.
                        foreach (var childNode in node.Elements())
                        {
                            switch (childNode.Name.LocalName)
                            {
                                case Names.MarkShapeRefPlain:
                                    var markRef = new TableRef<ITableRefShapeMark>(TableKind.ShapeMark);
                                    if (!markRef.Load(childNode, tablePresenter))
                                        return false;

                                    Debug.Assert(tablePresenter != null);

                                    var references = tablePresenter.Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
                                    foreach (var itemRef in markRef.Items)
                                    {
                                        var refItem = references.CreateItem();
                                        itemRef.CopyTo(refItem, true);

                                        // An item becomes a SpikeLine mark only when it is an
                                        // ITableItemRefShapeMark with at least one nonzero
                                        // position. Its offset then moves by (+1, +5); for
                                        // example, (3, 2) becomes (4, 7). Items with all four
                                        // positions at 0 are added as copied.
                                        if (itemRef is ITableItemRefShapeMark mark && (mark.PositionHorizontalBottom != 0 || mark.PositionHorizontalUp != 0||
                                            mark.PositionVerticalLeft != 0 || mark.PositionVerticalRight != 0))
                                        {
                                            refItem.ShapeMarkKind = ShapeMarkKind.SpikeLine;
                                            refItem.OffsetInStitchesAtShapeLine =
                                                new Position<int>(refItem.OffsetInStitchesAtShapeLine.X + 1, refItem.OffsetInStitchesAtShapeLine.Y + 5);
                                        }

                                        AddRefMarks(references, refItem);
                                    }
                                    break;
                            }
                        }

                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Applies one attribute of a shape-line element. It returns true when the name is
        /// recognised and the value is accepted, and false for an unknown name or for most parse
        /// failures. The four position attributes only log a warning on bad input and still return
        /// true. Coordinates, ApproximatePercent and MultiStepSpikeType go to data, while reference
        /// links, step counts and corrections go to this instance.
        /// </summary>
        private bool LoadAttribute(XElement node, IReadWriteShapeLine data, XAttribute attribute)
        {
            switch (attribute.Name.LocalName)
            {
                case Names.SpikeLineEndCurvePlain:
                    // Enum.TryParse accepts the member name or a numeric string and matches
                    // case-sensitively. A number outside the defined members still parses and is
                    // stored as it is.
                    if (!Enum.TryParse(attribute.Value, out ShapeCurveType pShapeCurveType))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed,
                                    $"Invalid {typeof(ShapeCurveType).Name} value");
                        return false;
                    }
                    data.Coordinates.OutCurveType = pShapeCurveType;
                    break;

                case Names.SpikeLineEndLinePlain:
                    if (!Enum.TryParse(attribute.Value, out LineLocation pLineLocation))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed,
                                    $"Invalid {typeof(LineLocation).Name} value");
                        return false;
                    }
                    data.Coordinates.OutLocation = pLineLocation;
                    break;

                case Names.SpikeLineEndPointPlain:
                    if (!attribute.Value.TryParse(out Position<double> pEndPointPlain))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                        return false;
                    }

                    // The parsed point's X and Y are written into the existing Out point rather
                    // than replacing the Out object.
                    data.Coordinates.Out.X = pEndPointPlain.X;
                    data.Coordinates.Out.Y = pEndPointPlain.Y;
                    break;

                case Names.SpikeLineOffsetPlain:
                    // The offset is parsed as a 64-bit integer, so text with a fractional part
                    // does not parse and fails the attribute.
                    if (!attribute.Value.TryParse(out long pOffsetPlain))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                        return false;
                    }

                    data.Coordinates.Offset = pOffsetPlain;
                    break;

                case Names.SpikeLineSizePlain:
                    if (!attribute.Value.TryParse(out double pCurveOut))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                        return false;
                    }

                    data.Coordinates.CurveOut = pCurveOut;
                    break;

                case Names.SpikeLineStartCurvePlain:
                    if (!Enum.TryParse(attribute.Value, out ShapeCurveType inShapeCurveType))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed,
                                    $"Invalid {typeof(ShapeCurveType).Name} value");
                        return false;
                    }
                    data.Coordinates.InCurveType = inShapeCurveType;
                    break;

                case Names.SpikeLineStartPointPlain:
                    if (!attribute.Value.TryParse(out Position<double> inPoint))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                        return false;
                    }

                    data.Coordinates.In.X = inPoint.X;
                    data.Coordinates.In.Y = inPoint.Y;
                    break;

                case Names.SpikeLineStartLinePlain:
                    if (!Enum.TryParse(attribute.Value, out LineLocation llInLocation))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed,
                                    $"Invalid {typeof(LineLocation).Name} value");
                        return false;
                    }

                    data.Coordinates.InLocation = llInLocation;
                    break;

                case Names.SpikeLineApproximatePercentPlain:
                    if (!attribute.Value.TryParse(out double approximatePercent))
                    {
                        Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                        return false;
                    }

                    data.ApproximatePercent = approximatePercent;
                    break;

                case Names.SpikeLinePositionBottomPlain:
                    {
                        // Parsed with the invariant culture and the Float style. On failure a
                        // warning is logged and LineBase keeps its earlier value instead of the
                        // load failing.
                        if (!attribute.Value.TryParse(NumberStyles.Float, CultureInfo.InvariantCulture, out double bottom))
                        {
                            Loger.Warning(node.Name, attribute.Name, FileReport.WarningType.LoadAttributeFailed,
                                          $"Значение по умолчанию {0}");
                            break;
                        }

                        // Bottom and Up both write LineBase.Y, and Left and Right both write
                        // LineBase.X, so the later attribute in document order wins. For example,
                        // bottom="3" followed by up="7" leaves Y at 7.
                        data.LineBase.Y = bottom;
                        break;
                    }

                case Names.SpikeLinePositionUpPlain:
                    {
                        if (!attribute.Value.TryParse(NumberStyles.Float, CultureInfo.InvariantCulture, out double up))
                        {
                            Loger.Warning(node.Name, attribute.Name, FileReport.WarningType.LoadAttributeFailed,
                                          $"Значение по умолчанию {0}");
                            break;
                        }

                        data.LineBase.Y = up;
                        break;
                    }

                case Names.SpikeLinePositionLeftPlain:
                    {
                        if (!attribute.Value.TryParse(NumberStyles.Float, CultureInfo.InvariantCulture, out double left))
                        {
                            Loger.Warning(node.Name, attribute.Name, FileReport.WarningType.LoadAttributeFailed,
                                          $"Значение по умолчанию {0}");
                            break;
                        }

                        data.LineBase.X = left;
                        break;
                    }

                case Names.SpikeLinePositionRightPlain:
                    {
                        if (!attribute.Value.TryParse(NumberStyles.Float, CultureInfo.InvariantCulture, out double right))
                        {
                            Loger.Warning(node.Name, attribute.Name, FileReport.WarningType.LoadAttributeFailed,
                                          $"Значение по умолчанию {0}");
                            break;
                        }

                        data.LineBase.X = right;
                        break;
                    }

                case Names.SpikeLineReferenceLineSourceRegionPlain:
                    {
                        if (!Enum.TryParse(attribute.Value, out SourceRegion sourceRegion))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }
                        // The region is applied only when ReferenceLine was already set by an
                        // earlier attribute; otherwise it is dropped, apart from the debug
                        // assertion. Because ReferenceLine is a nullable struct, the value is
                        // copied, changed and assigned back, since changing the copy alone would
                        // not reach the property.
                        Debug.Assert(ReferenceLine != null);
                        if (ReferenceLine != null)
                        {
                            var referenceLine = ReferenceLine.Value;
                            referenceLine.SourceRegion = sourceRegion;
                            ReferenceLine = referenceLine;
                        }
                        break;
                    }

                case Names.SpikeLineReferenceLineRefPlain:
                    {
                        // Assigning ReferenceLine here replaces any earlier value, including a
                        // source region set before this attribute.
                        if (!UnionKeyOrId.TryParse(attribute.Value, out var referenceLine))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        ReferenceLine = referenceLine;
                        break;
                    }

                case Names.SpikeLineReserved1Plain:
                    {
                        if (!Enum.TryParse(attribute.Value, out SourceRegion sourceRegion))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        // Unlike the source-region case above, this case does not require an
                        // earlier reference. It starts a new reference from Guid.Empty when none
                        // exists, so the region is kept whatever the attribute order.
                        var referenceLine = ReferenceLine != null
                            ? ReferenceLine.Value
                            : new UnionKeyOrId(Guid.Empty);
                        referenceLine.SourceRegion = sourceRegion;
                        ReferenceLine = referenceLine;
                        break;
                    }

                case Names.SpikeLineMarkRefPlain:
                    {
                        if (!UnionKeyOrId.TryParse(attribute.Value, out var markRef))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        // Replaces any earlier MarkRef, including a region that a Reserved2
                        // attribute stored before this one.
                        MarkRef = markRef;
                        break;
                    }

                case Names.SpikeLineMarkSourceRegionPlain:
                    {
                        if (!Enum.TryParse(attribute.Value, out SourceRegion sourceRegion))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }
                        // Follows the same order rule as the reference-line region: the mark
                        // region survives only when MarkRef was read first.
                        Debug.Assert(MarkRef != null);
                        if (MarkRef != null)
                        {
                            var markRef = MarkRef.Value;
                            markRef.SourceRegion = sourceRegion;
                            MarkRef = markRef;
                        }
                        break;
                    }

                case Names.SpikeLineReserved2Plain:
                    {
                        if (!Enum.TryParse(attribute.Value, out SourceRegion sourceRegion))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        // Like the Reserved1 case, this creates a MarkRef from Guid.Empty when
                        // none exists, so the region is not lost.
                        var markRef = MarkRef ?? new UnionKeyOrId(Guid.Empty);
                        markRef.SourceRegion = sourceRegion;
                        MarkRef = markRef;
                        break;
                    }

                case Names.SpikeLineMultiStepSpikeTypePlain:
                    {
                        if (!Enum.TryParse(attribute.Value, out ShapeMultiStepSpikeType multiStepSpikeType))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        data.MultiStepSpikeType = multiStepSpikeType;
                        break;
                    }

                case Names.SpikeLineSpikeLineStepsCountUpPlain:
                    {
                        // The four step counts and the two corrections are parsed as ushort and
                        // stored on this instance's properties, not on data.
                        if (!attribute.Value.TryParse(out ushort stepsCountUp))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        StepsCountUp = stepsCountUp;
                        break;
                    }

                case Names.SpikeLineSpikeLineStepsCountDownPlain:
                    {
                        if (!attribute.Value.TryParse(out ushort stepsCountDown))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        StepsCountDown = stepsCountDown;
                        break;
                    }

                case Names.SpikeLineSpikeLineStepsCountLeftPlain:
                    {
                        if (!attribute.Value.TryParse(out ushort stepsCountLeft))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        StepsCountLeft = stepsCountLeft;
                        break;
                    }

                case Names.SpikeLineSpikeLineStepsCountRightPlain:
                    {
                        if (!attribute.Value.TryParse(out ushort stepsCountRight))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        StepsCountRight = stepsCountRight;
                        break;
                    }

                case Names.SpikeLineCorrectionVerticalPlain:
                    {
                        if (!attribute.Value.TryParse(out ushort offsetVertical))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        OffsetVertical = offsetVertical;
                        break;
                    }

                case Names.SpikeLineCorrectionHorizontalPlain:
                    {
                        if (!attribute.Value.TryParse(out ushort offsetHorizontal))
                        {
                            Loger.Error(node.Name, attribute.Name, FileReport.ErrorType.LoadAttributeFailed);
                            return false;
                        }

                        OffsetHorizontal = offsetHorizontal;
                        break;
                    }

                case Names.SpikeLineSingleStepSizePlain:
                    {
                        // This case has no failure check. Whatever SizeMm and LengthEx.Create
                        // produce from the text is stored, and the attribute counts as accepted.
                        var singleStepSize = LengthEx.Create(new SizeMm(attribute.Value));

                        data.Coordinates.SingleStepSize = singleStepSize;
                        break;
                    }

                // A MarkShapeRef attribute is accepted and ignored. Mark references are read only
                // from child elements.
                case Names.MarkShapeRefPlain:
                    break;

                case Names.ShapeMarkKindPlain:
                    // ShapeMarkKind and RegistrationMarks are logged as unused but still return
                    // true, so their presence does not abort a current-path load.
                    Loger.Warning(node.Name, attribute.ToLogData(), FileReport.WarningType.AttributeNotUsed);
                    break;

                case Names.RegistrationMarks:
                    Loger.Warning(node.Name, attribute.ToLogData(), FileReport.WarningType.AttributeNotUsed);
                    break;

                // Any name without a case is reported as rejected. LoadBase turns this into a
                // failed load on the current path and ignores it on the legacy path.
                default:
                    return false;
            }

            return true;
        }

        #endregion Data provider
    }
}
