/*
 * Holds one grading point table item: four persisted fields (shape control id, symmetry-axis flag,
 * fabric piece key, origin flag), an ordered list of point dependencies, and many properties held
 * only in memory. Each of the four setters, and AddDependency and RemoveDependency, passes the
 * change to ZA, marks base.cap modified when it is not null, and raises TableItemChanged or
 * ItemsCollectionChanged. Process replays those changes for undo and redo by calling the same
 * setters and list methods. Save writes the fields and dependencies as XML for schema version 3.
 * Load reads versions 2 and 3 and turns the version 2 contour point key into a dependency. QC and
 * UC copy a point and rebuild its dependencies in the target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision;

namespace A
{
    /// <summary>
    /// Представление элемента таблицы "Точки градации"
    /// </summary>
    internal sealed partial class TableItemRefGradingPoint : FJD, ITableItemRefGradingPoint
    {
        /// <summary>
        /// Версия схемы, при которой элемент не сохраняется
        /// </summary>
        private const int NotSavedVersion = 1;

        /// <summary>
        /// Версия формата с ключом точки контура детали
        /// </summary>
        private const int LegacyVersion = 2;

        /// <summary>
        /// Текущая версия формата
        /// </summary>
        private const int CurrentVersion = 3;

        /// <summary>
        /// Идентификатор контрола фигуры, которому принадлежит данная точка в управляющем трафарете
        /// </summary>
        private Guid shapeTypeControlId;

        /// <summary>
        ///  Признак, принадлежит/не принадлежит точка оси симметрии
        /// </summary>
        private bool isOnSymmetryAxis;

        /// <summary>
        ///  Ключ детали, которой принадлежит точка
        /// </summary>
        private Key16 fabricPieceKey;

        /// <summary>
        ///  Признак, является/не является точка началом координат
        /// </summary>
        private bool isOrigin;

        /// <summary>
        /// Зависимости точки в управляющем прикрое
        /// </summary>
        private readonly List<GradingPointDependencyRef> dependencies = new List<GradingPointDependencyRef>();

        /// <summary>
        /// Событие изменения свойств
        /// </summary>
        private readonly WeakEvent tableItemChanged = new WeakEvent();

        /// <summary>
        /// Событие добавления и удаления зависимостей в управляющем прикрое
        /// </summary>
        private readonly WeakEvent itemsCollectionChanged = new WeakEvent();

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="table">Таблица, в которую входит элемент</param>
        public TableItemRefGradingPoint(TableRefCollectionBase table)
            : base(table)
        {
        }

        /// <summary>
        /// Задать свойство
        /// </summary>
        /// <param name="dataTaskRef">Задание</param>
        /// <param name="processType">Тип обработки</param>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Base processing runs first for every task, whatever its property, so base-level undo
            // and redo still happen when nothing below matches.
            base.Process(dataTaskRef, processType);

            // The property is matched by its enum type. A TableItemRefGradingPointProperties value
            // selects one of the four fields, and any other value falls to the dependency branch
            // below.
            if (dataTaskRef.Property is TableItemRefGradingPointProperties property)
            {
                switch (property)
                {
                    case TableItemRefGradingPointProperties.ShapeTypeControlId:
                        // Redo applies the recorded new value, and any other process type applies
                        // the old one. For example, a change of the id from A to B sets B on Redo
                        // and A on Undo. The assignment goes through the setter, so it does
                        // nothing when the value already matches; otherwise it marks cap modified
                        // and raises TableItemChanged.
                        ShapeTypeControlId =
                            processType == ProcessType.Redo
                                ? ((IDataTaskRef<Guid>) dataTaskRef).NewValue
                                : ((IDataTaskRef<Guid>) dataTaskRef).OldValue;
                        break;

                    case TableItemRefGradingPointProperties.IsOnSymmetryAxis:
                        IsOnSymmetryAxis =
                            processType == ProcessType.Redo
                                ? ((IDataTaskRef<bool>) dataTaskRef).NewValue
                                : ((IDataTaskRef<bool>) dataTaskRef).OldValue;
                        break;

                    case TableItemRefGradingPointProperties.FabricPieceKey:
                        // Works like the other cases, except that the setter compares only the Key
                        // member of Key16, so a value with the same Key changes nothing.
                        FabricPieceKey =
                            processType == ProcessType.Redo
                                ? ((IDataTaskRef<Key16>) dataTaskRef).NewValue
                                : ((IDataTaskRef<Key16>) dataTaskRef).OldValue;
                        break;

                    case TableItemRefGradingPointProperties.IsOrigin:
                        IsOrigin =
                            processType == ProcessType.Redo
                                ? ((IDataTaskRef<bool>) dataTaskRef).NewValue
                                : ((IDataTaskRef<bool>) dataTaskRef).OldValue;
                        break;

                    default:
                        // A member of the enum without a case here throws, so a new member of
                        // TableItemRefGradingPointProperties needs a case in this switch.
                        throw new ArgumentOutOfRangeException();
                }

                // Returning here keeps a field task from also being tested as a dependency change.
                return;
            }

            // A dependency task carries the dependency itself: in NewValue for Added and in
            // OldValue for Removed.
            if (dataTaskRef.Property is GradingPointDependenciesChangeType changeType)
            {
                switch (changeType)
                {
                    case GradingPointDependenciesChangeType.Added:
                        // A task without a dependency is skipped and never reaches AddDependency
                        // or RemoveDependency.
                        if (((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).NewValue == null)
                        {
                            break;
                        }

                        if (processType == ProcessType.Redo)
                        {
                            AddDependency(((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).NewValue);
                        }
                        else
                        {
                            // Undoing an add removes the same instance. RemoveDependency acts only
                            // while that instance is still in the list.
                            RemoveDependency(((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).NewValue);
                        }

                        break;

                    case GradingPointDependenciesChangeType.Removed:
                        if (((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).OldValue == null)
                        {
                            break;
                        }

                        if (processType == ProcessType.Redo)
                        {
                            // Redo of a removal removes the recorded instance again. Undo puts it
                            // back at the end of the list, not at its former position, because
                            // AddDependency always appends.
                            RemoveDependency(((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).OldValue);
                        }
                        else
                        {
                            AddDependency(((IDataTaskRef<GradingPointDependencyRef>) dataTaskRef).OldValue);
                        }

                        break;

                    default:
                        // Any other change type throws, as in the field switch.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <inheritdoc />
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version comes from the schema for this item's Kind, not from the item, so the
            // same point is written differently depending on the schema passed in.
            int version = schema.GetVersion(Kind);
            switch (version)
            {
                // Version 1 writes nothing and returns null instead of the node.
                case NotSavedVersion:
                    return null;

                case CurrentVersion:
                    // The version goes in attribute D, so Load can pick its branch from it.
                    targetNode.SetEnumAttributeValue(NodeName.D, version);
                    // Fields at their defaults (Guid.Empty, false, a Key of 0) get no attribute.
                    // Load leaves a field untouched when its attribute is absent, so on a fresh
                    // item these fields read back as their defaults.
                    if (shapeTypeControlId != Guid.Empty)
                    {
                        targetNode.SetEnumAttributeValue(NodeName.t0, shapeTypeControlId);
                    }

                    if (isOnSymmetryAxis)
                    {
                        targetNode.SetEnumAttributeValue(NodeName.t1, isOnSymmetryAxis);
                    }

                    if (fabricPieceKey.Key != 0)
                    {
                        targetNode.SetEnumAttributeValue(NodeName.t2, fabricPieceKey);
                    }

                    if (isOrigin)
                    {
                        targetNode.SetEnumAttributeValue(NodeName.t3, isOrigin);
                    }

                    // The dependencies are written in list order, which loading appends them in,
                    // so the shaping applies them in the same order after a save and an open.
                    foreach (GradingPointDependencyRef dependency in dependencies)
                    {
                        // Each dependency saves itself into a new n0 element with the same schema.
                        targetNode.Add(dependency.Save(schema, new XElement(NodeName.n0.ToString())));
                    }

                    break;

                // Any other version throws NotSupportedException, including the version 2 that
                // Load still reads. The message is built from this item and the version.
                default: throw new NotSupportedException(LWY.WH(this) + HUJ.J(70800) + version);
            }

            // Base data is saved into an M element that is added first, before the n0 children.
            // Load accepts M in any position.
            targetNode.AddFirst(base.Save(schema, new XElement(NodeName.M.ToString())));
            return targetNode;
        }

        /// <inheritdoc />
        public override bool Load(XElement node)
        {
            // The version is read from D, with b as a fallback name.
            int? version = node.GetEnumAttributeValue(NodeName.D);
            if (!version.HasValue)
            {
                version = node.GetEnumAttributeValue(NodeName.b);
            }

            if (version.HasValue)
            {
                switch (version.Value)
                {
                    // Version 2 stores a contour point key in attribute pb. This branch turns it
                    // into a dependency after the child elements are read.
                    case LegacyVersion:
                        // Starts empty, so with no pb attribute no contour dependency is added.
                        Key16 contourPointKey = Key16.Empty;
                        // Clearing makes the loaded dependencies replace any existing ones. The
                        // four fields are not reset, so an attribute missing from the file leaves
                        // the old value in place.
                        dependencies.Clear();

                        foreach (XAttribute attribute in node.Attributes())
                        {
                            // Names that are not NodeName members produce a warning and are
                            // skipped. This Enum.TryParse overload is case-sensitive, so "T0" does
                            // not match t0.
                            if (!Enum.TryParse(attribute.Name.ToString(), out NodeName attributeName))
                            {
                                node.Document.ProcessWarningData(
                                    attribute.Name.ToString(),
                                    WarningType.StringAttributeNameType);
                                continue;
                            }

                            switch (attributeName)
                            {
                                // The version attributes and v are accepted without action in this
                                // version.
                                case NodeName.D:
                                case NodeName.b:
                                case NodeName.v:
                                    break;

                                case NodeName.t2:
                                {
                                    // TryParse writes straight into the field, so loading bypasses
                                    // the setters: there is no ZA call, no SetModified and no
                                    // event. On a failed parse an error is reported and the next
                                    // attribute is read.
                                    if (Key16.TryParse(attribute.Value, out fabricPieceKey))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.pb:
                                {
                                    if (Key16.TryParse(attribute.Value, out contourPointKey))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t0:
                                {
                                    // For Guid, a failed parse leaves the field at Guid.Empty
                                    // after the error is reported. The bool fields below behave
                                    // the same way and become false.
                                    if (Guid.TryParse(attribute.Value, out shapeTypeControlId))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t3:
                                {
                                    if (bool.TryParse(attribute.Value, out isOrigin))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t1:
                                {
                                    if (bool.TryParse(attribute.Value, out isOnSymmetryAxis))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                // Known names with no case here, such as C or L, produce a warning
                                // only.
                                default:
                                    node.Document.ProcessWarningData(attributeName.ToString(), WarningType.StringAttributeType);
                                    continue;
                            }
                        }

                        // Child elements are read in document order, so dependencies keep the
                        // order in which Save wrote them.
                        foreach (XElement element in node.Elements())
                        {
                            if (!Enum.TryParse(element.Name.ToString(), out NodeName elementName))
                            {
                                node.Document.ProcessWarningData(
                                    element.Name.ToString(),
                                    WarningType.StringElementNameType);
                                continue;
                            }

                            switch (elementName)
                            {
                                case NodeName.n0:
                                {
                                    // Loaded dependencies are created as the Base kind with
                                    // base.cap and are added to the list directly. Unlike
                                    // AddDependency, this makes no ZA call and raises no event.
                                    GradingPointDependencyRef dependency = new GradingPointDependencyRef(base.cap, GradingPointDependendyKind.Base);
                                    if (!dependency.Load(element))
                                    {
                                        // A failing dependency ends the whole load with false and
                                        // leaves the dependencies read so far in the list.
                                        return false;
                                    }

                                    dependencies.Add(dependency);
                                    break;
                                }

                                case NodeName.M:
                                {
                                    // Base data is loaded from the M element, and a failure there
                                    // also ends the load with false.
                                    if (!base.Load(element))
                                    {
                                        return false;
                                    }

                                    break;
                                }

                                default:
                                    // Known element names other than n0 and M produce a warning
                                    // and are skipped.
                                    node.Document.ProcessWarningData(
                                        elementName.ToString(),
                                        WarningType.StringElementType);
                                    continue;
                            }
                        }

                        // Example: a pb attribute holding a non-empty key yields one extra
                        // FabricPieceContour dependency. It has that key as its dependent point
                        // and an empty main point, and it is appended after every n0 dependency.
                        if (contourPointKey.Key != Key16.Empty.Key)
                        {
                            IGradingPointDependencyRef contourDependency =
                                CreateDependency(GradingPointDependendyKind.FabricPieceContour);
                            contourDependency.DependentGradingPointKey = contourPointKey;
                            contourDependency.MainGradingPointKey = Key16.Empty;
                            contourDependency.Orientation =
                                GradingPointDependencyOrientation.FabricPieceContourOnlyContour;

                            // This goes through AddDependency, so unlike the directly loaded
                            // dependencies it passes through ZA, marks cap modified when present,
                            // and raises ItemsCollectionChanged.
                            AddDependency(contourDependency);
                        }

                        break;

                    // Version 3 reads the same four attributes without pb, b or v. Those names now
                    // reach the default case and draw a warning.
                    case CurrentVersion:
                        dependencies.Clear();
                        foreach (XAttribute attribute in node.Attributes())
                        {
                            if (!Enum.TryParse(attribute.Name.ToString(), out NodeName attributeName))
                            {
                                node.Document.ProcessWarningData(
                                    attribute.Name.ToString(),
                                    WarningType.StringAttributeNameType);
                                continue;
                            }

                            switch (attributeName)
                            {
                                case NodeName.t0:
                                {
                                    if (Guid.TryParse(attribute.Value, out shapeTypeControlId))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t1:
                                {
                                    if (bool.TryParse(attribute.Value, out isOnSymmetryAxis))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t2:
                                {
                                    if (Key16.TryParse(attribute.Value, out fabricPieceKey))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                case NodeName.t3:
                                {
                                    if (bool.TryParse(attribute.Value, out isOrigin))
                                    {
                                        continue;
                                    }

                                    node.Document.ProcessErrorData(attributeName, ErrorType.ValueAttributeValueType);

                                    continue;
                                }

                                // In this version only D is skipped without a warning.
                                case NodeName.D:
                                    break;

                                default:
                                    node.Document.ProcessWarningData(attributeName.ToString(), WarningType.StringAttributeType);
                                    continue;
                            }
                        }

                        foreach (XElement element in node.Elements())
                        {
                            if (!Enum.TryParse(element.Name.ToString(), out NodeName elementName))
                            {
                                node.Document.ProcessWarningData(
                                    element.Name.ToString(),
                                    WarningType.StringElementNameType);
                                continue;
                            }

                            switch (elementName)
                            {
                                case NodeName.n0:
                                {
                                    GradingPointDependencyRef dependency = new GradingPointDependencyRef(base.cap, GradingPointDependendyKind.Base);
                                    if (!dependency.Load(element))
                                    {
                                        return false;
                                    }

                                    dependencies.Add(dependency);
                                    break;
                                }

                                case NodeName.M:
                                {
                                    if (!base.Load(element))
                                    {
                                        return false;
                                    }

                                    break;
                                }

                                default:
                                    node.Document.ProcessWarningData(
                                        elementName.ToString(),
                                        WarningType.StringElementType);
                                    continue;
                            }
                        }

                        break;

                    default:
                        // An unknown version is reported as corrupt data. Load still returns true,
                        // and nothing of the item is read or cleared.
                        node.Document.ReportError($"{typeof(TableItemRefGradingPoint).Name} == {version}", ErrorType.CorruptData);
                        break;
                }

                return true;
            }

            // A node with neither D nor b is the only case here that reports an error and returns
            // false without reading anything.
            node.Document.ReportError(node.Name.ToString(), ErrorType.CorruptData);
            return false;
        }

        /// <summary>
        /// Создать копию
        /// </summary>
        /// <returns>Копия</returns>
        public override ITableItemRefBase QC()
        {
            // The copy is built with a null table and then filled by UC, with withKey left at its
            // default of false.
            TableItemRefGradingPoint copy = new TableItemRefGradingPoint(null);
            UC(copy);
            return copy;
        }

        /// <inheritdoc />
        public ITableItemRefGradingPoint LanvemexClone()
        {
            // The cast holds because QC always returns a TableItemRefGradingPoint.
            return (ITableItemRefGradingPoint) QC();
        }

        /// <summary>
        /// Событие изменения свойств
        /// </summary>
        public event EventHandler<EventArgs<TableItemRefGradingPointProperties>> TableItemChanged
        {
            // Handlers are kept in the private tableItemChanged field, which RaiseTableItemChanged
            // fires with this item as sender.
            add => tableItemChanged.Add(value);
            remove => tableItemChanged.Remove(value);
        }

        /// <summary>
        /// Событие добавления и удаления зависимостей в управляющем прикрое
        /// </summary>
        public event EventHandler<EventArgs<GradingPointDependenciesChangeType, IGradingPointDependencyRef>>
            ItemsCollectionChanged
        {
            // Same pattern for dependency list changes, fired by RaiseItemsCollectionChanged.
            add => itemsCollectionChanged.Add(value);
            remove => itemsCollectionChanged.Remove(value);
        }

        /// <inheritdoc />
        public override TableKind Kind => TableKind.GradingPoint;

        /// <summary>
        /// Идентификатор контрола фигуры, которому принадлежит данная точка в управляющем трафарете
        /// </summary>
        public Guid ShapeTypeControlId
        {
            get
            {
                return shapeTypeControlId;
            }
            set
            {
                // This pattern is shared by the four persisted fields. An equal value does
                // nothing. Otherwise ZA receives the old value, the new value and the property,
                // then the field is set, cap is marked modified when not null, and
                // TableItemChanged is raised last so handlers see the new value.
                if (shapeTypeControlId != value)
                {
                    this.ZA<Guid>(shapeTypeControlId, value, TableItemRefGradingPointProperties.ShapeTypeControlId);
                    shapeTypeControlId = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    RaiseTableItemChanged(TableItemRefGradingPointProperties.ShapeTypeControlId);
                }
            }
        }

        /// <summary>
        ///  Признак, принадлежит/не принадлежит точка оси симметрии
        /// </summary>
        public bool IsOnSymmetryAxis
        {
            get
            {
                return isOnSymmetryAxis;
            }
            set
            {
                if (isOnSymmetryAxis != value)
                {
                    this.ZA<bool>(isOnSymmetryAxis, value, TableItemRefGradingPointProperties.IsOnSymmetryAxis);
                    isOnSymmetryAxis = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    RaiseTableItemChanged(TableItemRefGradingPointProperties.IsOnSymmetryAxis);
                }
            }
        }

        /// <summary>
        ///  Ключ детали, которой принадлежит точка
        /// </summary>
        public Key16 FabricPieceKey
        {
            get
            {
                return fabricPieceKey;
            }
            set
            {
                // Compares by Key only, matching how Save decides whether to write t2.
                if (fabricPieceKey.Key != value.Key)
                {
                    this.ZA<Key16>(fabricPieceKey, value, TableItemRefGradingPointProperties.FabricPieceKey);
                    fabricPieceKey = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    RaiseTableItemChanged(TableItemRefGradingPointProperties.FabricPieceKey);
                }
            }
        }

        /// <summary>
        ///  Признак, является/не является точка началом координат
        /// </summary>
        public bool IsOrigin
        {
            get
            {
                return isOrigin;
            }
            set
            {
                if (isOrigin != value)
                {
                    this.ZA<bool>(isOrigin, value, TableItemRefGradingPointProperties.IsOrigin);
                    isOrigin = value;
                    TableRefCollectionBase cap = base.cap;
                    if (cap != null)
                    {
                        cap.SetModified();
                    }
                    RaiseTableItemChanged(TableItemRefGradingPointProperties.IsOrigin);
                }
            }
        }

        /// <summary>
        /// Зависимости точки в управляющем прикрое
        /// </summary>
        public IEnumerable<IGradingPointDependencyRef> Dependencies
        {
            get
            {
                // AsEnumerable returns the list itself typed as a sequence, so enumerating it
                // while AddDependency or RemoveDependency runs throws. Callers that change the
                // list take a ToList snapshot first, as RemoveAllDependencies and UC do.
                return this.dependencies.AsEnumerable();
            }
        }

        /// <summary>
        /// This and the plain auto-properties from here on are held only in memory. Save and Load
        /// neither write nor read them, and UC does not copy them.
        /// </summary>
        public bool IsHidden { get; set; }

        public string Identifier { get; set; }

        public string Description { get; set; }

        public Key16 BaseMeasurementKey { get; set; }

        public int Id { get; set; }

        public int ContainmentKey { get; set; }

        public int SizeId { get; set; }

        public string Query { get; set; }

        public string Orientation { get; set; }

        public string CalcDisplayFormat { get; set; }

        public Guid PointId { get; set; }

        public bool ConsiderMeasures { get; set; }

        public int GradingRuleGroupTableLocalKey { get; set; }

        /// <summary>
        /// Maps onto the item's Key: reading returns Key, and writing wraps the int in a new Key16.
        /// </summary>
        public int DependencyPointId
        {
            get => this.Key;
            set => this.Key = new Key16(value);
        }

        public string Bounds { get; set; }

        public string DimensionKey { get; set; }

        public string KeywordKey
        {
            // Alias of Identifier, so both names read and write the same value.
            get => this.Identifier;
            set => this.Identifier = value;
        }

        public Guid ManualPointId
        {
            // Alias of BaseShapeSizeGuid.
            get => this.BaseShapeSizeGuid;
            set => this.BaseShapeSizeGuid = value;
        }

        public Key16 Name
        {
            // Alias of Key, like DependencyPointId but typed as Key16.
            get => this.Key;
            set => this.Key = value;
        }

        public int Code { get; set; }

        public string ShapeLabel { get; set; }

        public string SizeLabel { get; set; }

        public string FormulaSymbol { get; set; }

        public Guid RuleGuid { get; set; }

        public string TechnicalCharacteristics { get; set; }

        private Lanvemex.Components.Data.Templates.GradingPointAxisDependency mGrdOrd;

        private Lanvemex.Components.Data.Templates.GradingPointAxisDependency mGrdAbs;

        /// <summary>
        /// Created with this point on first read and reused afterwards. MGrdOrd and MGrdAbs are
        /// separate instances.
        /// </summary>
        public Lanvemex.Components.Data.Templates.GradingPointAxisDependency MGrdOrd =>
            mGrdOrd ?? (mGrdOrd = new Lanvemex.Components.Data.Templates.GradingPointAxisDependency(this));

        public Lanvemex.Components.Data.Templates.GradingPointAxisDependency MGrdAbs =>
            mGrdAbs ?? (mGrdAbs = new Lanvemex.Components.Data.Templates.GradingPointAxisDependency(this));

        public bool IsCommented { get; set; }

        public int GradingType { get; set; }

        public int ColIndex { get; set; }

        public int RowIndex { get; set; }

        public string AnchorPoint { get; set; }

        public string ExportMode { get; set; }

        public string Comment { get; set; }

        public Key16 ShapeCodeRef { get; set; }

        public Guid ShapeCodeId { get; set; }

        public Key16 SingleShapeKey { get; set; }

        public Guid BaseShapeSizeGuid { get; set; }

        /// <summary>
        /// Создать зависимость точек
        /// </summary>
        /// <param name="kind">Тип зависимости</param>
        /// <returns>Зависимость точек</returns>
        public IGradingPointDependencyRef CreateDependency(GradingPointDependendyKind kind)
        {
            // The new dependency has no table and is not in the list until it is passed to
            // AddDependency, which calls Enqueue with base.cap.
            return new GradingPointDependencyRef(null, kind);
        }

        /// <summary>
        /// Добавить зависимость
        /// </summary>
        /// <param name="dependency">Зависимость точек</param>
        public void AddDependency(IGradingPointDependencyRef dependency)
        {
            // Anything other than a GradingPointDependencyRef is silently ignored.
            if (!(dependency is GradingPointDependencyRef item))
            {
                return;
            }

            // The steps run in this order: Enqueue with base.cap, ZA with a null old value, the
            // list append, the modified mark, and the event. Process undoes this by calling
            // RemoveDependency with the same instance.
            item.Enqueue(base.cap);
            this.ZA<GradingPointDependencyRef>(null, item, GradingPointDependenciesChangeType.Added);
            this.dependencies.Add(item);
            TableRefCollectionBase cap = base.cap;
            if (cap != null)
            {
                cap.SetModified();
            }
            RaiseItemsCollectionChanged(GradingPointDependenciesChangeType.Added, item);
        }

        /// <summary>
        /// Удалить зависимость
        /// </summary>
        /// <param name="dependency">Зависимость точек</param>
        public void RemoveDependency(IGradingPointDependencyRef dependency)
        {
            // Only a dependency already in the list is removed, and removing an unknown one or a
            // null does nothing. The cast is safe because the list holds only GradingPointDependencyRef.
            if (Enumerable.Contains<IGradingPointDependencyRef>(dependencies, dependency))
            {
                // Removal mirrors AddDependency in reverse: take the item from the list, pass it
                // to ZA with a null new value, call Enqueue with null, mark cap modified when
                // present, and raise Removed.
                GradingPointDependencyRef item = (GradingPointDependencyRef)dependency;
                this.dependencies.Remove(item);
                this.ZA<GradingPointDependencyRef>(item, null, GradingPointDependenciesChangeType.Removed);
                item.Enqueue(null);
                TableRefCollectionBase cap = base.cap;
                if (cap != null)
                {
                    cap.SetModified();
                }
                RaiseItemsCollectionChanged(GradingPointDependenciesChangeType.Removed, item);
            }
        }

        /// <summary>
        /// Удалить все зависимости
        /// </summary>
        public void RemoveAllDependencies()
        {
            // A snapshot is iterated because each RemoveDependency call changes the list. Every
            // removal passes through ZA and raises its own event.
            dependencies.ToList().ForEach(RemoveDependency);
        }

        /// <inheritdoc />
        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // The target must be a TableItemRefGradingPoint; any other item type throws
            // InvalidCastException at the cast.
            UC((TableItemRefGradingPoint)item, withKey);
        }

        /// <summary>
        /// Скопировать все свойства в указанный элемент
        /// </summary>
        /// <param name="item">Элемент</param>
        /// <param name="withKey">true - если нужно скопировать и ключ</param>
        public void UC(TableItemRefGradingPoint item, bool withKey = false)
        {
            // Fields are assigned through the target's setters, so only values that differ reach
            // ZA and raise events on the target.
            base.CopyBaseTo(item, withKey);
            item.ShapeTypeControlId = shapeTypeControlId;
            item.IsOnSymmetryAxis = isOnSymmetryAxis;
            item.FabricPieceKey = fabricPieceKey;
            item.IsOrigin = isOrigin;
            // The target's dependencies are removed first, each through RemoveDependency on a
            // snapshot, so the target ends up holding exactly the copied ones.
            item.Dependencies.ToList().ForEach(item.RemoveDependency);
            foreach (GradingPointDependencyRef dependency in this.dependencies)
            {
                // Each source dependency is copied into a new one that the target creates with the
                // same Kind, so source and target never share dependency instances.
                IGradingPointDependencyRef gradingPointDependencyRef = item.CreateDependency(dependency.Kind);
                dependency.CopyTo(gradingPointDependencyRef);
                item.AddDependency(gradingPointDependencyRef);
            }
        }

        /// <summary>
        /// Оповестить что свойство изменилось
        /// </summary>
        /// <param name="property">Свойство</param>
        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // Base property names are mapped to this class's enum by name. A base member with no
            // same-named member here makes Enum.Parse throw ArgumentException.
            RaiseTableItemChanged((TableItemRefGradingPointProperties)Enum.Parse(typeof(TableItemRefGradingPointProperties), property.ToString()));
        }

        /// <summary>
        /// Оповестить что свойство изменилось
        /// </summary>
        /// <param name="property">Свойство</param>
        private void RaiseTableItemChanged(TableItemRefGradingPointProperties property)
        {
            // Handlers receive the changed property as the event argument.
            tableItemChanged.FireEvent(this, new EventArgs<TableItemRefGradingPointProperties>(property));
        }

        /// <summary>
        /// Оповестить что зависимости точек изменились
        /// </summary>
        /// <param name="changeType">Тип события</param>
        /// <param name="dependency">Зависимость точек</param>
        private void RaiseItemsCollectionChanged(GradingPointDependenciesChangeType changeType, IGradingPointDependencyRef dependency)
        {
            // Handlers get both the change type and the dependency that was added or removed.
            itemsCollectionChanged.FireEvent(
                this,
                new EventArgs<GradingPointDependenciesChangeType, IGradingPointDependencyRef>(changeType, dependency));
        }

        /// <summary>
        /// Имена атрибутов и элементов в сохраняемых данных
        /// </summary>
        private enum NodeName
        {
            /// <summary>
            /// Member names are written as the XML attribute and element names through ToString and
            /// read back through Enum.TryParse. Renaming a member changes the file format and makes
            /// files written with the old name draw warnings.
            /// </summary>
            t0,
            C,
            t1,
            L,
            t2,
            K,
            t3,
            O,
            n0,
            pb,
            M,
            D,
            I,
            b,
            v,
            V,
        }

        /// <summary>
        /// Whether the point was put in place of another's, kept as set.
        /// </summary>
        public bool Replaced { get; set; }

        /// <summary>
        /// The id of the origin point this point was made from, kept as set.
        /// </summary>
        public Guid RefOriginGp { get; set; }

        public bool UseCurve { get; set; }

        public Guid DockingGuid { get; set; }

        /// <summary>
        /// Whether the point is the duplication point of a duplicated piece, kept as set.
        /// </summary>
        public bool IsDuplicationPoint { get; set; }

        /// <summary>
        /// The key of the shape mark an internal grading point was made for, kept as set.
        /// </summary>
        public Key16 ShapeMarkKey { get; set; }

        /// <summary>
        /// The id of the shape that defines the point, kept as set.
        /// </summary>
        public Guid DefinitionShape { get; set; }
    }
}
