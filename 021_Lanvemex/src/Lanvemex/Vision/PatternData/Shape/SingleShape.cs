/*
 * Holds one piece's shape data: its size, stitch densities, input type and unit, fill settings,
 * one base shape element plus a list of additional ones, and a table set for shape lines, shape
 * marks and range attributes. Most property setters follow one order: record an undo task through
 * OnTaskChanging with the old and new value, store the field, publish a SingleShapeChangedMessage
 * for some properties when a team member is current, mark the parent ShapeData modified and raise
 * Changed. Process replays those recorded tasks for undo and redo by writing the old or new value
 * back through the same setters. Save writes non-default values as XML attributes plus child
 * elements, and Load reads them back in one of two layouts; the isLoading flag keeps element
 * creation during Load from recording tasks or publishing messages. LanvemexClone is a Save and
 * Load round trip.
 */
using JetBrains.Annotations;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Development;
using Lanvemex.Vision.PatternData.Shape;
using Lanvemex.Vision.Properties;
using Dalranix.Cps.Vision.Components.PatternData;

namespace Lanvemex.Vision.PatternData.Shape
{
    /// <summary>
    /// Represents the shape data of a single piece. Holds the dimensions of the piece,
    /// the shape lines, the shape marks and the range attributes.
    /// </summary>
    [DebuggerDisplay("Name = {MetaData.Name}, Key = {MetaData.Key}, InstanceId = {id}")]
    internal sealed partial class SingleShape : ISingleShape, IDataContractRef, IDataContract, ILanvemexCloneable<ISingleShape>, IMetaDataRefPresenter, IModifyEnqueue, ITableDataPresenter
    {
        /// <summary>The key of the point by which a template finds the shape it placed: kept as set.</summary>
        public Key16 LanvemexPointId { get; set; }

        /// <summary>Whether the shape is placed in a region (its form added there): kept as set.</summary>
        private bool isInPlace;

        /// <summary>
        /// Writes the field directly, so unlike the property setters it records no undo task, marks
        /// nothing modified and raises no Changed event.
        /// </summary>
        public void SetInPlace(bool inPlace)
        {
            isInPlace = inPlace;
        }

        #region - New/Open/Save/-

        /// <summary>
        /// The casts require the concrete ShapeData. A null parent passes the cast, and SetModified
        /// then does nothing. Start data, protection rows and tables each get this instance as
        /// their owner. Subscribing OnChanged here means every later metadata edit, including those
        /// made while loading, marks the parent modified.
        /// </summary>
        public SingleShape(IShapeData shapeData)
        {
            shapeDataRef = (ShapeData)shapeData;
            startDataRef = new Lanvemex.Cms.Cofa.StartData(this);
            protectionRowsRef = new Lanvemex.Vision.Data.ProtectionRowsRef(this);
            metaData = new SingleShapeMetaData();
            metaData.Changed += OnChanged;
            tables = new TableData(this);
        }

        /// <summary>
        /// Replays one recorded task: Redo writes the task's NewValue, undo writes its OldValue.
        /// Property holds either a SingleShapeProperties value for a scalar property or a
        /// SingleShapeShapeElementsChangeType value for the element list. Each cast to
        /// IDataTaskRef&lt;T&gt; must match the T that OnTaskChanging recorded; for example, Width
        /// was recorded as int, so reading it as IDataTaskRef&lt;double&gt; would throw
        /// InvalidCastException. Writing through the setters calls OnTaskChanging again, which adds
        /// a new task only when a transaction is open.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The boxed enum in Property unboxes to SingleShapeProperties only when it is that
            // enum type; any other type yields null here and falls through to the element-change
            // check below.
            if ((dataTaskRef.Property as SingleShapeProperties?) is SingleShapeProperties changedProperty)
            {
                switch (changedProperty)
                {
                    case SingleShapeProperties.Index:
                        Index = processType == ProcessType.Redo ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.FabricPieceKey:
                        FabricPieceKey = processType == ProcessType.Redo ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.ShapeInputType:
                        ShapeInputType = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeInputType>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeInputType>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.ShapeInputUnit:
                        ShapeInputUnit = processType == ProcessType.Redo ? ((IDataTaskRef<ShapeInputUnit>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeInputUnit>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.SteppingLogic:
                        SteppingLogic = processType == ProcessType.Redo ? ((IDataTaskRef<SteppingLogic>)dataTaskRef).NewValue : ((IDataTaskRef<SteppingLogic>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.StitchDensityX:
                        StitchDensityX = processType == ProcessType.Redo ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.StitchDensityY:
                        StitchDensityY = processType == ProcessType.Redo ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.StitchDensityTo:
                        StitchDensityTo = processType == ProcessType.Redo ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.UnevenNumberedWidth:
                        UnevenNumberedWidth = processType == ProcessType.Redo ? ((IDataTaskRef<short>)dataTaskRef).NewValue : ((IDataTaskRef<short>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.DistanceLeftRight:
                        DistanceLeftRight = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.UseStart:
                        UseStart = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.FillKnittingElementOrNeedleAction:
                        FillKnittingElementOrNeedleAction = processType == ProcessType.Redo ? ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).NewValue : ((IDataTaskRef<UnionKeyOrId>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.FillColorKey:
                        FillColorKey = processType == ProcessType.Redo ? ((IDataTaskRef<Key16>)dataTaskRef).NewValue : ((IDataTaskRef<Key16>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.IsUsed:
                        IsUsed = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.Width:
                        // SetDimension recorded width and height as two separate tasks. Replaying
                        // the Width task keeps the current height: undoing a change from (80, 40)
                        // to (100, 50) turns the Width task into SetDimension(80, current Height).
                        int doWidth = processType == ProcessType.Redo ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        SetDimension(doWidth, Height);
                        break;

                    case SingleShapeProperties.Height:
                        // Mirror of the Width case: the replayed height is paired with whatever
                        // width is current when this task runs.
                        int doHeight = processType == ProcessType.Redo ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        SetDimension(Width, doHeight);
                        break;

                    case SingleShapeProperties.OffsetStitchesForStartInGradingView:
                        OffsetStitchesForStartInGradingView = processType == ProcessType.Redo ? ((IDataTaskRef<int>)dataTaskRef).NewValue : ((IDataTaskRef<int>)dataTaskRef).OldValue;
                        break;

                    case SingleShapeProperties.BaseShapeElement:
                        BaseShapeElement = processType == ProcessType.Redo ? ((IDataTaskRef<IShapeElement>)dataTaskRef).NewValue : ((IDataTaskRef<IShapeElement>)dataTaskRef).OldValue;
                        break;

                    default:
                        // Reached by any SingleShapeProperties value without a case here; a
                        // property whose setter records tasks needs a matching case, or its undo
                        // throws.
                        throw new InvalidOperationException();
                }

                // Returns so that a scalar property task is never also checked as an element-list
                // change.
                return;
            }

            if ((dataTaskRef.Property as SingleShapeShapeElementsChangeType?) is SingleShapeShapeElementsChangeType shapeElementsChangeType)
            {
                switch (shapeElementsChangeType)
                {
                    case SingleShapeShapeElementsChangeType.Removed:
                        // A removal task stores the element in OldValue with a null NewValue, as
                        // RemoveAdditionalShapeElement records it. Undoing the removal re-adds the
                        // same instance with assignNewKey false, so it keeps its key.
                        var removedShapeElement = ((IDataTaskRef<IShapeElement>)dataTaskRef).OldValue;
                        if (removedShapeElement != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                RemoveAdditionalShapeElement(removedShapeElement);
                            }
                            else
                            {
                                AddShapeElement(removedShapeElement, false);
                            }
                        }
                        break;

                    case SingleShapeShapeElementsChangeType.Added:
                        // An add task stores the element in NewValue. Undoing it goes through
                        // RemoveAdditionalShapeElement, which also deletes that element's shape
                        // lines from the shape line table.
                        var addedShapeElement = ((IDataTaskRef<IShapeElement>)dataTaskRef).NewValue;
                        if (addedShapeElement != null)
                        {
                            if (processType == ProcessType.Redo)
                            {
                                AddShapeElement(addedShapeElement, false);
                            }
                            else
                            {
                                RemoveAdditionalShapeElement(addedShapeElement);
                            }
                        }
                        break;

                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Looks up the transaction manager on every call. When none is registered nothing is
        /// recorded, and a registered manager adds the task only while a transaction is open.
        /// Callers invoke this before writing the field, so oldValue is still the value in effect.
        /// </summary>
        private void OnTaskChanging<T>(T oldValue, T newValue, Enum taskType)
        {
            var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            transactionManager?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, taskType);
        }

        /// <summary>
        /// Clones by saving to XML and loading it into a new instance that shares the same parent
        /// ShapeData. The latest storage schema gives the saving mode that Save reads.
        /// </summary>
        public ISingleShape LanvemexClone()
        {
            var context = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // Loading the latest schema sets the saving mode that GetVersion returns in Save. Save
            // throws NotSupportedException for any mode other than EditorApplication, and returns
            // null without writing for IgnoreContent; in that second case the element has no v
            // attribute, so Load returns false and the clone keeps its defaults.
            bool isDefaultCell = context.LoadLatestSchema();
            var shapeElements = new XElement(nameof(SingleShape));
            var xSingleShape = this.Save(context, shapeElements);
            // The clone shares the parent, so when Load finds the parent already holds a shape
            // with the loaded metadata key, it gives the clone a unique key instead. In the editor
            // layout Load also sets the clone's index to the parent's current shape count. Load
            // sets and clears isLoading itself; the initializer only sets it earlier.
            var clone = new SingleShape(shapeDataRef) { isLoading = true };
            clone.Load(shapeElements);
            clone.isLoading = false;

            return clone;
        }

        /// <summary>
        /// Copies this shape with a new key: the clone's key is left empty, so the size it is added
        /// to gives it the next free one.
        /// </summary>
        public ISingleShape Copy()
        {
            var copy = LanvemexClone();
            // Key16.Empty leaves the key unset; the clone's other values, including its shape
            // elements and tables, are those loaded from the saved copy.
            copy.MetaData.Key = Key16.Empty;
            return copy;
        }
        #endregion

        #region - Properties (ISingleShape)-

        public ISingleShapeMetaData MetaData => metaData;

        /// <summary>
        /// The explicit interface member hands out the same metadata object as the public MetaData
        /// property.
        /// </summary>
        IMetaDataRef IMetaDataRefPresenter.MetaData => metaData;

        [XmlIgnore]
        public IShapeData ShapeData
        {
            get { return shapeDataRef; }
            // The setter only swaps the parent reference; shape elements, tables and start data
            // keep the owner they were given earlier. The cast to ShapeData means another
            // IShapeData implementation throws here.
            set { shapeDataRef = (ShapeData)value; }
        }


        /// <summary>
        /// With no parent, or a parent without a presenter, this shape's own tables are returned.
        /// When the parent has a presenter, the tables come from that presenter instead, and the
        /// result is null if the presenter does not implement ITableDataPresenter.
        /// </summary>
        public ITableData FindTableData()
        {
            var shapeDataPresenter = shapeDataRef?.Presenter;
            var tableData = shapeDataPresenter == null ? this : shapeDataPresenter as ITableDataPresenter;
            return tableData?.Tables;
        }

        /// <summary>
        /// Handlers are held by changedWeakEventSource rather than a delegate field;
        /// RaisePropertyChanged(SingleShapeProperties) fires it with this shape as the sender.
        /// </summary>
        public event EventHandler<EventArgs<SingleShapeProperties>> Changed
        {
            add { changedWeakEventSource.Add(value); }
            remove { changedWeakEventSource.Remove(value); }
        }

        /// <summary>
        /// Raised by AddShapeElement and RemoveAdditionalShapeElement with the change type and the
        /// element concerned. AddShapeElement raises it even while loading.
        /// </summary>
        public event EventHandler<EventArgs<SingleShapeShapeElementsChangeType, IShapeElement>> ShapeElementsCollectionChanged
        {
            add { shapeElementWeakEventSource.Add(value); }
            remove { shapeElementWeakEventSource.Remove(value); }
        }

        public int Index
        {
            get { return index; }
            set
            {
                // An unchanged value returns early, so assigning the same index records no task
                // and raises no event.
                if (index != value)
                {
                    OnTaskChanging(index, value, SingleShapeProperties.Index);
                    index = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.Index);
                }
            }
        }

        /// <summary>
        /// Global key of the associated fabric piece.
        /// </summary>
        public Key16 FabricPieceKey
        {
            get { return fabricPieceKey; }
            set
            {
                // Only the Key part of Key16 is compared, so a value whose Key equals the current
                // one is ignored, even if it differs in its other parts.
                if (fabricPieceKey.Key != value.Key)
                {
                    OnTaskChanging(fabricPieceKey, value, SingleShapeProperties.FabricPieceKey);
                    fabricPieceKey = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.FabricPieceKey);
                }
            }
        }

        /// <inheritdoc />
        public ITableData Tables { get { return tables; } }

        /// <summary>
        /// Forwards the modified state to the parent ShapeData; without a parent nothing is marked.
        /// </summary>
        public void SetModified()
        {
            var parent = shapeDataRef;
            parent?.SetModified();
        }

        /// <summary>
        /// Exactly three kinds may be created in this shape's table set: shape lines, shape marks
        /// and range attributes. Every other kind returns false.
        /// </summary>
        public bool CanCreateTable(TableKind kind)
        {
            if (kind == TableKind.ShapeLine || kind == TableKind.ShapeMark || kind == TableKind.RangeAttribute)
                return true;

            return false;
        }

        /// <summary>
        /// These three properties fetch the typed table from the table set on each read; none of
        /// them is cached.
        /// </summary>
        public ITableRefShapeLine TableShapeLine => tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

        public ITableRefShapeMark TableShapeMark => tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);

        public ITableRefRangeAttribute TableRangeAttribute => tables.TableOfRef<ITableRefRangeAttribute>(TableKind.RangeAttribute);

        public bool IsUsed
        {
            get { return isUsed; }
            set
            {
                if (isUsed != value)
                {
                    OnTaskChanging(isUsed, value, SingleShapeProperties.IsUsed);
                    isUsed = value;
                    // The message is published only when a current team member is set; the Changed
                    // event and SetModified below run either way.
                    if (TeamMember.CurrentTeamMember != null)
                        EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.IsUsedChanged, value));

                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.IsUsed);
                }
            }
        }

        /// <summary>
        /// A change to either dimension records two tasks, one each for Width and Height, even when
        /// only one of them differs. For example, (80, 40) to (80, 50) also records a Width task
        /// from 80 to 80. Both Changed events are raised, Width first.
        /// </summary>
        public void SetDimension(int newWidth, int newHeight)
        {
            if (width != newWidth || height != newHeight)
            {
                OnTaskChanging(width, newWidth, SingleShapeProperties.Width);
                OnTaskChanging(height, newHeight, SingleShapeProperties.Height);
                width = newWidth;
                height = newHeight;
                if (TeamMember.CurrentTeamMember != null)
                    EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.DimensionChanged, null));

                RaisePropertyChanged(SingleShapeProperties.Width);
                RaisePropertyChanged(SingleShapeProperties.Height);
            }
        }

        /// <summary>
        /// Answers whether the given pattern element is referenced from three places, returning on
        /// the first hit: the fill pattern element of any shape element, any non-copy shape mark
        /// whose content is a pattern element, and the marks that shape lines refer to by key. That
        /// last loop indexes the full mark table, so copy marks referenced by a shape line are
        /// checked as well.
        /// </summary>
        public bool IsUsing(IPatternElementData patternElement)
        {
            foreach (var shapeElement in AllShapeElements.Cast<ShapeElement>())
            {
                if (IsPatternElement(shapeElement.FillOptionsRef.FillPatternElement))
                    return true;
            }

            var shapeMarkTable = Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
            // Copy marks are filtered out of this direct scan of the mark table only.
            foreach (var shapeMark in shapeMarkTable.Where(x => x.ShapeMarkKind != ShapeMarkKind.COPY_MARKS))
            {
                if (shapeMark.MarkContentKind == MarkContentKind.PatternElement && IsPatternElement(shapeMark.PatternElement))
                    return true;
            }

            var shapeLineTable = Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
            foreach (var shapeLine in shapeLineTable)
            {
                // Each shape line's mark keys are resolved through the mark table's indexer, so a
                // key the table cannot find is handled by that indexer.
                foreach (var line in shapeLine.ShapeMarkKeys.Select(key => shapeMarkTable[key]))
                {
                    if (line.MarkContentKind == MarkContentKind.PatternElement && IsPatternElement(line.PatternElement))
                        return true;
                }
            }

            return false;

            // Matches by id when the reference holds an id, or by the Key part of the key when it
            // holds a key. For example, a reference holding key 7 matches an element whose
            // metadata key is 7. An empty reference never matches.
            bool IsPatternElement(UnionKeyOrId key)
            {
                if (key.IsEmpty)
                    return false;

                if (key.IsId && key.Id == patternElement.MetaData.Id)
                    return true;

                return key.IsKey && key.Key.Key == patternElement.MetaData.Key.Key;
            }
        }

        #endregion

        /// <summary>
        /// Calculates the X coordinate of the parameter in defined input unit into stitches.
        /// </summary>
        /// <param name="value">The ShapeLine coordinate in the current unit.</param>
        /// <returns>The stitch counts per horizontal axis</returns>
        public int XValueToStitches(double value)
        {
            // In stitch units the value is only rounded, with halves going away from zero: 2.5
            // gives 3 and -2.5 gives -3. In other units it is scaled by StitchDensityX /
            // StitchDensityTo first; for example, 10 with densities 7 and 10 gives 7.0, so the
            // result is 7. When StitchDensityTo is 0, the ratio becomes infinite or NaN before the
            // int cast.
            if (ShapeInputUnit == ShapeInputUnit.Stitch)
                return (int)Math.Round(value, MidpointRounding.AwayFromZero);

            return (int)Math.Round(value * (StitchDensityX / StitchDensityTo), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Calculates the Y coordinate of the parameter in defined input unit into stitches.
        /// </summary>
        /// <param name="value">The ShapeLine coordinate in the current unit.</param>
        /// <returns>The stitch counts per vertical axis</returns>
        public int YValueToStitches(double value)
        {
            // Same rule as XValueToStitches with StitchDensityY as the numerator. For example, 4
            // with densities 15 and 10 scales to 6.0, so the result is 6.
            if (ShapeInputUnit == ShapeInputUnit.Stitch)
                return (int)Math.Round(value, MidpointRounding.AwayFromZero);

            return (int)Math.Round(value * (StitchDensityY / StitchDensityTo), MidpointRounding.AwayFromZero);
        }

        /// Gets and Sets the distance in stitches between the lower and the upper end of the piece.
        /// When the stitches in the upper row (of one yarn)are directly above stitches in the lower row, the value of this member is 0 (zero).
        public int OffsetStitchesForStartInGradingView
        {
            get { return offsetStitchesForStartInGradingView; }
            set
            {
                // Marks the parent modified through shapeDataRef directly, which has the same
                // effect as SetModified.
                if (offsetStitchesForStartInGradingView != value)
                {
                    OnTaskChanging(offsetStitchesForStartInGradingView, value,
                        SingleShapeProperties.OffsetStitchesForStartInGradingView);
                    offsetStitchesForStartInGradingView = value;
                    shapeDataRef?.SetModified();
                    RaisePropertyChanged(
                        SingleShapeProperties.OffsetStitchesForStartInGradingView);
                }
            }
        }

        /// Gets the width of the piece.
        public int Width => width;

        /// Gets the height of the piece.
        public int Height => height;

        /// Gets and Sets the value that indicates how shape lines are given.
        public ShapeInputType ShapeInputType
        {
            get { return shapeInputType; }
            set
            {
                // Changes publish a ShapeInputTypeChanged message carrying the new value when a
                // team member is current.
                if (shapeInputType != value)
                {
                    OnTaskChanging(shapeInputType, value, SingleShapeProperties.ShapeInputType);
                    shapeInputType = value;
                    if (TeamMember.CurrentTeamMember != null)
                        EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeInputTypeChanged, value));

                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.ShapeInputType);
                }
            }
        }

        /// Gets and Sets the unit in which all coordinates used at the points of the shape lines are given.
        public ShapeInputUnit ShapeInputUnit
        {
            get { return shapeInputUnit; }
            set
            {
                // Load can also set this field directly to Stitch when the file holds one of the
                // two label values. It then schedules ConvertFromInches.
                if (shapeInputUnit != value)
                {
                    OnTaskChanging(shapeInputUnit, value, SingleShapeProperties.ShapeInputUnit);
                    shapeInputUnit = value;
                    if (TeamMember.CurrentTeamMember != null)
                        EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeInputUnitChanged, value));

                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.ShapeInputUnit);
                }
            }
        }

        /// Gets and Sets the value that determines the graded shape.
        public SteppingLogic SteppingLogic
        {
            get { return steppingLogic; }
            set
            {
                if (steppingLogic != value)
                {
                    OnTaskChanging(steppingLogic, value, SingleShapeProperties.SteppingLogic);
                    steppingLogic = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.SteppingLogic);
                }
            }
        }

        /// Gets and Sets the horizontal stitch count for this piece.
        public double StitchDensityX
        {
            get { return stitchDensityX; }
            set
            {
                // The value is compared with MathUtility.AreEqual rather than ==, so a value it
                // treats as equal to the current one records no task and raises no event. The same
                // holds for StitchDensityY and StitchDensityTo.
                if (!MathUtility.AreEqual(stitchDensityX, value))
                {
                    OnTaskChanging(stitchDensityX, value, SingleShapeProperties.StitchDensityX);
                    stitchDensityX = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.StitchDensityX);
                }
            }
        }

        /// Gets and Sets the vertical stitch count for this piece.
        public double StitchDensityY
        {
            get { return stitchDensityY; }
            set
            {
                if (!MathUtility.AreEqual(stitchDensityY, value))
                {
                    OnTaskChanging(stitchDensityY, value, SingleShapeProperties.StitchDensityY);
                    stitchDensityY = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.StitchDensityY);
                }
            }
        }

        /// Gets and Sets the stitch density for this piece.
        public double StitchDensityTo
        {
            get { return stitchDensityTo; }
            set
            {
                if (!MathUtility.AreEqual(stitchDensityTo, value))
                {
                    OnTaskChanging(stitchDensityTo, value, SingleShapeProperties.StitchDensityTo);
                    stitchDensityTo = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.StitchDensityTo);
                }
            }
        }

        /// Gets and Sets the key of the stitch density of this piece.
        [XmlIgnore]
        public Key16 StitchDensityKey { get; set; }

        /// Gets and Sets the view model of the stitch density of this piece.
        [XmlIgnore]
        public Lanvemex.Components.ViewModelFactory.ITableItemStitchDensityViewModel StitchDensityViewModel { get; set; }

        /// Gets and Sets the stitch density for this piece per inch.
        [XmlIgnore]
        public double CalculatedStitchDensityToInch
        {
            // A view of StitchDensityTo scaled by Unit.INCH. The setter goes through
            // StitchDensityTo, so it records an undo task and raises Changed for StitchDensityTo.
            // Setting v and reading it back gives v, up to floating-point rounding.
            get { return StitchDensityTo / Unit.INCH; }
            set { StitchDensityTo = (value * Unit.INCH); }
        }

        /// Increases or decreases (if negative) the width of one side of an uneven numbered piece (segment) in stitches
        public short UnevenNumberedWidth
        {
            get { return unevenNumberedWidth; }
            set
            {
                // A short value, so it can be negative. Save writes it only when it is non-zero.
                if (unevenNumberedWidth != value)
                {
                    OnTaskChanging(unevenNumberedWidth, value, SingleShapeProperties.UnevenNumberedWidth);
                    unevenNumberedWidth = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.UnevenNumberedWidth);
                }
            }
        }

        /// Gets and Sets the number of stitches between left and right border of the piece.
        public ushort DistanceLeftRight
        {
            get { return distanceLeftRight; }
            set
            {
                if (distanceLeftRight != value)
                {
                    OnTaskChanging(distanceLeftRight, value, SingleShapeProperties.DistanceLeftRight);
                    distanceLeftRight = value;
                    if (TeamMember.CurrentTeamMember != null)
                        EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.DistanceLeftRightChanged, value));

                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.DistanceLeftRight);
                }
            }
        }

        /// <inheritdoc />
        public IStartDataRef StartDataRef => startDataRef;

        public bool UseStart
        {
            // UseStart is backed by isStartInPattern, which starts out true. Save therefore writes
            // u2 only when it is false.
            get { return isStartInPattern; }
            set
            {
                if (isStartInPattern != value)
                {
                    OnTaskChanging(isStartInPattern, value, SingleShapeProperties.UseStart);
                    isStartInPattern = value;
                    if (TeamMember.CurrentTeamMember != null)
                        EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.IsStartInPatternChanged, value));

                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.UseStart);
                }
            }
        }

        public UnionKeyOrId FillKnittingElementOrNeedleAction
        {
            get { return fillKnittingElementOrNeedleAction; }
            set
            {
                // The two values are compared with object.Equals, so for a value type both are
                // boxed and compared by that type's Equals.
                if (!Equals(fillKnittingElementOrNeedleAction, value))
                {
                    OnTaskChanging(fillKnittingElementOrNeedleAction, value, SingleShapeProperties.FillKnittingElementOrNeedleAction);
                    fillKnittingElementOrNeedleAction = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.FillKnittingElementOrNeedleAction);
                }
            }
        }

        public IProtectionRowsRef ProtectionRowsRef => protectionRowsRef;

        public Key16 FillColorKey
        {
            get { return fillColorKey; }
            set
            {
                // As with FabricPieceKey, only the Key part decides whether anything is written.
                if (fillColorKey.Key != value.Key)
                {
                    OnTaskChanging(fillColorKey, value, SingleShapeProperties.FillColorKey);
                    fillColorKey = value;
                    SetModified();
                    RaisePropertyChanged(SingleShapeProperties.FillColorKey);
                }
            }
        }

        /// <summary>
        /// Handles changes of the meta data.
        /// </summary>
        private void OnChanged(object sender, EventArgs<SingleShapeMetaDataProperties> e)
        {
            // Runs for every metadata change, including those made during Load. It publishes a
            // MetaDataChanged message with the changed metadata property and marks the parent
            // modified, but records no task and raises no Changed event of its own.
            if (TeamMember.CurrentTeamMember != null)
                EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.MetaDataChanged, e.Argument));

            SetModified();
        }

        /// <summary>
        /// Raises the <see cref="Changed"/> event.
        /// </summary>
        /// <param name="properties">The properties value which has changed.</param>
        private void RaisePropertyChanged(SingleShapeProperties properties)
        {
            changedWeakEventSource.FireEvent(this, new EventArgs<SingleShapeProperties>(properties));
        }

        /// <summary>
        /// Raises the <see cref="ShapeElementsCollectionChanged"/> event.
        /// </summary>
        /// <param name="changeType"></param>
        /// <param name="shapeElement">Shape element that changed</param>
        private void RaisePropertyChanged(SingleShapeShapeElementsChangeType changeType, IShapeElement shapeElement)
        {
            // This overload serves the element list and fires the second event source, separate
            // from scalar property changes.
            shapeElementWeakEventSource.FireEvent(this, new EventArgs<SingleShapeShapeElementsChangeType, IShapeElement>(changeType, shapeElement));
        }

        #region save

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema supplies the version to write for the SingleShape component, and Load
            // later reads that version back from v.
            var savingMode = schema.GetVersion(StorageComponent.SingleShape);

            // IgnoreContent writes nothing, not even v, and returns null, so a caller that adds
            // the result to a parent adds nothing.
            if (savingMode == (int)SavingMode.IgnoreContent)
                return null;

            // v is written before the mode check, so when an unsupported mode throws below, the
            // target node already carries it.
            targetNode.SetAttributeValue(StorageKey.v, savingMode);

            if (savingMode != (int)SavingMode.EditorApplication)
                throw new NotSupportedException(GetType().Name + Properties.Resources.SavingModeNotSupported + savingMode);

            // Each value is written only when it differs from the field's initial value. Load
            // leaves a field at that initial value when its attribute is absent, so the round trip
            // holds; for example, a zero width writes no s4 and loads back as 0. Index is written
            // as s1, but only the LanvemexFramework layout of Load reads it back.
            if (index != 0)
                targetNode.SetAttributeValue(StorageKey.s1, index);

            if (width != 0)
                targetNode.SetAttributeValue(StorageKey.s4, width);

            if (height != 0)
                targetNode.SetAttributeValue(StorageKey.s5, height);

            if (shapeInputType != default(ShapeInputType))
                targetNode.SetAttributeValue(StorageKey.s7, shapeInputType);

            if (shapeInputUnit != default(ShapeInputUnit))
                targetNode.SetAttributeValue(StorageKey.s8, shapeInputUnit);

            // NoGrading, the field's initializer, is the default this compares against, not
            // default(SteppingLogic).
            if (steppingLogic != SteppingLogic.NoGrading)
                targetNode.SetAttributeValue(StorageKey.t1, steppingLogic);

            // The three densities are omitted when they equal Unit.STANDARD_STITCH_DENSITY, the
            // value their fields start with.
            if (!MathUtility.AreEqual(stitchDensityX, Unit.STANDARD_STITCH_DENSITY))
                targetNode.SetAttributeValue(StorageKey.t2, stitchDensityX);

            if (!MathUtility.AreEqual(stitchDensityY, Unit.STANDARD_STITCH_DENSITY))
                targetNode.SetAttributeValue(StorageKey.t3, stitchDensityY);

            if (!MathUtility.AreEqual(stitchDensityTo, Unit.STANDARD_STITCH_DENSITY))
                targetNode.SetAttributeValue(StorageKey.t4, stitchDensityTo);

            if (unevenNumberedWidth != 0)
                targetNode.SetAttributeValue(StorageKey.t5, unevenNumberedWidth);

            if (distanceLeftRight != 0)
                targetNode.SetAttributeValue(StorageKey.t6, distanceLeftRight);

            // Written only when true, so a missing t7 loads as false.
            if (isUsed)
                targetNode.SetAttributeValue(StorageKey.t7, isUsed);

            if (fabricPieceKey.Key != 0)
                targetNode.SetAttributeValue(StorageKey.t8, fabricPieceKey);

            // t9 holds the raw reference. When an allocation table is registered and resolves the
            // reference, its key goes to u5. When it does not resolve and a fallback was loaded
            // earlier, u6 carries that fallback instead. Load reads no value from u5.
            if (!Equals(fillKnittingElementOrNeedleAction, default(UnionKeyOrId)))
            {
                targetNode.SetAttributeValue(StorageKey.t9, fillKnittingElementOrNeedleAction);
                var knittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
                if (knittingElementAllocationTable != null)
                {
                    var key = knittingElementAllocationTable.ResolveUnionKeyOrId(fillKnittingElementOrNeedleAction);
                    if (key.HasValue)
                    {
                        targetNode.SetAttributeValue(StorageKey.u5, key.Value);
                    }
                    else
                    if (!Equals(fillKnittingElementFallback, default(UnionKeyOrId)))
                    {
                        targetNode.SetAttributeValue(StorageKey.u6, fillKnittingElementFallback);
                    }
                }
            }

            if (fillColorKey.Key != 0)
                targetNode.SetAttributeValue(StorageKey.u0, fillColorKey);

            if (offsetStitchesForStartInGradingView != 0)
                targetNode.SetAttributeValue(StorageKey.u1, offsetStitchesForStartInGradingView);

            // Written only when false, because the field starts out true.
            if (!isStartInPattern)
                targetNode.SetAttributeValue(StorageKey.u2, isStartInPattern);

            // save shape elements
            foreach (var shapeElement in AllShapeElements.Cast<ShapeElement>())
            {
                targetNode.Add(shapeElement?.Save(schema, new XElement(StorageKey.n0.ToString())) ?? new XElement(StorageKey.n0.ToString(), double.NaN.ToString(CultureInfo.InvariantCulture)));
            }

            // save start
            targetNode.Add(startDataRef.Save(schema, new XElement(StorageKey.n1.ToString())));

            // save shape: its lines, marks and range attributes, written when a table holds an item,
            // as a table set without a table doesn't load
            if (tables.TablesRef.Any(table => table.Count > 0))
                targetNode.Add(tables.Save(schema, new XElement(StorageKey.n2.ToString())));

            // Children are written in the order elements, start, tables, metadata, protection
            // rows, and Load handles them in document order. Shape elements are therefore loaded
            // before the metadata key is checked against the parent.
            targetNode.Add(metaData.Save(schema, new XElement(StorageKey.n3.ToString())));

            targetNode.Add(protectionRowsRef.Save(schema, new XElement(StorageKey.n4.ToString())));

            return targetNode;
        }

        #endregion

        #region load

        /// <summary>
        /// Reads one piece from either the EditorApplication or the LanvemexFramework layout, chosen
        /// by the v attribute. It returns false when v is missing or a child element fails to load.
        /// An unknown mode only logs an error and still returns true. isLoading suppresses undo
        /// records and change messages from element creation while reading.
        /// </summary>
        public bool Load(XElement node)
        {
            // Set when s8 holds one of the label values. The conversion runs only after both
            // loops, so the shape lines and elements it rescales already exist.
            var convertFromInches = false;
            // While this is true, CreateBaseShapeElement and AddShapeElement record no tasks and
            // publish no messages. Fields are mostly written directly rather than through setters.
            isLoading = true;

            // A missing v gives null and the node is rejected at once, with nothing read.
            var savingMode = node.GetXAttribute<int>(StorageKey.v);
            if (!savingMode.HasValue)
            {
                isLoading = false;
                return false;
            }

            switch (savingMode.Value)
            {
                case (int)SavingMode.EditorApplication:
                    foreach (var attribute in node.Attributes())
                    {
                        // Attribute names are matched to StorageKey member names. A name with no
                        // member only logs UnknownAttribute and is skipped.
                        if (!Enum.TryParse(attribute.Name.LocalName, out StorageKey property))
                        {
                            FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                            continue;
                        }

                        switch (property)
                        {
                            // Recognised but not read in this layout: u5 is written by Save, and v
                            // was already read above.
                            case StorageKey.u5:
                            case StorageKey.u9:
                            case StorageKey.u10:
                            case StorageKey.v:
                                break;

                            case StorageKey.s2:
                                metaData.Name = attribute.Value;
                                break;

                            case StorageKey.s3:
                                metaData.Description = attribute.Value;
                                break;

                            case StorageKey.s4:
                                // A NaN text in s4 loads as 0. Any other text that does not parse
                                // as int logs InvalidValue and leaves width unchanged.
                                if (attribute.Value == double.NaN.ToString(CultureInfo.InvariantCulture))
                                    width = 0;
                                else
                                {
                                    if (!Int32.TryParse(attribute.Value, out var result))
                                    {
                                        FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                        break;
                                    }

                                    width = result;
                                }

                                break;

                            case StorageKey.s5:
                                if (attribute.Value == double.NaN.ToString(CultureInfo.InvariantCulture))
                                    height = 0;
                                else
                                {
                                    if (!Int32.TryParse(attribute.Value, out var result))
                                    {
                                        FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                        break;
                                    }

                                    height = result;
                                }

                                break;

                            case StorageKey.s6:
                                try
                                {
                                    // The explicit conversion from string may throw, so any
                                    // exception is caught and reported as an invalid value rather
                                    // than stopping the load.
                                    metaData.KindDefinition = (PatternElementKindDefinition)attribute.Value;
                                }
                                catch
                                {
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                }

                                break;

                            case StorageKey.s7:
                                if (Enum.TryParse(attribute.Value, out ShapeInputType shapeInputTypeShapeValue))
                                    shapeInputType = shapeInputTypeShapeValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.s8:
                                // Either label text means stitch units with inch values still to
                                // convert. Otherwise the text must be a ShapeInputUnit member name
                                // or a number that Enum.TryParse accepts.
                                if (attribute.Value.Eq(Labels.ShapeInputUnitInsideShape) || attribute.Value.Eq(Labels.ShapeInputUnit))
                                {
                                    shapeInputUnit = ShapeInputUnit.Stitch;
                                    convertFromInches = true;
                                }
                                else if (Enum.TryParse(attribute.Value, out ShapeInputUnit shapeInputUnitEditValue))
                                    shapeInputUnit = shapeInputUnitEditValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t1:
                                if (Enum.TryParse(attribute.Value, out SteppingLogic steppingLogicValue))
                                    steppingLogic = steppingLogicValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t2:
                                // Only AllowDecimalPoint with the invariant culture is accepted,
                                // so text with a sign, an exponent or surrounding spaces fails to
                                // parse and is reported.
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityXValue))
                                    stitchDensityX = stitchDensityXValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t3:
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityYValue))
                                    stitchDensityY = stitchDensityYValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t4:
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityToValue))
                                    stitchDensityTo = stitchDensityToValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t5:
                                if (Int16.TryParse(attribute.Value, out var unevenNumberedWidthValue))
                                    unevenNumberedWidth = unevenNumberedWidthValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t6:
                                if (UInt16.TryParse(attribute.Value, out var distanceLeftRightValue))
                                    distanceLeftRight = distanceLeftRightValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t7:
                                // This uses the IsUsed setter rather than the field. When the
                                // value changes, it records a task if a transaction is open, may
                                // publish a message, marks the parent modified and raises Changed
                                // during the load.
                                if (Boolean.TryParse(attribute.Value, out var isUsedValue))
                                    IsUsed = isUsedValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t8:
                                if (Key16.TryParse(attribute.Value, out var fabricPieceKeyValue))
                                    fabricPieceKey = fabricPieceKeyValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.t9:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out fillKnittingElementOrNeedleAction))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.u0:
                                if (!Key16.TryParse(attribute.Value, out var fillColorKeyValue))
                                {
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                    break;
                                }

                                fillColorKey = fillColorKeyValue;
                                break;

                            case StorageKey.u1:
                                // Parses straight into the field. A bad value logs an error, and
                                // the field becomes 0 because Int32.TryParse writes 0 to its out
                                // argument when it fails.
                                if (!Int32.TryParse(attribute.Value, out offsetStitchesForStartInGradingView))
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.u2:
                                if (Boolean.TryParse(attribute.Value, out var isStartInPatternValue))
                                    isStartInPattern = isStartInPatternValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.u4:
                                // u4, u11, u7 and u8 pass protection row references to
                                // protectionRowsRef. Only this layout reads them; the
                                // LanvemexFramework layout reports them as ignored.
                                if (!UnionKeyOrId.TryParse(attribute.Value, out var firstShapeMarkElementUnionKeyOrId))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                else
                                    protectionRowsRef.SetFirstShapeMarkElementUnionKeyOrId(firstShapeMarkElementUnionKeyOrId);

                                break;

                            case StorageKey.u11:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out var lastShapeMarkElementUnionKeyOrId))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                else
                                    protectionRowsRef.SetLastShapeMarkElementUnionKeyOrId(lastShapeMarkElementUnionKeyOrId);

                                break;

                            case StorageKey.u6:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out fillKnittingElementFallback))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.u7:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out var fillMarkElementUnionKeyOrId))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                else
                                    protectionRowsRef.FillShapeMarkElementUnionKeyOrId = fillMarkElementUnionKeyOrId;

                                break;

                            case StorageKey.u8:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out var shapeMarkElementUnionKeyOrId))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                else
                                    protectionRowsRef.RepeatedShapeMarkElementUnionKeyOrId = shapeMarkElementUnionKeyOrId;

                                break;

                            default:
                                // dump property
                                FileReport.AddWarning(node.Name.LocalName, property, WarningType.IgnoredAttribute);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        // Child element names are matched to StorageKey members the same way
                        // attribute names are.
                        if (!Enum.TryParse(element.Name.LocalName, out StorageKey property))
                        {
                            FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                            continue;
                        }

                        switch (property)
                        {
                            case StorageKey.n0:
                                // The first n0 becomes the base element unless its text is NaN. In
                                // that case the base stays null and the next n0 is taken as the
                                // base instead. Every n0 after the base becomes an additional
                                // element.
                                if (baseShapeElement == null)
                                {
                                    if (element.Value != double.NaN.ToString(CultureInfo.InvariantCulture) && !((ShapeElement)CreateBaseShapeElement()).Load(element))
                                    {
                                        isLoading = false;
                                        return false;
                                    }
                                }
                                else
                                {
                                    // The element is created as Seal and added to the list before
                                    // its own Load runs. An element that loads with key 0 gets a
                                    // free key, so additional elements do not share key 0.
                                    var sealShapeElement = (ShapeElement)CreateAdditionalShapeElement(ShapeElementType.Seal);
                                    if (!sealShapeElement.Load(element))
                                    {
                                        isLoading = false;
                                        return false;
                                    }

                                    if (sealShapeElement.Key.Key == 0)
                                        sealShapeElement.Key = sealShapeElement.FindFreeKey();
                                }

                                break;

                            case StorageKey.n3:
                                // When the parent already holds a shape with the loaded key, as
                                // when cloning a shape that is still in its parent, a unique key
                                // replaces it.
                                if (!metaData.Load(element))
                                    return false;

                                if (shapeDataRef.GetSingleShape(metaData.Key) != null)
                                    metaData.Key = shapeDataRef.GetUniqueSingleShapeKey();

                                break;

                            case StorageKey.n1:
                                if (!startDataRef.Load(element))
                                    return false;

                                break;

                            case StorageKey.n2:
                                if (!tables.Load(element))
                                {
                                    isLoading = false;
                                    return false;
                                }
                                break;

                            case StorageKey.n4:
                                if (!protectionRowsRef.Load(element))
                                    return false;

                                break;

                            default:
                                // dump property
                                FileReport.AddWarning(node.Name.LocalName, property.ToString(), WarningType.IgnoredElement);
                                break;
                        }
                    }

                    // Counts the shapes in every group of the parent at this moment. For example,
                    // with 3 shapes already held and this one not among them, the index becomes 3.
                    index = shapeDataRef.GetSingleShapesOfAllGroups().Count();
                    break;

                // Reads the same attributes and elements as the editor layout, with these
                // differences: s1 restores the stored index, s7 parses straight into the field,
                // and no protection row attributes are read. The u5, u9 and u10 keys are not
                // listed here, so they fall to the default case with a warning.
                case (int)SavingMode.LanvemexFramework:
                    foreach (var attribute in node.Attributes())
                    {
                        if (!Enum.TryParse(attribute.Name.LocalName, out StorageKey property))
                        {
                            FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                            continue;
                        }

                        switch (property)
                        {
                            case StorageKey.v:
                                break;

                            case StorageKey.s1:
                                // Only the LanvemexFramework layout restores the stored index. The
                                // editor layout recomputes it from the parent collection.
                                if (!Int32.TryParse(attribute.Value, out index))
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.s2:
                                metaData.Name = attribute.Value;
                                break;

                            case StorageKey.s3:
                                metaData.Description = attribute.Value;
                                break;

                            case StorageKey.s4:
                                if (attribute.Value == double.NaN.ToString(CultureInfo.InvariantCulture))
                                    width = 0;
                                else
                                {
                                    if (!Int32.TryParse(attribute.Value, out var widthValue))
                                    {
                                        FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                        break;
                                    }

                                    width = widthValue;
                                }

                                break;

                            case StorageKey.s5:
                                if (attribute.Value == double.NaN.ToString(CultureInfo.InvariantCulture))
                                    height = 0;
                                else
                                {
                                    if (!Int32.TryParse(attribute.Value, out var heightValue))
                                    {
                                        FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                        break;
                                    }

                                    height = heightValue;
                                }

                                break;

                            case StorageKey.s6:
                                try
                                {
                                    metaData.KindDefinition = (PatternElementKindDefinition)attribute.Value;
                                }
                                catch
                                {
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);
                                }

                                break;

                            case StorageKey.s7:
                                // Parses straight into the field, so on failure Enum.TryParse
                                // leaves it at default(ShapeInputType) as well as logging the
                                // error.
                                if (!Enum.TryParse(attribute.Value, out shapeInputType))
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.s8:
                                if (attribute.Value.Eq(Labels.ShapeInputUnitInsideShape) || attribute.Value.Eq(Labels.ShapeInputUnit))
                                {
                                    shapeInputUnit = ShapeInputUnit.Stitch;
                                    convertFromInches = true;
                                }
                                else if (Enum.TryParse(attribute.Value, out ShapeInputUnit shapeInputUnitEditValue))
                                    shapeInputUnit = shapeInputUnitEditValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t1:
                                if (Enum.TryParse(attribute.Value, out SteppingLogic steppingLogicValue))
                                    steppingLogic = steppingLogicValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t2:
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityXValue))
                                    stitchDensityX = stitchDensityXValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t3:
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityYValue))
                                    stitchDensityY = stitchDensityYValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t4:
                                if (Double.TryParse(attribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var stitchDensityToValue))
                                    stitchDensityTo = stitchDensityToValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t5:
                                if (Int16.TryParse(attribute.Value, out var unevenNumberedWidthValue))
                                    unevenNumberedWidth = unevenNumberedWidthValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t6:
                                if (UInt16.TryParse(attribute.Value, out var distanceLeftRightValue))
                                    distanceLeftRight = distanceLeftRightValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t7:
                                if (Boolean.TryParse(attribute.Value, out var isUsedValue))
                                    IsUsed = isUsedValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.t8:
                                if (Key16.TryParse(attribute.Value, out var fabricPieceKeyValue))
                                    fabricPieceKey = fabricPieceKeyValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.t9:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out fillKnittingElementOrNeedleAction))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.u0:
                                if (!Key16.TryParse(attribute.Value, out var fillColorKeyValue))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);
                                else
                                    fillColorKey = fillColorKeyValue;

                                break;

                            case StorageKey.u1:
                                if (!Int32.TryParse(attribute.Value, out offsetStitchesForStartInGradingView))
                                    FileReport.AddError(node.Name.LocalName, property, ErrorType.InvalidValue);

                                break;

                            case StorageKey.u2:
                                if (Boolean.TryParse(attribute.Value, out var isStartInPatternValue))
                                    isStartInPattern = isStartInPatternValue;
                                else
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            case StorageKey.u6:
                                if (!UnionKeyOrId.TryParse(attribute.Value, out fillKnittingElementFallback))
                                    FileReport.AddError(node.Name.LocalName, property.ToString(), ErrorType.InvalidValue);

                                break;

                            default:
                                // dump property
                                FileReport.AddWarning(node.Name.LocalName, property, WarningType.IgnoredAttribute);
                                break;
                        }
                    }

                    foreach (var element in node.Elements())
                    {
                        if (!Enum.TryParse(element.Name.LocalName, out StorageKey property))
                        {
                            FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                            continue;
                        }

                        switch (property)
                        {
                            case StorageKey.n0:
                                if (baseShapeElement == null)
                                {
                                    if (element.Value != double.NaN.ToString(CultureInfo.InvariantCulture) && !((ShapeElement)CreateBaseShapeElement()).Load(element))
                                    {
                                        isLoading = false;
                                        return false;
                                    }
                                }
                                else
                                {
                                    var shapeElement = (ShapeElement)CreateAdditionalShapeElement(ShapeElementType.Seal);
                                    if (!shapeElement.Load(element))
                                    {
                                        isLoading = false;
                                        return false;
                                    }

                                    if (shapeElement.Key.Key == 0)
                                        shapeElement.Key = shapeElement.FindFreeKey();
                                }

                                break;

                            case StorageKey.n3:
                                if (!metaData.Load(element))
                                    return false;

                                if (shapeDataRef.GetSingleShape(metaData.Key) != null)
                                    metaData.Key = shapeDataRef.GetUniqueSingleShapeKey();

                                break;

                            case StorageKey.n1:
                                if (!startDataRef.Load(element))
                                    return false;

                                break;

                            case StorageKey.n2:
                                if (!tables.Load(element))
                                {
                                    isLoading = false;
                                    return false;
                                }
                                break;

                            case StorageKey.n4:
                                if (!protectionRowsRef.Load(element))
                                    return false;

                                break;

                            default:
                                // dump property
                                FileReport.AddWarning(node.Name.LocalName, property.ToString(), WarningType.IgnoredElement);
                                break;
                        }
                    }

                    break;

                default:
                    // An unknown mode reads nothing more from the node: the fields keep what they
                    // held, and control reaches the conversion check and returns true.
                    FileReport.AddError(node.Name.LocalName, StorageKey.v.ToString(), ErrorType.UnknownSavingMode);
                    break;
            }

            if (convertFromInches)
                ConvertFromInches();

            isLoading = false;
            return true;
        }

        #endregion

        #region shapelines

        /// <summary>
        /// For each base element, points each shape line's Bottom at the line on the opposite side.
        /// It is written only when it differs, so unchanged lines record no task.
        /// </summary>
        /// <summary>
        /// Readies a loaded single shape before its size takes it: the bottoms of its base
        /// elements' shape lines are pointed at the lines opposite.
        /// </summary>
        public void Initialize()
        {
            // Runs CorrectBottom, which works on the shape line table; with no base element, or no
            // lines, nothing is written.
            CorrectBottom();
        }

        /// <summary>
        /// Sets the values of a new single shape that follow from its shape's properties: it is
        /// placed where the shape's grading view stands.
        /// </summary>
        public void SetValuesInDependencyOfShapeProperties(IShapeMetaData shapeProperties)
        {
            // Only the grading view position is copied from the shape's properties into this
            // shape's metadata.
            metaData.GradingViewPosition = shapeProperties.GradingViewScrollPosition;
        }

        public void CorrectBottom()
        {
            // For each base element, points each shape line's Bottom at the line on the opposite
            // side. It writes only when the value differs, so unchanged lines record no task.
            var shapeLineTable = Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);

            foreach (var shapeElement in AllShapeElements.Cast<ShapeElement>())
            {
                // Only base elements are matched; additional elements keep the mirrored keys they
                // have.
                if (shapeElement.ShapeElementType != ShapeElementType.Base)
                    continue;

                foreach (var shapeLineItem in shapeElement.ShapeLineKeys.Select(i => shapeLineTable[i]))
                {
                    // check bottom
                    var lineKey = FindOppositeKey(shapeLineItem, shapeElement.ShapeLineKeys);
                    var bottom = shapeLineItem.ShapeLineMirroredKey;
                    if (bottom.Key != lineKey.Key)
                        shapeLineItem.ShapeLineMirroredKey = lineKey;
                }
            }
        }

        /// <summary>
        /// The keys are expected to hold left-side lines in the first half and right-side lines in
        /// the second, with the two halves in matching order. With 6 keys, a left line at index 1
        /// maps to 3 + 1 = 4, and a right line at index 4 maps to 4 - 3 = 1. With an odd count such
        /// as 5, a left line at index 3 maps to 2 + 3 = 5, which is out of range and gives
        /// Key16.Empty.
        /// </summary>
        private static Key16 FindOppositeKey(ITableItemRefShapeLine item, Key16[] keys)
        {
            int newIndex;
            List<Key16> elementKeys = keys.ToList();
            if (item.Side == ShapeSide.Left)
            {
                newIndex = keys.Length / 2 + elementKeys.IndexOf(item.Key);
            }
            else
            {
                newIndex = elementKeys.IndexOf(item.Key) - keys.Length / 2;
            }
            if (newIndex >= 0 && newIndex < elementKeys.Count)
            {
                return elementKeys[newIndex];
            }
            else
            {
                return Key16.Empty;
            }
        }

        /// <summary>
        /// Writes the density field directly and runs only from Load, so no undo task or Changed
        /// event results. stitchDensityTo is divided by Unit.INCH, which is the reverse of the
        /// CalculatedStitchDensityToInch getter.
        /// </summary>
        private void ConvertFromInches()
        {
            var shapeLineTable = Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
            // adjust
            stitchDensityTo /= Unit.INCH;

            // set up shapeline stuff
            foreach (var shapeElement in AllShapeElements.Cast<ShapeElement>())
            {
                // Anchor positions are rescaled only for absolute coordinates; the shape line
                // sizes below are rescaled for every input type.
                if (shapeInputType == ShapeInputType.AbsoluteCoordinates)
                {
                    var anchor = shapeElement.ElementAnchorRef;
                    var position = shapeElement.ElementAnchorRef.PositionElement;
                    anchor.PositionElement = new Lanvemex.Components.Data.Position<double>(position.X / Unit.INCH, shapeElement.ElementAnchorRef.PositionElement.Y / Unit.INCH);
                }

                // process shape lines
                foreach (var shapeLineItem in shapeElement.ShapeLineKeys.Select(i => shapeLineTable[i]))
                {
                    // convert sizes into inches
                    shapeLineItem.Width = shapeLineItem.Width / (decimal)Unit.INCH;
                    shapeLineItem.Depth = shapeLineItem.Depth / Unit.INCH;
                }
            }
        }
        #endregion

        #region coresave

        /// <summary>
        /// Replaces any existing base element without recording an undo task. During loading the
        /// new element gets no Base type here and nothing is published, so its type comes from
        /// whatever its Load sets. Outside loading, the type is set, a message is published, the
        /// parent is marked modified and Changed is raised.
        /// </summary>
        public IShapeElement CreateBaseShapeElement()
        {
            baseShapeElement = new ShapeElement(this);
            if (!isLoading)
            {
                baseShapeElement.ShapeElementType = ShapeElementType.Base;

                if (TeamMember.CurrentTeamMember != null)
                    EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeElementsCollectionChanged, baseShapeElement));

                shapeDataRef?.SetModified();
                RaisePropertyChanged(SingleShapeProperties.BaseShapeElement);
            }
            return baseShapeElement;
        }

        public IShapeElement BaseShapeElement
        {
            get { return baseShapeElement; }
            set
            {
                // Compared by reference. The message is suppressed while loading, but the task,
                // SetModified and the Changed event run either way. The cast means a value that is
                // not a ShapeElement throws after the task has been recorded.
                if (baseShapeElement != value)
                {
                    OnTaskChanging(baseShapeElement, value, SingleShapeProperties.BaseShapeElement);
                    baseShapeElement = (ShapeElement)value;
                    if (!isLoading)
                    {
                        if (TeamMember.CurrentTeamMember != null)
                            EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeElementsCollectionChanged, baseShapeElement));
                    }

                    shapeDataRef?.SetModified();
                    RaisePropertyChanged(SingleShapeProperties.BaseShapeElement);
                }
            }
        }

        /// <summary>
        /// The key is left as the new element has it (assignNewKey false). Load gives such an
        /// element a free key when its loaded key is 0.
        /// </summary>
        public IShapeElement CreateAdditionalShapeElement(ShapeElementType shapeElementType)
        {
            var shapeElement = new ShapeElement(this);
            shapeElement.ShapeElementType = shapeElementType;
            AddShapeElement(shapeElement, assignNewKey: false);
            return shapeElement;
        }

        /// <summary>
        /// The public entry point always gives the element a new free key, so an element pasted
        /// from elsewhere cannot keep a key that clashes with one already here.
        /// </summary>
        public void AddShapeElement(IShapeElement shapeElement)
        {
            AddShapeElement(shapeElement, true);
        }

        /// <summary>
        /// Moves the element to this shape and lets it take over the duplicated lines. It does not
        /// add the element to the additional list, record a task or raise an event here.
        /// </summary>
        public void PasteForDuplicate(Tuple<IShapeElement, ITableItemRefShapeLine[]> shapeElementTuple)
        {
            var shapeElement = (ShapeElement)shapeElementTuple.Item1;
            shapeElement.ReplaceSingleShape(this);
            shapeElement.ReplaceWithDuplicate(shapeElementTuple);
        }

        public IEnumerable<IShapeElement> AdditionalShapeElements => additionalShapeElements.AsEnumerable();

        /// <summary>
        /// A lazy iterator over the live list, yielding the base first. Adding or removing elements
        /// while a caller is still enumerating makes List&lt;T&gt; throw InvalidOperationException
        /// on the next step.
        /// </summary>
        public IEnumerable<IShapeElement> AllShapeElements
        {
            get
            {
                if (this.baseShapeElement != null)
                    yield return baseShapeElement;

                foreach (var additionalShapeElement in additionalShapeElements)
                    yield return additionalShapeElement;
            }
        }

        public void RemoveAdditionalShapeElement(IShapeElement shapeElement)
        {
            // Only additional elements are removed; passing the base element, or an element not in
            // the list, does nothing.
            if (additionalShapeElements.Contains(shapeElement))
            {
                var shapeLineTable = Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
                // ToList snapshots the element's line keys before the table removals start. The
                // lines go before the task is recorded and before the element leaves the list.
                foreach (var key in shapeElement.ShapeLineKeys.ToList())
                    shapeLineTable.Remove(key);

                OnTaskChanging(shapeElement, (IShapeElement)null, SingleShapeShapeElementsChangeType.Removed);

                additionalShapeElements.Remove((ShapeElement)shapeElement);

                if (TeamMember.CurrentTeamMember != null)
                    EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeElementsCollectionChanged, shapeElement));

                SetModified();
                RaisePropertyChanged(SingleShapeShapeElementsChangeType.Removed, shapeElement);
            }
        }

        public void RemoveAdditionalShapeElement(Key16 elementKey)
        {
            // Matches on the Key part alone and removes only the first match.
            var element = additionalShapeElements.FirstOrDefault(x => x.Key.Key == elementKey.Key);
            if (element != null)
                RemoveAdditionalShapeElement(element);
        }

        /// <summary>
        /// Re-parents the element to this shape first, then optionally gives it a free key, then
        /// appends it. The list is not checked for the element, so adding the same instance twice
        /// lists it twice. The undo task, message and SetModified are skipped while loading, but
        /// the ElementsCollectionChanged event is raised in every case.
        /// </summary>
        internal void AddShapeElement([NotNull] IShapeElement shapeElement, bool assignNewKey)
        {
            var cle = (ShapeElement)shapeElement;
            cle.ReplaceSingleShape(this);
            if (assignNewKey)
                cle.Key = cle.FindFreeKey();

            additionalShapeElements.Add(cle);

            if (!isLoading)
            {
                OnTaskChanging((IShapeElement)null, (IShapeElement)cle, SingleShapeShapeElementsChangeType.Added);

                if (TeamMember.CurrentTeamMember != null)
                    EventAggregator.Publish(new SingleShapeChangedMessage(this, SingleShapeChangedMessage.ChangeKind.ShapeElementsCollectionChanged, cle));

                SetModified();
            }

            RaisePropertyChanged(SingleShapeShapeElementsChangeType.Added, cle);
        }

        #endregion

        /// <summary>
        /// Represents the property meta data.
        /// </summary>
        private readonly SingleShapeMetaData metaData;

        /// <summary>
        /// The parent shape data. Every modified mark, shape key check and shape count goes through
        /// it.
        /// </summary>
        private ShapeData shapeDataRef;

        /// <summary>
        /// The repeats of the shape (ISingleShape members no piece of the shape holds): kept as set.
        /// </summary>
        public int RepeatsOffset { get; set; }

        /// <summary>
        /// Like RepeatsOffset, a plain auto-property with no task, event or persistence in Save.
        /// </summary>
        public ushort RepeatsCount { get; set; }

        /// Represents the start data.
        private readonly Lanvemex.Cms.Cofa.StartData startDataRef;

        private readonly Lanvemex.Vision.Data.ProtectionRowsRef protectionRowsRef;

        /// <summary>
        /// Holds the range attribute and shape mark data.
        /// </summary>
        private readonly TableData tables;

        /// <summary>
        /// This event is fired every time a property has changed.
        /// </summary>
        private readonly WeakEvent changedWeakEventSource = new WeakEvent();
        /// <summary>
        /// Backs the ShapeElementsCollectionChanged event, separate from changedWeakEventSource so
        /// that list changes and scalar changes reach different handlers.
        /// </summary>
        private readonly WeakEvent shapeElementWeakEventSource = new WeakEvent();

        private bool isUsed;

        private int index;

        private Key16 fabricPieceKey;

        private int width;

        private int height;

        private ShapeInputType shapeInputType;

        private ShapeInputUnit shapeInputUnit;

        /// <summary>
        /// This initializer is the default that Save omits and that Load leaves in place when t1 is
        /// absent.
        /// </summary>
        private SteppingLogic steppingLogic = SteppingLogic.NoGrading;

        /// <summary>
        /// All three densities start at Unit.STANDARD_STITCH_DENSITY; Save omits them when they
        /// still equal it.
        /// </summary>
        private double stitchDensityX = Unit.STANDARD_STITCH_DENSITY;

        private double stitchDensityY = Unit.STANDARD_STITCH_DENSITY;

        private double stitchDensityTo = Unit.STANDARD_STITCH_DENSITY;

        private short unevenNumberedWidth;

        private ushort distanceLeftRight;

        /// <summary>
        /// Starts true, which is why Save writes u2 only for false.
        /// </summary>
        private bool isStartInPattern = true;

        private int offsetStitchesForStartInGradingView;

        private UnionKeyOrId fillKnittingElementOrNeedleAction;

        private Key16 fillColorKey;

        /// <summary>
        /// True only while Load runs, from its start until it returns, and on a clone created by
        /// LanvemexClone before its Load call.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Read from u6 by Load and written back as u6 by Save when the fill reference does not
        /// resolve; no property exposes it.
        /// </summary>
        private UnionKeyOrId fillKnittingElementFallback;

        /// <summary>
        /// Holds every element except the base. Process, RemoveAdditionalShapeElement and
        /// AddShapeElement are the members that change it.
        /// </summary>
        private readonly List<ShapeElement> additionalShapeElements = new List<ShapeElement>();

        private ShapeElement baseShapeElement;

        /// <summary>
        /// Member names are used as the XML attribute and element names, through ToString when
        /// saving and Enum.TryParse when loading. Renaming a member changes the names written and
        /// makes older files report that name as unknown.
        /// </summary>
        private enum StorageKey
        {
            s1, s2, s3, s4, s5, s6, s7, s8,
            t1, t2, t3, t4, t5, t6, t7, t8, t9,
            u0, u1, u2, u4, u5, u6, u7, u8, u9, u10, u11,
            n0, n1, n2, n3, n4,
            v
        }

        #region - Template values -

        // Set by the parametric, table and segment templates; kept as set.
        public string AreaLabelText { get; set; }

        public SectionNameMap SectionNameMap { get; set; }

        /// <summary>
        /// These template values are created once per instance and are not saved or loaded by this
        /// class.
        /// </summary>
        public SingleShapeLine ShapeLine { get; } = new SingleShapeLine();

        public SingleShapeMark ShapeMarkX { get; } = new SingleShapeMark();

        public SingleShapeMark ShapeMarkY { get; } = new SingleShapeMark();

        public SingleShapeMark ShapeMarkB { get; } = new SingleShapeMark();

        public int ShapeKey { get; set; }

        public ShapePointList Elements { get; } = new ShapePointList();

        public string ShapeGroupReference { get; set; }

        public ShapeGradingBaseLineType GradingBaseLineType { get; set; }

        public Guid OwnProjectionType { get; set; }

        public bool Visibility { get; set; }

        public bool Mirror { get; set; }

        public string ReferenceDimensionType { get; set; }

        public string ShapeArticleCode { get; set; }

        public IEnumerable<ISingleShape> ShapeElements { get; } = new List<ISingleShape>();

        public Key16 UnderscoreStyle { get; set; }

        public IEnumerable<ShapeLineAssetReferences> ShapeLines { get; } = new List<ShapeLineAssetReferences>();

        public IEnumerable<ShapeMarkAssetReference> ShapeMarks { get; } = new List<ShapeMarkAssetReference>();

        public IShapeLineReferenceSet Reference { get; } = new ShapeLineReferenceSet();

        /// <summary>
        /// Builds a new key list from the current base element on every read, so a replaced base
        /// element shows up on the next read.
        /// </summary>
        public ShapeLineKeyList ShapeLineKeys => new ShapeLineKeyList(BaseShapeElement);

        #endregion

        /// <summary>
        /// The kind of the shape, which follows its fabric piece's kind; kept as set.
        /// </summary>
        public SingleShapeKind Type { get; set; }

        /// <summary>
        /// The elements on the shape's outer border: its base element, where it has one.
        /// </summary>
        public IEnumerable<IShapeElement> PerimeterShapeElements => BaseShapeElement == null ? new IShapeElement[0] : new[] { BaseShapeElement };

        /// <summary>
        /// The default line values taken from the fabric piece, kept as set.
        /// </summary>
        public IDefaultShapeLineValues DefaultShapeLineValue { get; set; }
    }
}
