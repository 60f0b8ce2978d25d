using System;

using System.Globalization;
using System.Xml.Linq;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Shape;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.ExtensionMethods;
#if DESIGN
using Lanvemex.Components.Wpf;
using Lanvemex.Components.Data.Design.Controls.Cursors;
using Lanvemex.Components.Wpf.DesignControls.Mark.Manipulators;
using Lanvemex.Components.Wpf.DesignControls.Tables;
using Lanvemex.Components.Data.Design.Tables.LogicViewDataUpdate;
using Lanvemex.Components.Data.PatternData.Design.Workspace.Tables;
using Lanvemex.Components.Data.PatternData.Tables.Groups;
using Lanvemex.Components.Data.Design.Source;
using Lanvemex.Components.Data.PatternData.Design.Workspace;
#endif

namespace Melnoro.Tables.Shape
{
    [TableItemRef]
    internal sealed partial class TableItemRefShapeMark : TableItemRefPositionInfoMarkBase, ITableItemRefShapeMark, ITableItemRefPositionInfoMarkBase, ITableItemRefPositionInfoBase, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
    {
        private readonly WeakEvent tableItemChanged = new WeakEvent(nameof(TableItemChanged));
        string name = string.Empty;
        ShapeMarkKind shapeMarkKind = ShapeMarkKind.KnittingElement;
        int numberOfKnittingElements = DefaultNumberOfKnittingElements;

        public TableItemRefShapeMark(global::A.TableRefCollectionBase table)
            : base(table)
        {
        }

        #region Property management
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);
            if (!(dataTaskRef.Property is TableItemRefShapeMarkProperties property))
                return;
            switch (property)
            {
                case TableItemRefShapeMarkProperties.ShapeMarkKind:
                    this.setShapeMarkKind((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<ShapeMarkKind>)dataTaskRef).NewValue
                        : ((IDataTaskRef<ShapeMarkKind>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.Name:
                    this.setName((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<string>)dataTaskRef).NewValue
                        : ((IDataTaskRef<string>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.PositionAtShapeLine:
                    this.setPositionAtShapeLine((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<ShapeMarkLinePos>)dataTaskRef).NewValue
                        : ((IDataTaskRef<ShapeMarkLinePos>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.MarkContentKind:
                    this.setMarkContentKind((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<MarkContentKind>)dataTaskRef).NewValue
                        : ((IDataTaskRef<MarkContentKind>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.KnittingElement:
                    this.setKnittingElement((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue
                        : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.KnittingElementAlignment:
                    this.setKnittingElementAlignment((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<ShapeSide>)dataTaskRef).NewValue
                        : ((IDataTaskRef<ShapeSide>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.NumberOfKnittingElements:
                    this.setNumberOfKnittingElements((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<int>)dataTaskRef).NewValue
                        : ((IDataTaskRef<int>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.PatternElement:
                    this.setPatternElement((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue
                        : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.PatternElementAlignment:
                    this.setPatternElementAlignment((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<ShapeSideAnchor>)dataTaskRef).NewValue
                        : ((IDataTaskRef<ShapeSideAnchor>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine:
                    this.setOffsetInUnitAtShapeLine((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<Position<double>>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Position<double>>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine:
                    this.setOffsetInStitchesAtShapeLine((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue
                        : ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue);
                    break;
                case TableItemRefShapeMarkProperties.ZIndex:
                    this.setZIndex((processType == ProcessType.Redo)
                        ? ((IDataTaskRef<int>)dataTaskRef).NewValue
                        : ((IDataTaskRef<int>)dataTaskRef).OldValue);
                    break;
                default:
                    throw new System.ArgumentException();
            }
        }

        #endregion

        #region Serialization

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.GetVersion(global::A.UOV.TableItemRefWithKey);
            if (version == TableItemRefWithKeyDefinition.VersionNone)
                return null;
            targetNode.SetAttributeValue(Properties.v, version);
            if (version == TableItemRefWithKeyDefinition.VersionOne)
            {
                targetNode.SetAttributeValue(Properties.m0, this.PositionAtShapeLine);
                targetNode.SetAttributeValue(Properties.m1, this.ShapeMarkKind);
                targetNode.SetAttributeValue(Properties.p2, this.MarkContentKind);
                if (this.KnittingElementAlignment != default(ShapeSide))
                    targetNode.SetAttributeValue(Properties.m2, this.KnittingElementAlignment);
                if (this.NumberOfKnittingElements != 0)
                    targetNode.SetAttributeValue(Properties.m3, this.NumberOfKnittingElements);
                if (this.OffsetInUnitAtShapeLine != default(Position<double>))
                    targetNode.SetAttributeValue(Properties.m4, this.OffsetInUnitAtShapeLine);
                if (this.OffsetInStitchesAtShapeLine != default(Position<int>))
                    targetNode.SetAttributeValue(Properties.m7, this.OffsetInStitchesAtShapeLine);
                if (this.PatternElement != default(UnionKeyOrId))
                    targetNode.SetAttributeValue(Properties.p4, this.PatternElement);
                if (this.PatternElementAlignment != default(ShapeSideAnchor))
                    targetNode.SetAttributeValue(Properties.p5, this.PatternElementAlignment);
                if (this.ZIndex != 0)
                    targetNode.SetAttributeValue(Properties.p6, this.ZIndex);
                if (!string.IsNullOrEmpty(this.Name))
                    targetNode.SetAttributeValue(Properties.p9, this.Name);
                if (this.KnittingElement != default(UnionKeyOrId))
                {
                    targetNode.SetAttributeValue(Properties.m9, this.KnittingElement);
                    var accessor = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                    var knittingElement = accessor?[this.KnittingElement];
                    if (knittingElement != null)
                        targetNode.SetAttributeValue(Properties.p1, knittingElement);
                }
            }
            else
                throw new ArgumentOutOfRangeException(GetType().ToString() + ": " + version.ToString());

            //Save Common Properties
            targetNode.Add(base.Save(schema, new XElement(Properties.e.ToString())));

            return targetNode;
        }

        public override bool Load(XElement node)
        {
            var version = node.GetAttributeValue(Properties.v);
            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case 0:
                    case 1:
                        this.LoadLegacyAttributes(node, version.Value);
                        return this.LoadLegacyElements(node, version.Value);
                    case 2:
                    case 3:
                        if (node.Elements().Any(element => element.Name.LocalName == Properties.e.ToString()))
                            return this.LoadCurrentVersion(node);
                        this.LoadLegacyAttributes(node, version.Value);
                        return this.LoadLegacyElements(node, version.Value);
                    case 4:
                        return this.LoadCurrentVersion(node);
                }
            }

            node.SetError("LogicViewTable_FileWarning_Node_NotSet", ErrorType.Warning);

            return true;
        }

        private void LoadLegacyAttributes(XElement node, int version)
        {
            var sourceRegion = default(SourceRegion);
            foreach (var attribute in node.Attributes())
            {
                if (!Enum.TryParse(attribute.Name.LocalName, true, out Properties propertyType))
                {
                    if (version > 0)
                        node.ToFileReportElement(attribute, ErrorType.Warning);
                    continue;
                }
                switch (propertyType)
                {
                    case Properties.p1:
                    case Properties.v:
                        continue;
                    case Properties.m0:
                        if (Enum.TryParse(attribute.Value, out this.positionAtShapeLine))
                            continue;
                        if (version < 2)
                        {
                            var lineName = attribute.Value.ToLowerInvariant();
                            if (lineName == "left")
                            {
                                this.positionAtShapeLine = ShapeMarkLinePos.Left;
                                continue;
                            }
                            if (lineName == "right")
                            {
                                this.positionAtShapeLine = ShapeMarkLinePos.Right;
                                continue;
                            }
                        }
                        node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m1 when version >= 2:
                        if (!Enum.TryParse(attribute.Value, out this.shapeMarkKind))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m2:
                        if (!Enum.TryParse(attribute.Value, out this.knittingElementAlignment))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m3:
                        if (!int.TryParse(attribute.Value, out this.numberOfKnittingElements))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m4:
                        if (double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetInUnitAtShapeLineX))
                            this.offsetInUnitAtShapeLine = new Position<double>(offsetInUnitAtShapeLineX, this.offsetInUnitAtShapeLine.Y);
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m5:
                        if (double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out double offsetInUnitAtShapeLineY))
                            this.offsetInUnitAtShapeLine = new Position<double>(this.offsetInUnitAtShapeLine.X, offsetInUnitAtShapeLineY);
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m6:
                        if (Key16.TryParse(attribute.Value, out Key16 key))
                            this.Key = key;
                        else
                            node.ToFileReportElement(attribute, ErrorType.Warning);
                        continue;
                    case Properties.m7:
                        if (int.TryParse(attribute.Value, out int offsetInStitchesAtShapeLineX))
                            this.offsetInStitchesAtShapeLine = new Position<int>(offsetInStitchesAtShapeLineX, this.offsetInStitchesAtShapeLine.Y);
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m8:
                        if (int.TryParse(attribute.Value, out int offsetInStitchesAtShapeLineY))
                            this.offsetInStitchesAtShapeLine = new Position<int>(this.offsetInStitchesAtShapeLine.X, offsetInStitchesAtShapeLineY);
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m9:
                        if (!UnionKeyOrId.TryParse(attribute.Value, out this.knittingElement))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        else if (version == 0)
                            this.knittingElement.SourceRegion = sourceRegion;
                        continue;
                    case Properties.p0 when version == 0:
                        if (Enum.TryParse(attribute.Value, out SourceRegion region))
                            sourceRegion = region;
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p2 when version >= 1:
                        if (!Enum.TryParse(attribute.Value, out this.markContentKind))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p3 when version >= 1:
                    case Properties.i when version == 1:
                        if (bool.TryParse(attribute.Value, out bool temphidden))
                            this.Hidden = temphidden;
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p4 when version >= 1:
                        if (!UnionKeyOrId.TryParse(attribute.Value, out this.patternElement))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p5 when version >= 1:
                        if (!Enum.TryParse(attribute.Value, out this.patternElementAlignment))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p6 when version >= 1:
                        if (!int.TryParse(attribute.Value, out this.zIndex))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p7 when version >= 2:
                        if (bool.TryParse(attribute.Value, out bool locked))
                            this.Locked = locked;
                        else
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p8 when version >= 2:
                        if (!bool.TryParse(attribute.Value, out bool hiddenFlag))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        else if (hiddenFlag)
                            this.Hidden = hiddenFlag;
                        continue;
                    default:
                        node.ToFileReportElement(attribute, ErrorType.Warning);
                        continue;
                }
            }
        }

        private bool LoadLegacyElements(XElement node, int version)
        {
            foreach (var childNode in node.Elements())
            {
                if (!Enum.TryParse(childNode.Name.LocalName, out Properties propertyType))
                {
                    node.ToFileReportElement(childNode, ErrorType.Warning);
                    continue;
                }
                switch (propertyType)
                {
                    case Properties.b:
                        foreach (var attribute in childNode.Attributes())
                        {
                            switch (attribute.Name.LocalName)
                            {
                                case "Key":
                                    if (!Key16.TryParse(attribute.Value, out Key16 key))
                                    {
                                        node.ToFileReportElement(childNode, ErrorType.Error);
                                        return false;
                                    }
                                    this.Key = key;
                                    break;
                                case "Hidden":
                                    if (!bool.TryParse(attribute.Value, out bool hidden))
                                    {
                                        node.ToFileReportElement(childNode, ErrorType.Error);
                                        return false;
                                    }
                                    this.Hidden = hidden;
                                    break;
                            }
                        }
                        continue;
                    case Properties.pim:
                        {
                            var reader = new PositionInfoReader();
                            if (!reader.Load(childNode))
                                return false;
                            var data = reader.Data;
                            this.PositionInUnit = new Position<double>(data.PositionX, data.PositionY);
                            if (version >= 2 && this.PositionInUnit == default(Position<double>))
                                this.PositionInUnit = new Position<double>(data.Position.X, data.Position.Y);
                            this.SizeInUnit = new Position<double>(data.SizeX, data.SizeY);
                            this.AnchorInUnit = new Position<double>(data.AnchorX, data.AnchorY);
                            this.HorizontalAlignment = data.HorizontalAlignment;
                            this.VerticalAlignment = data.VerticalAlignment;
                            this.Rotation = data.Rotation;
                            this.Scale = data.Scale;
                            ((IEnumerable<IKnittingRangePlacementData>)data).ForEach(this.AddKnittingRangePlacementData);
                        }
                        continue;
                    default:
                        node.ToFileReportElement(childNode, ErrorType.Warning);
                        continue;
                }
            }
            return true;
        }

        private bool LoadCurrentVersion(XElement node)
        {
            foreach (var attribute in node.Attributes())
            {
                if (!Enum.TryParse(attribute.Name.LocalName, true, out Properties propertyType))
                {
                    node.ToFileReportElement(attribute, ErrorType.Warning);
                    continue;
                }
                switch (propertyType)
                {
                    case Properties.p1:
                    case Properties.v:
                        continue;
                    case Properties.m0:
                        if (!Enum.TryParse(attribute.Value, out this.positionAtShapeLine))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m1:
                        if (!Enum.TryParse(attribute.Value, out this.shapeMarkKind))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m2:
                        if (!Enum.TryParse(attribute.Value, out this.knittingElementAlignment))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m3:
                        if (!int.TryParse(attribute.Value, out this.numberOfKnittingElements))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m4:
                        if (!Position<double>.TryParse(attribute.Value, out this.offsetInUnitAtShapeLine))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.m7:
                        if (!Position<int>.TryParse(attribute.Value, out this.offsetInStitchesAtShapeLine))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p2:
                        if (!Enum.TryParse(attribute.Value, out this.markContentKind))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p4:
                        if (!UnionKeyOrId.TryParse(attribute.Value, out this.patternElement))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p5:
                        if (!Enum.TryParse(attribute.Value, out this.patternElementAlignment))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p6:
                        if (!int.TryParse(attribute.Value, out this.zIndex))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    case Properties.p9:
                        this.name = attribute.Value ?? string.Empty;
                        continue;
                    case Properties.m9:
                        if (!UnionKeyOrId.TryParse(attribute.Value, out this.knittingElement))
                            node.ToFileReportElement(attribute, ErrorType.Error);
                        continue;
                    default:
                        node.ToFileReportElement(attribute, ErrorType.Warning);
                        continue;
                }
            }

            foreach (var childNode in node.Elements())
            {
                if (!Enum.TryParse(childNode.Name.LocalName, out Properties propertyType))
                {
                    node.ToFileReportElement(childNode, ErrorType.Warning);
                    continue;
                }
                if (propertyType == Properties.e)
                {
                    if (!base.Load(childNode))
                        return false;
                    continue;
                }
                node.ToFileReportElement(childNode, ErrorType.Warning);
            }
            return true;
        }

        #endregion

        #region ITableItemRef{TableItemRefShapeMark} members

        /// <summary>
        /// Creates a table item that has the values and all other informations as the <see cref="ITableItemRefShapeMark" /> instance, but without key.
        /// </summary>
        /// <returns>A <see cref="TableItemRefShapeMark" /> that has the values taken from the <see cref="ITableItemRefShapeMark" /> instance.</returns>
        public override ITableItemRefBase QC()
        {
            TableItemRefShapeMark newTableItem = new TableItemRefShapeMark(null);
            this.CopyValuesTo(newTableItem);
            return newTableItem;
        }

        public ITableItemRefShapeMark LanvemexClone()
            => (ITableItemRefShapeMark)QC();

        public event EventHandler<EventArgs<TableItemRefShapeMarkProperties>> TableItemChanged
        {
            add => this.tableItemChanged.Add(value);
            remove => this.tableItemChanged.Remove(value);
        }

        /// <summary>
        /// Gets the kind of the Ref.
        /// </summary>
        /// <value>The kind of the Ref.</value>
        public override TableKind Kind
            => TableKind.ShapeMark;

        public double PositionHorizontalBottom { get; set; }

        public ITableItemRefShapeMark Secondymark { get; set; }

        public ITableItemRefShapeMark Counterpart { get; set; }

        public Position<double> ImportedPosition { get; set; }

        public double PositionHorizontalUp { get; set; }

        public double PositionVerticalLeft { get; set; }

        public double PositionVerticalRight { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind" />.
        /// </summary>
        /// <value>The <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkKind" />.</value>
        public ShapeMarkKind ShapeMarkKind
        {
            get => this.shapeMarkKind;
            set
            {
                if (this.shapeMarkKind != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.shapeMarkKind, value, TableItemRefShapeMarkProperties.ShapeMarkKind);
                    this.shapeMarkKind = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.ShapeMarkKind);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name of the <see cref="TableItemRefShapeMark" />.
        /// </summary>
        /// <value>The Name.</value>
        public string Name
        {
            get => this.name;
            set
            {
                if (string.Equals(this.name, value))
                    return;

                this.RecordTaskIfTransactionIsOpen(this.name, value, TableItemRefShapeMarkProperties.Name);
                this.name = value;
                this._table?.SetModified();
                this.OnTableItemChanged(TableItemRefShapeMarkProperties.Name);
            }
        }

        ShapeMarkLinePos positionAtShapeLine;
        /// <summary>
        /// Gets or sets the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos" />.
        /// </summary>
        /// <value>The <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos" />.</value>
        public ShapeMarkLinePos PositionAtShapeLine
        {
            get => this.positionAtShapeLine;
            set
            {
                if (this.positionAtShapeLine != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.positionAtShapeLine, value, TableItemRefShapeMarkProperties.PositionAtShapeLine);
                    this.positionAtShapeLine = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.PositionAtShapeLine);
                }
            }
        }

        private MarkContentKind markContentKind;
        /// <summary>
        /// Gets or sets the <see cref="Lanvemex.Components.Data.PatternData.Tables.MarkContentKind" />.
        /// </summary>
        /// <value>The <see cref="Lanvemex.Components.Data.PatternData.Tables.MarkContentKind" />.</value>
        public MarkContentKind MarkContentKind
        {
            get => this.markContentKind;
            set
            {
                if (this.markContentKind != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.markContentKind, value, TableItemRefShapeMarkProperties.MarkContentKind);
                    this.markContentKind = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.MarkContentKind);
                }
            }
        }

        private UnionKeyOrId knittingElement;
        /// <summary>
        /// Gets or sets the Id of the knitting element.
        /// </summary>
        /// <value>The Id.</value>
        public UnionKeyOrId KnittingElement
        {
            get => this.knittingElement;
            set
            {
                if (this.knittingElement != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.knittingElement, value, TableItemRefShapeMarkProperties.KnittingElement);
                    this.knittingElement = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.KnittingElement);
                }
            }
        }

        ShapeSide knittingElementAlignment;
        /// <summary>
        /// Gets or sets the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeSide" />.
        /// </summary>
        /// <value>The <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeSide" />.</value>
        public ShapeSide KnittingElementAlignment
        {
            get => this.knittingElementAlignment;
            set
            {
                if (this.knittingElementAlignment != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.knittingElementAlignment, value, TableItemRefShapeMarkProperties.KnittingElementAlignment);
                    this.knittingElementAlignment = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.KnittingElementAlignment);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of knitting elements.
        /// </summary>
        /// <value>The NumberOfKnittingElements.</value>
        public int NumberOfKnittingElements
        {
            get => this.numberOfKnittingElements;
            set
            {
                if (this.numberOfKnittingElements != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.numberOfKnittingElements, value, TableItemRefShapeMarkProperties.NumberOfKnittingElements);
                    this.numberOfKnittingElements = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.NumberOfKnittingElements);
                }
            }
        }

        private UnionKeyOrId patternElement;

        /// <summary>
        /// Gets or sets the Id of the pattern element.
        /// </summary>
        /// <value>The Id.</value>
        public UnionKeyOrId PatternElement
        {
            get => this.patternElement;
            set
            {
                if (this.patternElement != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.patternElement, value, TableItemRefShapeMarkProperties.PatternElement);
                    this.patternElement = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.PatternElement);
                }
            }
        }

        private ShapeSideAnchor patternElementAlignment;

        /// <summary>
        /// Gets or sets the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeSideAnchor" />.
        /// </summary>
        /// <value>The <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeSideAnchor" />.</value>
        public ShapeSideAnchor PatternElementAlignment
        {
            get => this.patternElementAlignment;
            set
            {
                if (this.patternElementAlignment != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.patternElementAlignment, value, TableItemRefShapeMarkProperties.PatternElementAlignment);
                    this.patternElementAlignment = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.PatternElementAlignment);
                }
            }
        }

        Position<double> offsetInUnitAtShapeLine;
        /// <summary>
        /// Gets or sets the Offset in Unit on the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos" />.
        /// </summary>
        /// <value>The Offset in Unit.</value>
        public Position<double> OffsetInUnitAtShapeLine
        {
            get => this.offsetInUnitAtShapeLine;
            set
            {
                if (!this.offsetInUnitAtShapeLine.Equals(value))
                {
                    this.RecordTaskIfTransactionIsOpen(this.offsetInUnitAtShapeLine, value, TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine);
                    this.offsetInUnitAtShapeLine = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine);
                }
            }
        }

        Position<int> offsetInStitchesAtShapeLine;
        /// <summary>
        /// Gets or sets the Offset in Stitches on the <see cref="Lanvemex.Components.Data.PatternData.Shape.ShapeMarkLinePos" />.
        /// </summary>
        /// <value>The Offset in Stitches.</value>
        public Position<int> OffsetInStitchesAtShapeLine
        {
            get => this.offsetInStitchesAtShapeLine;
            set
            {
                if (!this.offsetInStitchesAtShapeLine.Equals(value))
                {
                    this.RecordTaskIfTransactionIsOpen(this.offsetInStitchesAtShapeLine, value, TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine);
                    this.offsetInStitchesAtShapeLine = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine);
                }
            }
        }

        private int zIndex;
        /// <summary>
        /// Gets or sets the Z-Index.
        /// </summary>
        /// <value>The Z-Index.</value>
        public int ZIndex
        {
            get => this.zIndex;
            set
            {
                if (this.zIndex != value)
                {
                    this.RecordTaskIfTransactionIsOpen(this.zIndex, value, TableItemRefShapeMarkProperties.ZIndex);
                    this.zIndex = value;
                    this._table?.SetModified();
                    OnTableItemChanged(TableItemRefShapeMarkProperties.ZIndex);
                }
            }
        }

        /// <summary>
        /// Copies the table item to another <see cref="ITableItemRefBase" />.
        /// </summary>
        /// <param name="item">The target Ref.</param>
        /// <param name="withKey">if set to <c>true</c> the Key would be copied.</param>
        public override void CopyTo(ITableItemRefBase item, bool withKey)
            => this.CopyValuesTo((TableItemRefShapeMark)item, withKey);
        public void CopyValuesTo(TableItemRefShapeMark targetItem, bool withKey = false)
        {
            base.CopyBaseTo(targetItem, withKey); // To copy properties from parent classes
            targetItem.setPositionAtShapeLine(this.positionAtShapeLine);
            targetItem.setShapeMarkKind(this.shapeMarkKind);
            targetItem.setName(this.name);
            targetItem.setKnittingElement(this.knittingElement);
            targetItem.setKnittingElementAlignment(this.knittingElementAlignment);
            targetItem.setNumberOfKnittingElements(this.numberOfKnittingElements);
            targetItem.setOffsetInUnitAtShapeLine(this.offsetInUnitAtShapeLine);
            targetItem.setOffsetInStitchesAtShapeLine(this.offsetInStitchesAtShapeLine);
            targetItem.setMarkContentKind(this.markContentKind);
            targetItem.setPatternElement(this.patternElement);
            targetItem.setPatternElementAlignment(this.patternElementAlignment);
            targetItem.setZIndex(this.zIndex);
        }

        /// <summary>
        /// Copies the attributes (without Table and Key).
        /// </summary>
        /// <param name="targetItem">The target Ref.</param>
        public void CopyAttributesTo(ITableItemRefShapeMark targetItem)
        {
            targetItem.KnittingElement = this.KnittingElement;
            targetItem.KnittingElementAlignment = this.KnittingElementAlignment;
            targetItem.NumberOfKnittingElements = this.NumberOfKnittingElements;
            targetItem.MarkContentKind = this.MarkContentKind;
            targetItem.PatternElement = this.PatternElement;
            targetItem.PatternElementAlignment = this.PatternElementAlignment;
            targetItem.ZIndex = this.ZIndex;
            targetItem.ClearAllKnittingRangePlacementData(); targetItem.AddKnittingRangePlacementDataRange(this.KnittingRangePlacementCollection.ToArray());
            targetItem.Hidden = this.Hidden;
        }
        #endregion

        #region ITableItemRef{TableItemRefShapeMark} members Process Methods

        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        protected override void KC(global::A.YAD property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        protected override void defaultEventInvokeChanged(TableItemRefPositionInfoMarkBaseProperties property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        private void OnTableItemChanged(TableItemRefShapeMarkProperties property)
            => this.tableItemChanged.FireEvent(this, new EventArgs<TableItemRefShapeMarkProperties>(property));

        #endregion

        private enum Properties : int
        {
            m0 = 0,
            m1 = 1,
            m2 = 2,
            m3 = 3,
            m4 = 4,
            m7 = 5,
            m9 = 6,
            p0 = 7,
            p1 = 8,
            p2 = 9,
            p4 = 10,
            p5 = 11,
            p6 = 12,
            p9 = 13,
            m5 = 14,
            m6 = 15,
            m8 = 16,
            p3 = 17,
            i = 18,
            p7 = 19,
            p8 = 20,
            pim = 21,
            b = 22,
            e = 23,
            v = 24,
        }
    }
}
