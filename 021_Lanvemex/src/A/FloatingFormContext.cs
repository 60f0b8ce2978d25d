using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
    /// <summary>
    /// The kind of element a floating form is rasterized for (a drawer's marks stand a shape's
    /// height higher).
    /// </summary>
    internal enum PatternElementType : byte
    {
        Pattern = 0,
        Drawer = 1,
    }

    /// <summary>
    /// How a knitting element's rows are generated (a regionized element from its regions).
    /// </summary>
    internal enum GeneratorType : byte
    {
        Default = 0,
        Regionized = 1,
        // The step shapes a narrowing takes (the shape rasterizer's narrowing trace: a multi-step
        // narrowing's, and a plain narrowing's overlap or step).
        MultiStep = 2,
        Overlap = 3,
        Step = 4,
    }

    /// <summary>
    /// The floating form the shape marks of a shape are rasterized into
    /// (<see cref="RasterizeShapeMark"/>): its single shape and shape forms, its raster, size and
    /// view, the elements it knows, the info it keeps per stitch and the messages of the run. Each
    /// keeps what it is given.
    /// </summary>
    internal sealed class FloatingFormContext
    {
        public FloatingFormContext(ISingleShape singleShape, FloatingFormShape shape, RasterBuffer raster, ElementCatalog elementCatalog, IFloatingFormInfoCenter infoCenter)
        {
            SingleShape = singleShape;
            Shape = shape;
            Raster = raster;
            ElementCatalog = elementCatalog;
            InfoCenter = infoCenter;
            Messages = new List<EvidenceMessage>();
        }

        public ISingleShape SingleShape { get; }

        public FloatingFormShape Shape { get; }

        public RasterBuffer Raster { get; }

        public ElementCatalog ElementCatalog { get; }

        public IFloatingFormInfoCenter InfoCenter { get; }

        public List<EvidenceMessage> Messages { get; }

        public PatternElementType ElementType { get; set; }

        public bool IsLinkedView { get; set; }

        public bool IsWithGoOn { get; set; }

        /// <summary>
        /// The needles of the form: its raster's.
        /// </summary>
        public int Width
        {
            get { return Raster.NeedleCount; }
        }

        /// <summary>
        /// The rows of the form: its raster's.
        /// </summary>
        public int TotalRows
        {
            get { return Raster.RowCount; }
        }
    }

    /// <summary>
    /// The shape of a floating form: its shape forms (one a rasterized line) and the rows a graded
    /// shape stands higher.
    /// </summary>
    internal sealed class FloatingFormShape
    {
        private readonly List<ShapeFormItem> shapeForms;

        public FloatingFormShape(IEnumerable<ShapeFormItem> shapeForms, int gradingOffsetY)
        {
            this.shapeForms = shapeForms.ToList();
            GradingOffsetY = gradingOffsetY;
        }

        public int GradingOffsetY { get; }

        public IEnumerable<ShapeFormItem> GetShapeForms()
        {
            return shapeForms;
        }
    }

    /// <summary>
    /// The number of a shape form's field (the form's number in its messages).
    /// </summary>
    internal sealed class ShapeFormField
    {
        public ShapeFormField(ushort number)
        {
            Number = number;
        }

        public ushort Number { get; }
    }

    /// <summary>
    /// One form of a shape in a floating form: a rasterized shape line, its start and end, and
    /// where the marks of its left and right side start.
    /// </summary>
    internal sealed class ShapeFormItem
    {
        public ShapeFormItem(RasterizeShapeLine line)
        {
            ShapeLine = line.ShapeLine;
            Id = line.Key;
            IShapeElement shapeElement = ((IRasterizeShapeLine)line).ShapeElement;
            Field = new ShapeFormField(shapeElement != null ? shapeElement.Key.Key : (ushort)0);
            Start = line.StartPosition;
            LeftEnd = line.EndPosition;
            LeftStart = line.IsLeftHalf ? line.StartPositionForMark : null;
            RightStart = line.IsRightHalf ? line.StartPositionForMark : null;
            IsInner = !line.IsLeftHalf && !line.IsRightHalf;
            IsInGrading = line.ShapeData != null && line.ShapeData.Grading != null;
        }

        public ITableItemRefShapeLine ShapeLine { get; }

        public Key16 Id { get; }

        public ShapeFormField Field { get; }

        public Position<int> Start { get; }

        public Position<int> LeftEnd { get; }

        public Position<int>? LeftStart { get; }

        public Position<int>? RightStart { get; }

        public bool IsInner { get; }

        public bool IsInGrading { get; }
    }

    /// <summary>
    /// The elements a floating form knows by their ids: regionized knitting elements, needle
    /// actions (by name) and pattern elements.
    /// </summary>
    internal sealed class ElementCatalog
    {
        private readonly Dictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, RegionizedElementEntry> regionizedElements;
        private readonly Dictionary<string, NeedleActionEntry> needleActions;
        private readonly Dictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, PatternElementEntry> patternElements;

        public ElementCatalog(IDictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, RegionizedElementEntry> regionizedElements, IDictionary<string, NeedleActionEntry> needleActions, IDictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, PatternElementEntry> patternElements)
        {
            this.regionizedElements = new Dictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, RegionizedElementEntry>(regionizedElements);
            this.needleActions = new Dictionary<string, NeedleActionEntry>(needleActions);
            this.patternElements = new Dictionary<Lanvemex.Components.Data.PatternData.UnionKeyOrId, PatternElementEntry>(patternElements);
        }

        public bool ContainsRegionizedElement(Lanvemex.Components.Data.PatternData.UnionKeyOrId element)
        {
            return regionizedElements.ContainsKey(element);
        }

        public bool ContainsNeedleAction(Lanvemex.Components.Data.PatternData.UnionKeyOrId element)
        {
            return needleActions.ContainsKey(element.ToString());
        }

        public RegionizedElementEntry GetRegionizedElement(Lanvemex.Components.Data.PatternData.UnionKeyOrId element)
        {
            RegionizedElementEntry entry;
            return regionizedElements.TryGetValue(element, out entry) ? entry : null;
        }

        public NeedleActionEntry GetNeedleAction(string element)
        {
            NeedleActionEntry entry;
            return needleActions.TryGetValue(element, out entry) ? entry : null;
        }

        public PatternElementEntry GetPatternElement(Lanvemex.Components.Data.PatternData.UnionKeyOrId element)
        {
            PatternElementEntry entry;
            return patternElements.TryGetValue(element, out entry) ? entry : null;
        }
    }

    /// <summary>
    /// A regionized knitting element of the catalog: the element and how its rows are generated,
    /// and its data for each view and side (the same element where it has no other).
    /// </summary>
    internal sealed class RegionizedElementEntry
    {
        public RegionizedElementEntry(RegionizedElementEntryData elementData)
        {
            ElementData = elementData;
        }

        public RegionizedElementEntryData ElementData { get; }

        public IRegionizedKnittingElementData GetRegionizedData(Lanvemex.Components.Data.PatternData.UnionKeyOrId element, bool isLinkedView, bool isInnerOrRight)
        {
            return ElementData.Element;
        }
    }

    /// <summary>
    /// The element of a regionized entry, its key and generator.
    /// </summary>
    internal sealed class RegionizedElementEntryData
    {
        public RegionizedElementEntryData(IRegionizedKnittingElementData element, GeneratorType generatorType)
        {
            Element = element;
            GeneratorType = generatorType;
        }

        public IRegionizedKnittingElementData Element { get; }

        public GeneratorType GeneratorType { get; }

        /// <summary>
        /// The element's key (its metadata's).
        /// </summary>
        public FKey16 Key
        {
            get { return Element.MetaData.Key; }
        }
    }

    /// <summary>
    /// A needle action of the catalog: its action on the front and on the rear needle.
    /// </summary>
    internal sealed class NeedleActionEntry
    {
        public NeedleActionEntry(NeedleActionId frontAction, NeedleActionId rearAction)
        {
            FrontAction = frontAction;
            RearAction = rearAction;
        }

        public NeedleActionId FrontAction { get; }

        public NeedleActionId RearAction { get; }
    }

    /// <summary>
    /// A pattern element of the catalog.
    /// </summary>
    internal sealed class PatternElementEntry
    {
        public PatternElementEntry(IPatternElementData patternElement)
        {
            PatternElement = patternElement;
        }

        public IPatternElementData PatternElement { get; }
    }

    /// <summary>
    /// The raster of a floating form: per row and needle its front and rear action, symbol, element
    /// key and offsets, colours, stitch lengths, O format, and the priority of the mark that wrote
    /// each (a mark writes over marks of no higher priority). Each row array is made when first
    /// asked for.
    /// </summary>
    internal sealed class RasterBuffer
    {
        private readonly Dictionary<string, Array> rows = new Dictionary<string, Array>();

        public RasterBuffer(int rowCount, int needleCount)
        {
            RowCount = rowCount;
            NeedleCount = needleCount;
        }

        public int RowCount { get; }

        public int NeedleCount { get; }

        public NeedleActionId[] GetActionFrontRow(int row) { return GetRow<NeedleActionId>("ActionFront", row); }

        public NeedleActionId[] GetActionRearRow(int row) { return GetRow<NeedleActionId>("ActionRear", row); }

        public SymbolId[] GetSymbolRow(int row) { return GetRow<SymbolId>("Symbol", row); }

        public FKey16[] GetElementKeyRow(int row) { return GetRow<FKey16>("ElementKey", row); }

        public ushort[] GetElementOffsetXRow(int row) { return GetRow<ushort>("ElementOffsetX", row); }

        public ushort[] GetElementOffsetYRow(int row) { return GetRow<ushort>("ElementOffsetY", row); }

        public int[] GetSymbolPriorityRow(int row) { return GetRow<int>("SymbolPriority", row); }

        public Key16[] GetColorFrontRow(int row) { return GetRow<Key16>("ColorFront", row); }

        public Key16[] GetColorRearRow(int row) { return GetRow<Key16>("ColorRear", row); }

        public int[] GetColorPriorityRow(int row) { return GetRow<int>("ColorPriority", row); }

        public Key16[] GetStitchLengthFrontRow(int row) { return GetRow<Key16>("StitchLengthFront", row); }

        public int[] GetStitchLengthFrontPriorityRow(int row) { return GetRow<int>("StitchLengthFrontPriority", row); }

        public Key16[] GetStitchLengthRearRow(int row) { return GetRow<Key16>("StitchLengthRear", row); }

        public int[] GetStitchLengthRearPriorityRow(int row) { return GetRow<int>("StitchLengthRearPriority", row); }

        public FKey16[] GetOFormatRow(int row) { return GetRow<FKey16>("OFormat", row); }

        private T[] GetRow<T>(string kind, int row)
        {
            string name = kind + ":" + row;
            Array values;
            if (!rows.TryGetValue(name, out values))
            {
                values = new T[NeedleCount];
                rows[name] = values;
            }

            return (T[])values;
        }
    }

    /// <summary>
    /// A mark's knitting element that the floating form's catalog doesn't know.
    /// </summary>
    internal sealed class UnknownKnittingElementMessage : EvidenceMessage
    {
        public UnknownKnittingElementMessage(ushort formNumber, ushort lineKey, ushort markKey, string element)
            : base("RasterizeShapeMark", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Params = new object[] { formNumber, lineKey, markKey, element };
            UserMessage = string.Format("Form {0}, line {1}, mark {2}: the knitting element {3} is unknown.", formNumber, lineKey, markKey, element);
        }
    }

    /// <summary>
    /// A mark's knitting element that is no regionized element (or has no data for the form).
    /// </summary>
    internal sealed class InvalidRegionizedElementMessage : EvidenceMessage
    {
        public InvalidRegionizedElementMessage(ushort formNumber, ushort lineKey, ushort markKey, string element)
            : base("RasterizeShapeMark", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Params = new object[] { formNumber, lineKey, markKey, element };
            UserMessage = string.Format("Form {0}, line {1}, mark {2}: the knitting element {3} is no valid regionized element.", formNumber, lineKey, markKey, element);
        }
    }

    /// <summary>
    /// A mark whose row lies outside the floating form's raster.
    /// </summary>
    internal sealed class RowOutOfRangeMessage : EvidenceMessage
    {
        public RowOutOfRangeMessage(ushort markKey, int row)
            : base("RasterizeShapeMark", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Params = new object[] { markKey, row };
            UserMessage = string.Format("Mark {0}: the row {1} lies outside the form.", markKey, row);
        }
    }

    /// <summary>
    /// A mark whose needle lies outside the floating form's raster.
    /// </summary>
    internal sealed class ColumnOutOfRangeMessage : EvidenceMessage
    {
        public ColumnOutOfRangeMessage(ushort markKey, int column)
            : base("RasterizeShapeMark", EVIDENCE_MESSAGE_CODE.NOT_OK)
        {
            Params = new object[] { markKey, column };
            UserMessage = string.Format("Mark {0}: the needle {1} lies outside the form.", markKey, column);
        }
    }

    /// <summary>
    /// A mark the rasterizer can't place (a key where an id is needed, an unknown anchor).
    /// </summary>
    internal sealed class RasterizeApplicationException : ApplicationException
    {
        public RasterizeApplicationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The debug output of the rasterized marks' coordinates.
    /// </summary>
    internal static class DEBUG_COORDINATES
    {
        public static void WriteLine(string message)
        {
            Debug.WriteLine(message);
        }
    }
}
