using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using Ionic.Zip;
using ActiproSoftware.Windows.Controls.Ribbon;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision;
using Lanvemex.Vision.PatternData.Shape;

namespace Lanvemex
{
    /// <summary>
    /// A size of a shape.
    /// 
    /// It holds the size name and description and contains the <see cref="ISingleShape"/>(s) representing the piece outlines,
    /// the size tables, the yarn consumption and the print layouts of this size.
    /// </summary>
    [DebuggerDisplay("Size: {name}")]
    internal sealed partial class ShapeSize : IShapeSize, IDataContractRef, IDataContract, ITableDataPresenter, IModifyEnqueue
    {
        /// <summary>The key by which a template finds its size: kept as set.</summary>
        public Key16 LanvemexShapeSizeId { get; set; }

        /// <summary>The style number, value size and shape item flag that templates give a size: kept as set.</summary>
        public string StyleNumber { get; set; }

        public bool ValueShape { get; set; }

        public bool ShapeItemId { get; set; }

        public string ArticleCode { get; set; }

        public bool Conversionable { get; set; }

        public bool GlobalInvalidation { get; set; }

        public int SizeCode { get; set; }

        public bool IsErpProduct { get; set; }

        public Guid BasicSizeRef { get; set; }

        public bool IsLocked { get; set; }

        public bool StaticEpsilon { get; set; }

        private readonly ShapeData shapeO;
        private readonly WeakEvent changedEvent = new WeakEvent();        
        private readonly TableData tables;
        private readonly Lanvemex.Vision.Atom.YarnConsumption yarnConsumption;
        private readonly List<SingleShape> singeShapes = new List<SingleShape>();        
        private readonly WeakEvent singleShapesCollectionChangedEvent = new WeakEvent();
        private readonly List<IShapeSizeLayout> printLayouts = new List<IShapeSizeLayout>();
        private readonly List<SingleShapeMark> shapeMarks = new List<SingleShapeMark>();
        [NotNull]
        private string name = String.Empty;
        [NotNull]
        private string description = String.Empty;
        private bool isBase;
        private Guid id;
        private int index;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeSize"/> class.
        /// </summary>
        /// <param name="shapeO">The shape data this shape size belongs to.</param>
        public ShapeSize(IShapeData shapeO)
        {
            // The cast throws for any IShapeData that is not a ShapeData; a null argument gives a
            // null shapeO.
            this.shapeO = (ShapeData)shapeO;
            this.tables = new TableData(this);
            // The new size gets a fresh id; Load overwrites it only when the node has an id
            // attribute.
            this.id = System.Guid.NewGuid();
            this.yarnConsumption = new Lanvemex.Vision.Atom.YarnConsumption(this);
        }

        #region IDataContract Members
        /// <summary>
        /// Processes the pattern data task.
        /// </summary>
        /// <param name="dataTaskRef">The pattern data task reference.</param>
        /// <param name="processType">Type of the process.</param>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The task property is either a ShapeSizeProperties value or a
            // ShapeSizeSingleShapesChangeType value; the "as" casts to nullable pick which branch
            // applies, and any other type falls through both branches and does nothing.
            var datTaskPropertyType = dataTaskRef.Property as ShapeSizeProperties?;
            if (datTaskPropertyType.HasValue)
            {
                switch (datTaskPropertyType.Value)
                {
                    case ShapeSizeProperties.Name:
                        // On Undo the value stored as OldValue is applied, otherwise
                        // NewValue. The same rule holds for every property case below.
                        // Going through the public setter records a new task element if a
                        // transaction is open and raises Changed.
                        this.Name = processType == ProcessType.Undo
                               ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                               : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case ShapeSizeProperties.IsBase:
                        this.IsBase = processType == ProcessType.Undo
                               ? ((IDataTaskRef<bool>)dataTaskRef).OldValue
                               : ((IDataTaskRef<bool>)dataTaskRef).NewValue;
                        break;
                    case ShapeSizeProperties.Description:
                        this.Description = processType == ProcessType.Undo
                               ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                               : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case ShapeSizeProperties.Id:
                        this.Id = processType == ProcessType.Undo
                               ? ((IDataTaskRef<System.Guid>)dataTaskRef).OldValue
                               : ((IDataTaskRef<System.Guid>)dataTaskRef).NewValue;
                        break;
                    case ShapeSizeProperties.Index:
                        this.Index = processType == ProcessType.Undo
                               ? ((IDataTaskRef<int>)dataTaskRef).OldValue
                               : ((IDataTaskRef<int>)dataTaskRef).NewValue;
                        break;
                    // Print layout changes raise Changed but never record a task element, so they
                    // have no undo step to replay.
                    case ShapeSizeProperties.PrintLayouts:
                        throw new NotSupportedException();
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                return;
            }

            var changeType = dataTaskRef.Property as ShapeSizeSingleShapesChangeType?;
            if (changeType.HasValue)
            {
                switch (changeType.Value)
                {
                    // For Add, undo removes the shape and redo adds it again. A null stored shape
                    // makes the step a no-op.
                    case ShapeSizeSingleShapesChangeType.Added:
                        if (((IDataTaskRef<ISingleShape>)dataTaskRef).NewValue != null)
                        {
                            if (processType == ProcessType.Undo)
                                RemoveSingleShape(((IDataTaskRef<ISingleShape>)dataTaskRef).NewValue);
                            else
                                AddSingleShape(((IDataTaskRef<ISingleShape>)dataTaskRef).NewValue);
                        }
                        break;

                    // For Remove, the shape is read from OldValue; undo adds it back and
                    // redo removes it again.
                    case ShapeSizeSingleShapesChangeType.Removed:
                        if (((IDataTaskRef<ISingleShape>)dataTaskRef).OldValue != null)
                        {
                            if (processType == ProcessType.Undo)
                                AddSingleShape(((IDataTaskRef<ISingleShape>)dataTaskRef).OldValue);
                            else
                                RemoveSingleShape(((IDataTaskRef<ISingleShape>)dataTaskRef).OldValue);
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Creates a data task element if a transaction is open.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="v1">The old value.</param>
        /// <param name="v2">The new value.</param>
        /// <param name="enumVal">The enum value of type <see cref="Enum" />.</param>
        private void AddDataTaskElementIfTransactionIsOpen<T>(T v1, T v2, Enum enumVal)
        {
            // With no transaction manager instance the change is applied but not recorded for
            // undo.
            var transactionManager = TransactionManager.Instance;
            transactionManager?.AddDataTaskElementIfTransactionIsOpen<T>(this, v1, v2, enumVal);
        }

        /// <summary>
        /// Saves the <see cref="IShapeSize" /> to the specified node.
        /// </summary>
        /// <param name="schema">The according file schema.</param>
        /// <param name="targetNode">The node.</param>
        /// <returns>
        /// The node.
        /// </returns>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // A schema version of 0 means this node is not written at all; null is returned and
            // targetNode is left untouched.
            var version = schema.GetVersion(StorageComponent.DATA_Shape);
            if (version == 0)
                return null;

            targetNode.SetAttributeValue((XmlKey.v).ToString(), version);

            switch (version)
            {
                case 1:
                    {
                        // Default values (empty strings, false, empty Guid, index 0) are not
                        // written, and Load leaves the field at its current value when the
                        // attribute is missing.
                        if (this.name != string.Empty)
                            targetNode.SetAttributeValue((XmlKey.s0).ToString(), this.name);
                        if (this.description != string.Empty)
                            targetNode.SetAttributeValue((XmlKey.s1).ToString(), this.description);

                        if (this.isBase)
                            targetNode.SetAttributeValue((XmlKey.s2).ToString(), this.isBase);

                        if (this.id != System.Guid.Empty)
                            targetNode.SetAttributeValue((XmlKey.s3).ToString(), this.id);

                        if (this.index != 0) // 0 is the default value and is not stored
                            targetNode.SetAttributeValue((XmlKey.s4).ToString(), this.index);

                        // single shapes
                        foreach (var singleShape in this.singeShapes)
                            targetNode.Add(singleShape.Save(schema, new XElement(XmlKey.t1.ToString())));
                        // size table: it holds only the background images, and is written when it has an image,
                        // as a table set without a table doesn't load
                        if (this.tables.TablesRef.Any(table => table.Count > 0))
                            targetNode.Add(this.tables.Save(schema, new XElement(XmlKey.t2.ToString())));

                        targetNode.Add(this.yarnConsumption.Save(schema, new XElement(XmlKey.t0.ToString())));

                        // shape size layout(s)
                        foreach (var layout in this.printLayouts)
                            targetNode.Add(layout.Save(schema, new XElement(XmlKey.t3.ToString())));

                    }
                    break;
                default:
                    // Only version 1 can be written; any other schema version throws instead of
                    // writing a partial node.
                    throw new NotSupportedException(GetType().Name + ": Version of graded shape size is not supported - " + version);
            }
            return targetNode;
        }

        /// <summary>
        /// Loads the <see cref="IShapeSize" /> from the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>False if loading/reading this <see cref="IShapeSize" /> failed, otherwise true.</returns>
        public bool Load(XElement node)
        {
            var version = node.GetXAttribute<int>(XmlKey.v);
            // A node without a version attribute is treated as an empty size and counts as loaded.
            if (version == null)
            {
                return true;
            }
            switch  (version.Value)
            {
                case 1:
                    foreach (var attribute in node.Attributes())
                    {
                        var attributeName = attribute.Name;
                        XmlKey enumValue;
                        // Unknown attribute names are reported as warnings and skipped, so loading
                        // goes on.
                        if (!Enum.TryParse(attributeName.LocalName, out enumValue))
                        {
                            FileReport.AddWarning(attribute.Parent.Name.LocalName, attribute.Name.LocalName, FileReport.WarningType.UnknownAttribute);
                            continue;
                        }
                        switch (enumValue)
                        {
                            case XmlKey.v: // version attribute
                                continue;
                            // Each value is accepted under two keys, the one Save writes and a
                            // second one that Save never writes.
                            case XmlKey.s0:
                            case XmlKey.N:
                                this.name = attribute.Value;
                                continue;
                            case XmlKey.s1:
                            case XmlKey.D:
                                this.description = attribute.Value;
                                continue;
                            case XmlKey.s2:
                            case XmlKey.B:
                                // A failed parse reports an error but does not fail the load, and
                                // TryParse leaves the field at false.
                                if (!Boolean.TryParse(attribute.Value, out this.isBase))
                                    FileReport.AddError(node.Name.LocalName, enumValue + FileMessage.Text.CAN_NOT_BE_PARSED, FileReport.ErrorType.NotParsed, false);
                                continue;
                            case XmlKey.s3:
                            case XmlKey.G:
                                // A failed parse leaves id at Guid.Empty, not at the id made in
                                // the constructor.
                                if (!System.Guid.TryParse(attribute.Value, out this.id))
                                    FileReport.AddError(node.Name.LocalName, enumValue + FileMessage.Text.CAN_NOT_BE_PARSED, FileReport.ErrorType.UnknownAttributeType, false);
                                continue;
                            case XmlKey.s4:
                                // A failed parse leaves index at 0.
                                if (!Int32.TryParse(attribute.Value, out this.index))
                                    FileReport.AddError(node.Name.LocalName, enumValue + FileMessage.Text.CAN_NOT_BE_PARSED, FileReport.ErrorType.UnknownAttributeType, false);
                                continue;
                            default:
                                FileReport.AddWarning(attribute.Parent.Name.LocalName, enumValue.ToString(), FileReport.WarningType.UnknownAttribute);
                                continue;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        XmlKey eType;
                        if (!Enum.TryParse(element.Name.LocalName, out eType))
                        {
                            FileReport.AddWarning(element.Parent.Name.LocalName, element.Name.LocalName, FileReport.WarningType.UnknownElement);
                            continue;
                        }

                        switch (eType)
                        {
                            case XmlKey.t1:
                            case XmlKey.S:
                                // Loaded shapes are added to the list directly, not through
                                // AddSingleShape, so no key is checked or registered, no undo
                                // entry is written and no event is raised.
                                var singleShape = new SingleShape(this.shapeO);
                                // A failure in any child element stops the load at once and
                                // returns false. Children already loaded stay in this size.
                                if (!singleShape.Load(element))
                                    return false;
                                singleShape.Initialize();
                                this.singeShapes.Add(singleShape);
                                break;
                            case XmlKey.t2:
                            case XmlKey.T:
                                if (!this.tables.Load(element))
                                    return false;
                                break;

                            case XmlKey.t3:
                            case XmlKey.L:
                             {
                                var layout = new A.PrintItemsPresenter(this);
                                    if (!layout.Load(element))
                                        return false;
                                    this.printLayouts.Add(layout);
                                }
                                break;

                            case XmlKey.t0:
                                if (!this.yarnConsumption.Load(element))
                                    return false;
                                break;
                            default:
                                FileReport.AddWarning(element.Parent.Name.LocalName, eType.ToString(), FileReport.WarningType.UnknownElement);
                                continue;
                        }
                    }
                    break;
                // An unsupported version is reported but still returns true, so the caller goes on
                // with an unfilled size.
                default:
                    FileReport.AddError(node.Name.LocalName, FileMessage.Text.UNSUPPORTED_VERSION_OF_NODE, FileReport.ErrorType.UnsupportedVersion, false);
                    break;
            }

            return true;
        }
        #endregion

        #region IShapeSize Members
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event EventHandler<EventArgs<ShapeSizeProperties>> Changed
        {
            add { this.changedEvent.Add(value); }
            remove { this.changedEvent.Remove(value); }
        }

        /// <summary>
        /// Occurs when the single shapes collection is changed.
        /// </summary>
        public event EventHandler<EventArgs<ShapeSizeSingleShapesChangeType, ISingleShape>> SingleShapesCollectionChanged
        {
            add { this.singleShapesCollectionChangedEvent.Add(value); }
            remove { this.singleShapesCollectionChangedEvent.Remove(value); }
        }

        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return this.name; }
            set
            {
                // Setting an equal value does nothing: no undo entry, no modified flag and no
                // event.
                if (this.name != value)
                {
                    // The old value is recorded before the field changes, so the task holds the
                    // old and new values in that order.
                    this.AddDataTaskElementIfTransactionIsOpen(this.name, value, ShapeSizeProperties.Name);
                    this.name = value;
                    
                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Name, value));
                    }
                    this.shapeO?.SetModified();

                    OnChanged(ShapeSizeProperties.Name);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="IShapeSize" /> is a size of the base group.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the <see cref="IShapeSize" /> is from the base group; otherwise, <c>false</c>.
        /// </value>
        public bool IsBase
        {
            get { return this.isBase; }
            set
            {
                if (this.isBase != value)
                {
                    this.AddDataTaskElementIfTransactionIsOpen(this.isBase, value, ShapeSizeProperties.IsBase);
                    this.isBase = value;
                    
                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.IsBase, value));
                    }
                    this.shapeO?.SetModified();
                    OnChanged(ShapeSizeProperties.IsBase);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the size is one of the size list's official sizes.
        /// </summary>
        public bool IsOfficialSize { get; set; }

        public bool FlagVisible { get; set; }

        public bool MeasureInCm { get; set; }

        /// <summary>
        /// Gets or sets the size's origin number (kept as set).
        /// </summary>
        public string OriginNumber { get; set; }

        /// <summary>
        /// Gets or sets the size description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.AddDataTaskElementIfTransactionIsOpen(this.description, value, ShapeSizeProperties.Description);
                    this.description = value;
                   
                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Description, value));
                    }
                    this.shapeO?.SetModified();

                    OnChanged(ShapeSizeProperties.Description);
                }
            }
        }

        /// <summary>
        /// Gets or sets the corresponding base shape size id.
        /// </summary>
        [XmlIgnore]
        public Guid Id
        {
            get { return this.id; }
            set
            {
                if (this.id != value)
                {
                    this.AddDataTaskElementIfTransactionIsOpen(this.id, value, ShapeSizeProperties.Id);
                    this.id = value;
                   
                    if (EventAggregator.HasHandlers)
                    {
                        EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Id, value));
                    }
                    this.shapeO?.SetModified();

                    OnChanged(ShapeSizeProperties.Id);
                }
            }
        }

        /// <summary>
        /// Gets or sets the optional group index of this size.
        /// </summary>
        public int Index
        {
            get { return this.index; }
            set
            {
                if (this.index != value)
                {
                    // Unlike the other setters, Index publishes no ShapeSizeChangedMessage.
                    this.AddDataTaskElementIfTransactionIsOpen(this.index, value, ShapeSizeProperties.Index);
                    this.index = value;
                    this.shapeO?.SetModified();

                    OnChanged(ShapeSizeProperties.Index);
                }
            }
        }

        /// <summary>
        /// Gets all <see cref="ITableData" />.
        /// </summary>
        public ITableData Tables
        {
            get { return this.tables; }
        }

        /// <summary>
        /// Gets the yarn consumption.
        /// </summary>
        public IYarnConsumption YarnConsumption
        {
            get { return this.yarnConsumption; }
        }

        /// <summary>
        /// Determines whether a table of the specified kind can be added.
        /// </summary>
        /// <param name="kind">The kind.</param>
        /// <returns><c>true</c> if the table can be created; otherwise, <c>false</c>. </returns>
        public bool CanCreateTable(TableKind kind)
        {
            // Only the background image table may be created on a size.
            return kind == TableKind.BackgroundImages;
        }
        
        /// <summary>
        /// Gets the background image of this size.
        /// </summary>
        public ITableRefBackgroundImage TableBackgroundImage => this.tables.TableOfRef<ITableRefBackgroundImage>(TableKind.BackgroundImages);

        /// <summary>
        /// Sets the state of this instance to modified.
        /// </summary>
        public void SetModified()
        {
            this.shapeO?.SetModified();
        }
        /// <summary>
        /// Gets the size's marks, as the templates create them.
        /// </summary>
        public IEnumerable<SingleShapeMark> ShapeMarks
        {
            get { return this.shapeMarks; }
        }

        /// <summary>
        /// Creates the mark of a side, which the size then holds.
        /// </summary>
        public SingleShapeMark CreateShapeMark(ShapeSide side)
        {
            var mark = new SingleShapeMark { ShapeSide = side };
            this.shapeMarks.Add(mark);
            return mark;
        }

        #endregion
        #region IPrintShape

        /// <summary>
        /// Gets the print layouts.
        /// </summary>
        public IEnumerable<IShapeSizeLayout> PrintLayouts 
        {
            get{ return this.printLayouts; }
        }

        /// <summary>
        /// Creates a print data layout used to layout notches on this size print layouts.
        /// </summary>
        /// <param name="addToData">if set to <c>true</c> the newly created print layout will be added to data.</param>
        /// <returns>returns the newly created print layout</returns>
        public IShapeSizeLayout CreatePrintLayout(bool addToData = true)
        {
            var printLayout = new A.PrintItemsPresenter(this);
            // With addToData false the layout is built for this size but is neither stored nor
            // announced.
            if (addToData)
            {
                this.printLayouts.Add(printLayout);
                OnChanged(ShapeSizeProperties.PrintLayouts);
            }
            return printLayout;
        }
        /// <summary>
        /// Removes the print layout.
        /// </summary>
        /// <param name="layout">The layout.</param>
        /// <returns>
        /// returns true on success otherwise false
        /// </returns>
        public bool RemovePrintLayout(IShapeSizeLayout layout)
        {
            // Returns false for a layout not held here, and Changed is raised only on success.
            if (this.printLayouts.Remove(layout))
            {
                OnChanged(ShapeSizeProperties.PrintLayouts);
                return true;
            }
            return false;
        }
        #endregion
        #region singleshapes
        /// <summary>
        /// Gets all <see cref="ISingleShape"/>(s).
        /// </summary>
        public IEnumerable<ISingleShape> SingleShapes
        {
            // AsEnumerable keeps the list type, so a caller that casts back can change the list
            // without events or key registration.
            get { return singeShapes.AsEnumerable(); }
        }

        /// <summary>
        /// Adds the <see cref="ISingleShape"/>.
        /// </summary>
        /// <param name="singleShape">The <see cref="ISingleShape"/> to add.</param>
        public void AddSingleShape(ISingleShape singleShape)
        {
            // A nonzero key must not already be registered in the document, so a shape that keeps
            // its key is refused here and only logged; the caller gets no return value to tell it
            // was skipped.
            if (singleShape.MetaData.Key.Key != 0)
            {
                // a duplicate key is not added
                if (this.shapeO.SingleShapeIndexes.Contains(singleShape.MetaData.Key))  
                {
                    Trace.TraceError("Single shape add duplicate key found!");
                    return;
                }
            }

            // apply new key 
            if (singleShape.MetaData.Key.Key == 0)
            {
                singleShape.MetaData.Key = this.shapeO.GetUniqueSingleShapeKey();
            }


            ((SingleShape)singleShape).ShapeData = this.shapeO;
            this.singeShapes.Add((SingleShape)singleShape);
            // The key is registered only after the list add, and RemoveSingleShape unregisters it
            // only when the list removal succeeded, so the document registry and this list stay
            // paired.
            this.shapeO.SingleShapeIndexes.Add(singleShape.MetaData.Key);
            // The undo entry stores null as old value and the shape as new value; Process reads
            // the shape back from NewValue for an Add.
            AddDataTaskElementIfTransactionIsOpen<ISingleShape>(null, singleShape, ShapeSizeSingleShapesChangeType.Added);
            this.shapeO?.SetModified();
            OnSingleShapesCollectionChanged(ShapeSizeSingleShapesChangeType.Added, singleShape);

            if (EventAggregator.HasHandlers)
            {
               EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Add, singleShape));

            }
        }

        /// <summary>
        /// Removes the <see cref="ISingleShape"/>.
        /// </summary>
        /// <param name="singleShape">The <see cref="ISingleShape"/> to remove.</param>
        /// <returns>
        /// true if the removal was successful; false otherwise
        /// </returns>
        public bool RemoveSingleShape(ISingleShape singleShape)
        {
            if (singleShape == null)
            {
                Trace.TraceError("Single shape remove null would not be added to single shapes - single shape is NULL!");
                return false;
            }
            
            // The undo entry is recorded before the removal is tried, so it is written even when
            // the shape is not in this size and the method returns false.
            AddDataTaskElementIfTransactionIsOpen<ISingleShape>(singleShape, null, ShapeSizeSingleShapesChangeType.Removed);
            // Only a shape actually held here unregisters its key, marks the data modified and
            // raises events.
            if (this.singeShapes.Remove((SingleShape)singleShape))
            {
                this.shapeO.SingleShapeIndexes.Remove(singleShape.MetaData.Key);
                this.shapeO?.SetModified();
                OnSingleShapesCollectionChanged(ShapeSizeSingleShapesChangeType.Removed, singleShape);
                if (EventAggregator.HasHandlers)
                {
                    EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Remove, singleShape));
                }
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Removes all single shapes of this size.
        /// </summary>
        public void Clear()
        {
            // ToList takes a snapshot because RemoveSingleShape changes the list while it is
            // walked.
            foreach (var ss in this.singeShapes.ToList())
                RemoveSingleShape(ss);

            if (EventAggregator.HasHandlers)
            {
                // One Removed message is sent after all removals, besides the Remove message for
                // each shape.
                EventAggregator.Publish<ShapeSizeChangedMessage>(new ShapeSizeChangedMessage(this, ShapeSizeChangedMessage.ChangeKind.Removed, null));
            }
        }

        /// <summary>
        /// Copies this instance to target size. <see cref="ShapeSize.Id"/> is not copied!
        /// </summary>
        /// <param name="targetSize">The target size.</param>
        public void CopyTo(IShapeSize targetSize)
        {
            // Every setter on the target records its own undo entry and raises its own event.
            targetSize.IsBase = this.isBase;
            targetSize.Name = this.name;
            targetSize.Description = this.description;
            targetSize.Index = this.index;
            this.yarnConsumption.CopyTo(targetSize.YarnConsumption);
            // size table background image
            var backgroundImage = targetSize.TableBackgroundImage;
            // The row ids are taken from the target table while items are being removed from it.
            foreach (var imageKey in backgroundImage.Select(x => x.Key))
            {
                backgroundImage.Remove(imageKey);
            }
            // References are added to the target, so both sizes then point at the same background
            // images.
            foreach (var memberKey in this.TableBackgroundImage)
            {
                backgroundImage.Add(memberKey.LanvemexClone());
            }

            // Copied layouts are added to the target's layout list. Existing target layouts are
            // not removed.
            foreach (var shapeSizeLayout in this.printLayouts)
            {
                var oTableKey = targetSize.CreatePrintLayout(true);
                shapeSizeLayout.CopyTo(oTableKey);
            }
            // ToList takes a snapshot because removal changes the target's list.
            foreach (var singleShape in targetSize.SingleShapes.ToList()) 
            {
                targetSize.RemoveSingleShape(singleShape); // remove the existing shapes of the target size
            }
           
            // create copy with a new key for the single shape and add it to the target shape size!
            foreach (var ss in this.singeShapes)
            {
                // Copy() leaves the key empty, so AddSingleShape gives the copy a new one.
                targetSize.AddSingleShape(ss.Copy());
            }
        }

        /// <summary>
        /// Changed occurred
        /// </summary>
        private void OnChanged(ShapeSizeProperties property)
        {
            this.changedEvent.FireEvent(this, new EventArgs<ShapeSizeProperties>(property));
        }
        
        /// <summary>
        /// Single shapes collection was changed
        /// </summary>
        private void OnSingleShapesCollectionChanged(ShapeSizeSingleShapesChangeType changeType, ISingleShape singleShape)
        {
            this.singleShapesCollectionChangedEvent.FireEvent(this, new EventArgs<ShapeSizeSingleShapesChangeType, ISingleShape>(changeType, singleShape));
        }

        /// <summary>
        /// Load parses attribute and element names into these members, so renaming one breaks
        /// reading files that use the old name.
        /// </summary>
        private enum XmlKey
        {
            s0 = 0,
            N = 1,
            s1 = 2,
            D = 3,
            s2 = 4,
            B = 5,
            s3 = 6,
            G = 7,
            s4 = 8,
            t0 = 9,
            t1 = 10,
            S = 11,
            t2 = 12,
            T = 13,
            t3 = 14,
            L = 15,
            v = 16
        }
    }
}
