using System;

using System.Globalization;
using System.Xml.Linq;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Design.Controls;
using Lanvemex.Components.Wpf.DesignControls;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Shape;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Design.Elements;
using System.Linq;
using Lanvemex.Components.Commands;
using System.Windows;
using Lanvemex.Components.Infrastructure.ExtensionMethods;
using Lanvemex.Components.Wpf.DesignControls.Mark;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Design;
using Lanvemex.Components.Data.Design.Controls.Cursors.Examination;
using Lanvemex.Components.Data.PatternData.Tables.Port;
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

        public TableItemRefShapeMark(PatternTable table)
            : base(table)
        {
        }

        #region Property management
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            this.CommonProcess(dataTaskRef, processType);
            if (!(dataTaskRef.Property is TableItemRefShapeMarkProperties property))
                return;
            switch (property)
            {
                case TableItemRefShapeMarkProperties.ShapeMarkKind:
                    this.setShapeMarkKind((processType == ProcessType.Process)
                        ? ((IDataTaskRef<ShapeMarkKind>)dataTaskRef).Value
                        : ((IDataTaskRef<ShapeMarkKind>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.Name:
                    this.setName((processType == ProcessType.Process)
                        ? ((IDataTaskRef<string>)dataTaskRef).Value
                        : ((IDataTaskRef<string>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.PositionAtShapeLine:
                    this.setPositionAtShapeLine((processType == ProcessType.Process)
                        ? ((IDataTaskRef<ShapeMarkLinePos>)dataTaskRef).Value
                        : ((IDataTaskRef<ShapeMarkLinePos>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.MarkContentKind:
                    this.setMarkContentKind((processType == ProcessType.Process)
                        ? ((IDataTaskRef<MarkContentKind>)dataTaskRef).Value
                        : ((IDataTaskRef<MarkContentKind>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.KnittingElement:
                    this.setKnittingElement((processType == ProcessType.Process)
                        ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).Value
                        : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.KnittingElementAlignment:
                    this.setKnittingElementAlignment((processType == ProcessType.Process)
                        ? ((IDataTaskRef<ShapeSide>)dataTaskRef).Value
                        : ((IDataTaskRef<ShapeSide>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.NumberOfKnittingElements:
                    this.setNumberOfKnittingElements((processType == ProcessType.Process)
                        ? ((IDataTaskRef<int>)dataTaskRef).Value
                        : ((IDataTaskRef<int>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.PatternElement:
                    this.setPatternElement((processType == ProcessType.Process)
                        ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).Value
                        : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.PatternElementAlignment:
                    this.setPatternElementAlignment((processType == ProcessType.Process)
                        ? ((IDataTaskRef<ShapeSideAnchor>)dataTaskRef).Value
                        : ((IDataTaskRef<ShapeSideAnchor>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine:
                    this.setOffsetInUnitAtShapeLine((processType == ProcessType.Process)
                        ? ((IDataTaskRef<Position<double>>)dataTaskRef).Value
                        : ((IDataTaskRef<Position<double>>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine:
                    this.setOffsetInStitchesAtShapeLine((processType == ProcessType.Process)
                        ? ((IDataTaskRef<Position<int>>)dataTaskRef).Value
                        : ((IDataTaskRef<Position<int>>)dataTaskRef).ValueOld);
                    break;
                case TableItemRefShapeMarkProperties.ZIndex:
                    this.setZIndex((processType == ProcessType.Process)
                        ? ((IDataTaskRef<int>)dataTaskRef).Value
                        : ((IDataTaskRef<int>)dataTaskRef).ValueOld);
                    break;
                default:
                    throw new System.ArgumentException();
            }
        }

        #endregion

        #region Serialization

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            var version = schema.Version(StorageSchemaItem.TableItemRefWithKey);
            if (version == TableItemRefWithKeyDefinition.VersionNone)
                return null;
            targetNode.AddAttribute(Properties.v, version);
            if (version == TableItemRefWithKeyDefinition.VersionOne)
            {
                targetNode.AddAttribute(Properties.m0, this.PositionAtShapeLine);
                targetNode.AddAttribute(Properties.m1, this.ShapeMarkKind);
                targetNode.AddAttribute(Properties.p2, this.MarkContentKind);
                if (this.KnittingElementAlignment != default(ShapeSide))
                    targetNode.AddAttribute(Properties.m2, this.KnittingElementAlignment);
                if (this.NumberOfKnittingElements != 0)
                    targetNode.AddAttribute(Properties.m3, this.NumberOfKnittingElements);
                if (this.OffsetInUnitAtShapeLine != default(Position<double>))
                    targetNode.AddAttribute(Properties.m4, this.OffsetInUnitAtShapeLine);
                if (this.OffsetInStitchesAtShapeLine != default(Position<int>))
                    targetNode.AddAttribute(Properties.m7, this.OffsetInStitchesAtShapeLine);
                if (this.PatternElement != default(UnionKeyOrId))
                    targetNode.AddAttribute(Properties.p4, this.PatternElement);
                if (this.PatternElementAlignment != default(ShapeSideAnchor))
                    targetNode.AddAttribute(Properties.p5, this.PatternElementAlignment);
                if (this.ZIndex != 0)
                    targetNode.AddAttribute(Properties.p6, this.ZIndex);
                if (!string.IsNullOrEmpty(this.Name))
                    targetNode.AddAttribute(Properties.p9, this.Name);
                if (this.KnittingElement != default(UnionKeyOrId))
                {
                    targetNode.AddAttribute(Properties.m9, this.KnittingElement);
                    var accessor = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                    var knittingElement = accessor?.GetKnittingElementById(this.KnittingElement);
                    if (knittingElement != null)
                        targetNode.AddAttribute(Properties.p1, knittingElement);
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
            var version = node.GetAttributeValueByProperty<int?>(Properties.v);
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

            TRM.GetTranslation("LogicViewTable_FileWarning_Node_NotSet").ToFileReportElement(node, ErrorType.Warning);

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
                                this.positionAtShapeLine = ShapeMarkLinePos.BackLeft;
                                continue;
                            }
                            if (lineName == "right")
                            {
                                this.positionAtShapeLine = ShapeMarkLinePos.BackRight;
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
                        if (!attribute.Value.ToUnionKeyOrId(out this.knittingElement))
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
                        if (!attribute.Value.ToUnionKeyOrId(out this.patternElement))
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
                        if (!attribute.Value.ToUnionKeyOrId(out this.patternElement))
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
                        if (!attribute.Value.ToUnionKeyOrId(out this.knittingElement))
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
                    if (!LoadCommonProperties(childNode))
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
        public override ITableItemRefBase CloneWithoutKey()
        {
            TableItemRefShapeMark newTableItem = new TableItemRefShapeMark(null);
            this.CopyValuesTo(newTableItem);
            return newTableItem;
        }

        public ITableItemRefShapeMark LanvemexClone()
            => (ITableItemRefShapeMark)CloneWithoutKey();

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
            => TableKind.ShapeMarkTable;

        public double PositionHorizontalBottom { get; set; }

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
                    this.RecordChange(this.shapeMarkKind, value, TableItemRefShapeMarkProperties.ShapeMarkKind);
                    this.shapeMarkKind = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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

                this.RecordChange(this.name, value, TableItemRefShapeMarkProperties.Name);
                this.name = value;
                this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.positionAtShapeLine, value, TableItemRefShapeMarkProperties.PositionAtShapeLine);
                    this.positionAtShapeLine = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.markContentKind, value, TableItemRefShapeMarkProperties.MarkContentKind);
                    this.markContentKind = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.knittingElement, value, TableItemRefShapeMarkProperties.KnittingElement);
                    this.knittingElement = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.knittingElementAlignment, value, TableItemRefShapeMarkProperties.KnittingElementAlignment);
                    this.knittingElementAlignment = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.numberOfKnittingElements, value, TableItemRefShapeMarkProperties.NumberOfKnittingElements);
                    this.numberOfKnittingElements = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.patternElement, value, TableItemRefShapeMarkProperties.PatternElement);
                    this.patternElement = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.patternElementAlignment, value, TableItemRefShapeMarkProperties.PatternElementAlignment);
                    this.patternElementAlignment = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.offsetInUnitAtShapeLine, value, TableItemRefShapeMarkProperties.OffsetInUnitAtShapeLine);
                    this.offsetInUnitAtShapeLine = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.offsetInStitchesAtShapeLine, value, TableItemRefShapeMarkProperties.OffsetInStitchesAtShapeLine);
                    this.offsetInStitchesAtShapeLine = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
                    this.RecordChange(this.zIndex, value, TableItemRefShapeMarkProperties.ZIndex);
                    this.zIndex = value;
                    this.Table?.SetOrClearArticlePatternContentUpdateNecessary();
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
            base.CopyValuesTo(targetItem, withKey); // To copy properties from parent classes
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
            targetItem.KnittingRangePlacement = this.KnittingRangePlacement;
            targetItem.Hidden = this.Hidden;
        }
        #endregion

        #region ITableItemRef{TableItemRefShapeMark} members Process Methods

        protected override void OnTableItemChanged(TableItemRefPositionMarkBaseProperties property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        protected override void OnTableItemChanged(TableItemRefPositionInfoBaseProperties property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        protected override void OnTableItemChanged(TableItemRefPositionInfoMarkBaseProperties property)
            => this.OnTableItemChanged((TableItemRefShapeMarkProperties)Enum.Parse(typeof(TableItemRefShapeMarkProperties), property.ToString()));
        private void OnTableItemChanged(TableItemRefShapeMarkProperties property)
            => this.tableItemChanged.Invoke(this, new EventArgs<TableItemRefShapeMarkProperties>(property));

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
