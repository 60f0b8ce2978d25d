/*
 * Holds one shape document and saves or loads it. The document is made of sizes with their single
 * shapes, pattern elements keyed by Key16, knitting element hosts keyed by FKey16, tables, grading
 * data, an image pool, free measurement text and print layouts. Mutations change a collection and
 * then, depending on the method, mark the shape modified, record old and new values with the
 * transaction manager, publish a ShapeDataChangedMessage when a team member is set, and fire the
 * collection's weak event; Process replays recorded entries for undo and redo. Persisting goes
 * through a working directory: Save and Load turn the object into one XML element, SaveTemporary
 * and LoadTemporary add the side files, and SaveFile and LoadFile pack or unpack that folder.
 * While _isLoading is set, the add methods only store elements. A shape with a Presenter is
 * nested, and its modified flag, tables and top-level file work go through or are left to that
 * presenter.
 */
using Ionic.Zip;
using Ionic.Zlib;
using Lanvemex.Components.Data.IO.KnittingElements;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Vision.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.Development;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using String = System.String;
using Lanvemex.Vision.Stores.PatternStore;
using Lanvemex.Vision;
using A;
using Lanvemex.Vision.PatternData.Shape;
using PatternElementData = Lanvemex.Vision.Data.PatternData.PatternElement;
using System.Reflection;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    internal sealed partial class ShapeData : IShapeData, IDataContractRef, IDataContract, ILanvemexCloneable<IShapeData>, ITopLevelDataPresenter, ICleanup, IModifyEnqueue, IKnittingElementsDataPresenter, IPatternElementsDataPresenter, ITableDataPresenter, IMetaDataRefPresenter
    {
        #region DllImport

        /// <summary>
        /// Both imports below bind to this library by their exact EntryPoint names, so renaming the
        /// C# methods does not change which export is called.
        /// </summary>
        private const String NativeLibraryDll = "Lanvemex.Components.Native.Library.dll";

        /// <summary>
        /// SaveFile calls this with the whole zip bytes, the meta bytes and a 64-byte array that it
        /// then writes at the head of the file; the first two arrays are marshalled In/Out, so the
        /// native side may change them in place.
        /// </summary>
        [DllImport(NativeLibraryDll, EntryPoint = "CryptTelrozoFileEx")]
        private static extern void CryptTelrozoFileEx([In, Out] byte[] needBuff, UInt32 needBuffLen, [In, Out] byte[] telrozoBuff, UInt32 telrozoBuffLen, [Out] byte[] validBytes);

        /// <summary>
        /// LoadFile passes the whole file's bytes and reads the archive from that same array
        /// afterwards; any nonzero return is turned into an exception there.
        /// </summary>
        [DllImport(NativeLibraryDll, EntryPoint = "DeCryptTelrozoFile")]
        private static extern Int32 DeCryptTelrozoFile([In, Out] byte[] telrozoBuff);
        #endregion
        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ShapeData()
        {
            // The tables, free text, image pool and metadata all get this shape as owner here, so
            // they exist before any Load or Create call.
            _tableData = new TableData(this);
            _measurementFreeText = new MeasurementFreeText(this);
            _currentAppImages = new ImagePool(this);
            _metaData = new ShapeMetaData { Presenter = this };
            // Every metadata value change goes through OnMetaDataValuesChanged, which publishes a
            // message and marks the shape modified.
            _metaData.Changed += OnMetaDataValuesChanged;
        }
        #endregion
        #region Variables

        /// <summary>
        /// With XmlFileExtension this gives ShapeData.xml, the main file that SaveTemporary writes
        /// into the working folder and LoadTemporary requires.
        /// </summary>
        private const String ShapeFileBaseName = "ShapeData";
        private const String GradientFileBaseName = "GradientData";
        private const String XmlFileExtension = ".xml";
        private const String PreviewFileName = "Preview.png";
        /// <summary>
        /// A file with exactly this name in the working folder is left out of the archive that
        /// SaveFile builds.
        /// </summary>
        private const String ExcludedFileName = "afl";
        /// <summary>
        /// Load rejects a node whose mssv attribute compares ordinally below this value.
        /// </summary>
        private const String MinimumFileVersion = "1.0";
        /// <summary>
        /// Only files whose stored version equals this value get their scaled stitch density
        /// add-ons doubled in Load.
        /// </summary>
        private const String LegacyFileVersion = "1.0";
        private const String GradientVersionAttribute = "version";

        /// <summary>
        /// Columns and rows of the preview grid, indexed by thumbnail count: 5 thumbnails use entry
        /// 5, a 3 by 2 grid, and the last entry, 4 by 3, holds the 12 thumbnails that
        /// SaveSingleToPng collects at most.
        /// </summary>
        private static readonly ImageRatio[] _imageRatios =
        {
            new ImageRatio(1, 1), new ImageRatio(1, 1), new ImageRatio(2, 1), new ImageRatio(2, 2), new ImageRatio(2, 2),
            new ImageRatio(3, 2), new ImageRatio(3, 2), new ImageRatio(3, 3), new ImageRatio(3, 3), new ImageRatio(3, 3),
            new ImageRatio(4, 3), new ImageRatio(4, 3), new ImageRatio(4, 3)
        };
        /// <summary>
        /// Root element name of the side file that SaveGradientFile writes and LoadGradientFile
        /// reads.
        /// </summary>
        private static readonly String GradientRootName = "FatSubstitutes";
        private static readonly String GradientFileName = String.Concat(GradientFileBaseName, XmlFileExtension);

        private readonly ImagePool _currentAppImages;
        private readonly ShapeMetaData _metaData;
        private readonly TableData _tableData;
        private readonly MeasurementFreeText _measurementFreeText;
        /// <summary>
        /// Kept in insertion order; Save writes the sizes ordered by their Index instead.
        /// </summary>
        private readonly List<ShapeSize> _shapeSizes = [];
        /// <summary>
        /// Maps each key to one pattern element; AddPatternElement keeps keys nonzero and unique,
        /// and the property getters lock on this dictionary.
        /// </summary>
        private readonly Dictionary<Key16, IPatternElementData> _patternElements = [];
        /// <summary>
        /// GetRegionizedKnittingElement masks the low four bits off a key before looking it up, so
        /// it only finds hosts stored under keys with those bits clear.
        /// </summary>
        private readonly Dictionary<FKey16, KnittingElementHost> _knittingElementHosts = [];
        private readonly WeakEvent _patternElementsCollectionChangeEvent = new();
        private readonly WeakEvent _knittingElementsCollectionChangeEvent = new();
        private readonly WeakEvent _shapeSizesCollectionChangeEvent = new();
        /// <summary>
        /// Single shape keys across all sizes: AddShapeSize adds them and throws on a repeat,
        /// RemoveShapeSizeWithUnsedShapes drops them, and Load clears and refills the set.
        /// </summary>
        private readonly HashSet<Key16> _singleShapeIndexes = [];
        private readonly List<A.DefaultLayout> _printLayouts = [];
        /// <summary>
        /// Set only by CreateImportShape and read back through IsImported.
        /// </summary>
        private bool _isTelrozoImport;
        /// <summary>
        /// Used only while there is no Presenter; a nested shape reads and sets its presenter's
        /// flag instead.
        /// </summary>
        private bool _isModified;
        private GradingData _gradingData;
        private IShapeDataPresenter _presenter;
        private bool _isTelrozo;
        /// <summary>
        /// True while loading or cloning; AddPatternElement and AddKnittingElement then only store
        /// the element, skipping thumbnails, modified marks, records and notifications.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Filled lazily by the WorkingDirectory getter; empty until it is first read.
        /// </summary>
        private String _workingDirectory;
        #endregion
        #region Methods
        #region IShapeData Members

        /// <summary>
        /// Applies or reverts a recorded change. During Undo each operation is inverted, so an
        /// Add entry removes the item and a Remove entry puts it back. Entries whose value is
        /// missing are ignored.
        /// </summary>
        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The type of the task's Property decides which collection is replayed; a property of
            // any other type does nothing.
            switch (dataTaskRef.Property)
            {
                case ShapeSizesChangeType data:
                {
                    switch (data)
                    {
                        case ShapeSizesChangeType.Added:
                        {
                            // An entry without a new value, or with a value of another type, is
                            // skipped.
                            if (dataTaskRef is not IDataTaskRef<IShapeSize> { NewValue: { } add }) break;

                            // The Undo path reuses the public methods, so those methods run
                            // their usual side effects, such as notifications and recording
                            // through ExecuteDataTaskElement, again.
                            if (processType == ProcessType.Undo) { _ = RemoveShapeSizeWithUnsedShapes(add); }
                            else { AddShapeSize(add); }

                            break;
                        }

                        case ShapeSizesChangeType.Removed:
                        {
                            if (dataTaskRef is not IDataTaskRef<IShapeSize> { OldValue: { } remove }) break;

                            if (processType == ProcessType.Undo) { AddShapeSize(remove); }
                            else { _ = RemoveShapeSizeWithUnsedShapes(remove); }

                            break;
                        }
                        default: throw new EnumValueUnknownException();
                    }

                    break;
                }

                // Pattern elements are changed on the dictionary directly, not through
                // AddPatternElement or RemovePatternElement, so the replay makes no new record, no
                // index reassignment and no modified mark.
                case ShapePatternElementChangeType data:
                {
                    IPatternElementData patternElementData = null;

                    // The initial value only matters if neither branch sets it, and then
                    // patternElementData stays null and nothing is fired.
                    var notificationType = PatternElementsCollectionChangeType.Added;
                    switch (data)
                    {
                        case ShapePatternElementChangeType.Added:
                        {
                            if (dataTaskRef is not IDataTaskRef<Tuple<Key16, IPatternElementData>> { NewValue: { } add }) break;

                            // Undoing an Added entry removes the key and fires Removed; redoing
                            // puts the element back under its recorded key, replacing any element
                            // already stored there.
                            if (processType == ProcessType.Undo) { _ = _patternElements.Remove(add.Item1); notificationType = PatternElementsCollectionChangeType.Removed; }
                            else { _patternElements[add.Item1] = add.Item2; notificationType = PatternElementsCollectionChangeType.Added; }

                            patternElementData = add.Item2;

                            break;
                        }

                        case ShapePatternElementChangeType.Removed:
                        {
                            if (dataTaskRef is not IDataTaskRef<Tuple<Key16, IPatternElementData>> { OldValue: { } remove }) break;

                            // Undoing a Removed entry restores the element under the key it had
                            // before removal.
                            if (processType == ProcessType.Undo) { _patternElements[remove.Item1] = remove.Item2; notificationType = PatternElementsCollectionChangeType.Added; }
                            else { _ = _patternElements.Remove(remove.Item1); notificationType = PatternElementsCollectionChangeType.Removed; }

                            patternElementData = remove.Item2;

                            break;
                        }
                        default: throw new EnumValueUnknownException();
                    }

                    // Skipped when the entry carried no value, so nothing is published or fired.
                    if (patternElementData != null)
                    {
                        if (TeamMember.CurrentTeamMember != null)
                        {
                            EventAggregator.Publish(new ShapeDataChangedMessage(this, notificationType == PatternElementsCollectionChangeType.Added ? ShapeDataChangedMessage.ChangeKind.PatternElementAdded : ShapeDataChangedMessage.ChangeKind.PatternElementRemoved, patternElementData), true, "ShapeData->Process->PublishShapeDataChangedMessage");
                        }
                        OnPatternElementsCollectionChanged(notificationType, patternElementData);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// An entry is only offered when a TransactionManager instance exists; that manager then
        /// keeps it only if a transaction is open.
        /// </summary>
        private void ExecuteDataTaskElement<T>(T oldValue, T newValue, Enum data) =>
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, oldValue, newValue, data);

        /// <summary>
        /// The new single shape is linked to this shape but added to no size, so its key does not
        /// enter SingleShapeIndexes.
        /// </summary>
        public ISingleShape CreateSingleShape()
        {
            var singleShape = new SingleShape(this);
            singleShape.SetValuesInDependencyOfShapeProperties(MetaData);
            return singleShape;
        }

        public ISingleShape CreateSingleShape(IShapeSize size)
        {
            // A size that this shape does not own yields null, and nothing is created.
            if (!((IEnumerable<IShapeSize>)_shapeSizes).Contains(size)) { return null; }

            var result = new SingleShape(this);
            result.SetValuesInDependencyOfShapeProperties(MetaData);
            ((ShapeSize)size).AddSingleShape(result);
            return result;
        }

        public IShapeSize AddShapeSizeKey(String name)
        {
            // A null or empty name never matches, so a new unnamed size is made; otherwise the
            // first size with that name is returned, and a new one is added only when none has it,
            // so two calls with "M" return the same size.
            return (String.IsNullOrEmpty(name) ? null : ShapeSizes.FirstOrDefault(size => size.Name == name)) ?? CreateShapeSize(name);
        }

        public IShapeSize CreateShapeSize(String name = null)
        {
            // The size goes through AddShapeSize, so it is recorded, published and announced
            // before being returned.
            var result = new ShapeSize(this);
            if (!String.IsNullOrEmpty(name)) { result.Name = name; }
            AddShapeSize(result);
            return result;
        }

        public Boolean RemoveShapeSizeWithUnsedShapes(IShapeSize shapeSize)
        {
            // Returns false and changes nothing when the size is not in this shape or any of its
            // single shapes is in use.
            if (((IEnumerable<IShapeSize>)_shapeSizes).Contains(shapeSize))
            {
                if (!shapeSize.SingleShapes.Any(singleShape => singleShape.IsUsed))
                {
                    // Recorded with the size as old value before the list changes, so Process can
                    // add it back on undo.
                    ExecuteDataTaskElement(shapeSize, null, ShapeSizesChangeType.Removed);
                    _ = _shapeSizes.Remove((ShapeSize)shapeSize);
                    // Frees the single shapes' keys so that GetUniqueSingleShapeKey and later
                    // additions can use them again.
                    foreach (var singleShape in shapeSize.SingleShapes) { _ = SingleShapeIndexes.Remove(singleShape.MetaData.Key); }
                    if (TeamMember.CurrentTeamMember != null)
                    {
                        EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.ShapeSizeRemoved, shapeSize), true, "ShapeData->RemoveShapeSizeWithUnsedShapes->PublishShapeDataChangedMessage");
                    }
                    OnShapeizesCollectionChanged(ShapeSizesChangeType.Removed, shapeSize);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every size in order and compares the numeric key; null when no single shape has
        /// it.
        /// </summary>
        public ISingleShape GetSingleShape(Key16 key) => GetSingleShapesOfAllGroups().FirstOrDefault(shape => shape.MetaData.Key.Key == key.Key);

        public IEnumerable<IShapeSize> ShapeSizes => _shapeSizes.AsEnumerable();

        public IShapeSize GetShapeSize(Guid id) => _shapeSizes.FirstOrDefault(initialSize => initialSize.Id == id);

        /// <summary>
        /// Lazy: sizes are walked in list order at enumeration time, so changing _shapeSizes during
        /// the walk makes the List enumerator throw.
        /// </summary>
        public IEnumerable<ISingleShape> GetSingleShapesOfAllGroups()
        {
            foreach (var shapeSize in _shapeSizes)
            {
                foreach (var singleShape in ((IShapeSize)shapeSize).SingleShapes) { yield return singleShape; }
            }
        }

        /// <summary>
        /// Returns the lowest key from 1 up that no single shape uses: sorted keys, with a zero key
        /// appended as a stop, are compared with a counter starting at 1. For keys 1, 2 and 4 the
        /// list is 1, 2, 4, 0 and the counter differs at 3, giving 3; for keys 1 and 2 the appended
        /// 0 differs from 3, giving 3; with no single shapes the result is 1.
        /// </summary>
        public Key16 GetUniqueSingleShapeKey()
        {
            var sortedKeys = GetSingleShapesOfAllGroups().OrderBy(shape => shape.MetaData.Key).Select(shape => shape.MetaData.Key).ToList();
            // The zero stop makes the loop return one past the last key when the keys have no gap.
            sortedKeys.Add(new Key16(ushort.MinValue));
            ushort count = ushort.MinValue + 1;

            foreach (var key in sortedKeys)
            {
                if (key.Key != count) { return new Key16(count); }
                ++count;
            }
            // Reached only when every key in the list matched the counter.
            throw new UniqueKeyNotCreatableException("There could not be found a unique singleShape key");
        }

        private void AddShapeSize(IShapeSize shapeSize)
        {
            // Used by CreateShapeSize and Process; this path does not mark the shape modified.
            _shapeSizes.Add((ShapeSize)shapeSize);
            foreach (var singleShape in shapeSize.SingleShapes)
            {
                // A single shape key may be used once across all sizes; a repeated key throws
                // InvalidOperationException.
                if (!SingleShapeIndexes.Add(singleShape.MetaData.Key)) { throw new InvalidOperationException("The single shape index is already in use."); }
            }
            // A null old value marks this as an Added entry, which Process undoes by removal.
            ExecuteDataTaskElement(null, shapeSize, ShapeSizesChangeType.Added);
            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.ShapeSizeAdded, shapeSize), true, "ShapeData->AddShapeSize->PublishShapeDataChangedMessage");
            }
            OnShapeizesCollectionChanged(ShapeSizesChangeType.Added, shapeSize);
        }
        #endregion
        #region IPatternElementsDataPresenter Members

        [ThreadSafe]
        public IEnumerable<IPatternElementData> PatternElements
        {
            // The lock only covers fetching the dictionary's live value view; callers enumerate it
            // after the lock is released.
            get { lock (_patternElements) { return _patternElements.Values; } }
        }

        [ThreadSafe]
        public IEnumerable<Key16> PatternElementContainerIndexes
        {
            get { lock (_patternElements) { return _patternElements.Keys; } }
        }

        [ThreadSafe]
        public Boolean AddPatternElement(IPatternElementData element)
        {
            lock (_patternElements)
            {
                // The listener is set before the index check, so it is set even when the early
                // return below leaves the stored element in place.
                DataObjectInterlinker.SetObjectListener(element, this);
                // A key clash with the same element id counts as already added: true comes back at
                // once with no thumbnail, record or notification. A clash with another id clears
                // the index so that a new key is chosen below.
                if (_patternElements.ContainsKey(((PatternElementData)element).Index))
                {
                    if (((PatternElementData)_patternElements[((PatternElementData)element).Index]).Id == ((PatternElementData)element).Id) { return true; }
                    ((PatternElementData)element).Index = Key16.Empty;
                }

                // Picks the lowest free key from 1 up: with keys 1, 2 and 5 taken the element gets
                // 3.
                if (((PatternElementData)element).Index.Key == 0)
                {
                    ushort counter = 1;
                    while (_patternElements.Keys.Any(k => k.Key == counter))
                    {
                        ++counter;
                    }
                    ((PatternElementData)element).Index = new Key16(counter);
                }

                _patternElements[((PatternElementData)element).Index] = element;
            }

            // The thumbnail is made on the UI dispatcher's thread; from another thread, Invoke
            // blocks until it has run there.
            if (!_isLoading)
            {
                if (Application.Current?.Dispatcher is { } dispatcher && !dispatcher.CheckAccess())
                {
                    dispatcher.Invoke(new Action(element.UpdateThumbnail));
                }
                else { element.UpdateThumbnail(); }
                SetModified();

                // Recorded with the element's final index, so Process can undo by that key.
                ExecuteDataTaskElement(null, Tuple.Create(((PatternElementData)element).Index, element), ShapePatternElementChangeType.Added);
                if (TeamMember.CurrentTeamMember != null)
                {
                    EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.PatternElementAdded, element), true, "ShapeData->AddPatternElement->PublishShapeDataChangedMessage");
                }
                OnPatternElementsCollectionChanged(PatternElementsCollectionChangeType.Added, element);
            }
            return true;
        }

        [ThreadSafe]
        public IPatternElementData GetPatternElement(Key16 key) => !_patternElements.ContainsKey(key) ? null : _patternElements[key];

        [ThreadSafe]
        public Boolean RemovePatternElement(Key16 key)
        {
            // Returns false for an unknown key; otherwise the removal is recorded with key and
            // element so undo can restore the element under the same key.
            if (!_patternElements.ContainsKey(key)) { return false; }
            var element = _patternElements[key];
            _ = _patternElements.Remove(key);

            ExecuteDataTaskElement(Tuple.Create(key, element), null, ShapePatternElementChangeType.Removed);
            SetModified();
            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.PatternElementRemoved, element), true, "ShapeData->RemovePatternElement->PublishShapeDataChangedMessage");
            }
            OnPatternElementsCollectionChanged(PatternElementsCollectionChangeType.Removed, element);
            return true;
        }

        [ThreadSafe]
        public void RemovePatternElement(IPatternElementData element)
        {
            // Matches by reference, not by id, and removes only the first entry holding the
            // element; the method returns right after the removal, so the loop does not continue
            // over the changed dictionary.
            foreach (var item in _patternElements)
            {
                if (item.Value != element) { continue; }
                _ = _patternElements.Remove(item.Key);

                ExecuteDataTaskElement(Tuple.Create(item.Key, item.Value), null, ShapePatternElementChangeType.Removed);
                SetModified();
                if (TeamMember.CurrentTeamMember != null)
                {
                    EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.PatternElementRemoved, element), true, "ShapeData->RemovePatternElement->PublishShapeDataChangedMessage");
                }
                OnPatternElementsCollectionChanged(PatternElementsCollectionChangeType.Removed, element);
                return;
            }
        }
        #endregion
        #region IKnittingElementsDataPresenter Members

        [ThreadSafe]
        public IEnumerable<IKnittingElementHost> KnittingElementHosts
        {
            get { lock (_knittingElementHosts) { return _knittingElementHosts.Values; } }
        }

        [ThreadSafe]
        public IEnumerable<FKey16> KnittingElementIndexes
        {
            get { lock (_knittingElementHosts) { return _knittingElementHosts.Keys; } }
        }

        [ThreadSafe]
        public Boolean AddKnittingElement(IKnittingElementData element)
        {
            lock (_knittingElementHosts)
            {
                // Refuses when 65536 hosts are already stored, the index is zero, or the index is
                // taken; false then, and nothing is stored or announced.
                if (_knittingElementHosts.Count >= 65536) { return false; }

                if (((KnittingElementData)element).Index.Key == 0) { return false; }
                if (_knittingElementHosts.ContainsKey(((KnittingElementData)element).Index)) { return false; }

                // Unlike in AddPatternElement, the listener is set only after every check has
                // passed.
                DataObjectInterlinker.SetObjectListener(element, this);

                // Each element gets its own host, and the dictionary stores the host.
                KnittingElementHost host = new();
                host.KnittingElement = element;
                _knittingElementHosts[((KnittingElementData)element).Index] = host;
            }
            if (!_isLoading)
            {
                // From a non-UI thread a task waits 100 ms and then queues the thumbnail on the
                // dispatcher without waiting for it; on the UI thread the thumbnail is made at
                // once.
                if (Application.Current?.Dispatcher is { } dispatcher && !dispatcher.CheckAccess())
                {
                    _ = Task.Factory.StartNew(() =>
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(100));
                        _ = Application.Current.Dispatcher.BeginInvoke(new Action(((IRegionizedKnittingElementData)element).UpdateThumbnail));
                    });
                }
                else { ((IRegionizedKnittingElementData)element).UpdateThumbnail(); }
                SetModified();

                // No transaction entry is written for knitting elements, and Process has no case
                // for them.
                if (TeamMember.CurrentTeamMember != null)
                {
                    EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.KnittingElementAdded, element), true, "ShapeData->AddKnittingElement->PublishShapeDataChangedMessage");
                }
                OnKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Added, element);
            }
            return true;
        }

        public Boolean ReplaceKnittingElement(IKnittingElementData element)
        {
            // Needs a nonzero index that some host already uses; the old host is removed, a new
            // host wraps the element under the same key, and the change is announced as Added
            // without a team message.
            if (((KnittingElementData)element).Index.Key == 0) { return false; }
            if (!_knittingElementHosts.Any(pair => pair.Key.Key == ((KnittingElementData)element).Index.Key)) { return false; }

            DataObjectInterlinker.SetObjectListener(element, this);
            KnittingElementHost host = new();
            host.KnittingElement = element;

            _ = _knittingElementHosts.Remove(((KnittingElementData)element).Index);
            _knittingElementHosts[((KnittingElementData)element).Index] = host;
            SetModified();

            OnKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Added, host.KnittingElement);

            return true;
        }

        public IRegionizedKnittingElementData GetRegionizedKnittingElement(FKey16 key, Boolean updateThumbnail = true)
        {
            // The key packs a host key and a region: the low four bits are the region and the rest
            // the host key, so 0x1234 looks up host 0x1230 with region 4.
            var hostKey = new FKey16((UInt16)(key.Key & 0xFFF0));
            var region = (SourceRegion)(UInt16)(key.Key & 0x000F);
            if (_knittingElementHosts.ContainsKey(hostKey))
            {
                var host = _knittingElementHosts[hostKey];
                var id = KnittingElementRegions.ResolveRegion(region);
                // When the host has nothing for the resolved region, the host's own knitting
                // element is returned instead.
                var result = host.GetRegionizedKnittingElement(id, updateThumbnail);
                return result ?? (IRegionizedKnittingElementData)host.KnittingElement;
            }
            return null;
        }

        public IKnittingElementHost GetKnittingElementHost(FKey16 key)
        {
            if (_knittingElementHosts.ContainsKey(key)) { return _knittingElementHosts[key]; }
            return null;
        }

        public IKnittingElementHost GetKnittingElementHost(UnionKeyOrId uki)
        {
            // A key is looked up directly; otherwise the hosts are searched for an element with
            // the same id, giving null when none matches.
            if (uki.IsKey) { return GetKnittingElementHost(uki.Key); }

            var result = _knittingElementHosts.FirstOrDefault(kv => ((KnittingElementData)kv.Value.KnittingElement).Id == uki.Id).Value;
            if (result != null) { return result; }
            return null;
        }

        public void RemoveKnittingElement(FKey16 key)
        {
            // Unknown keys are ignored; SetModified runs only after the event has been fired.
            if (!_knittingElementHosts.ContainsKey(key)) { return; }
            IKnittingElementHost element = _knittingElementHosts[key];
            _ = _knittingElementHosts.Remove(key);

            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.KnittingElementRemoved, element.KnittingElement), true, "ShapeData->RemoveKnittingElement->PublishShapeDataChangedMessage");
            }
            OnKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Removed, element.KnittingElement);
            SetModified();
        }

        public void RemoveKnittingElement(IKnittingElementData element)
        {
            // Matches by id, so a different object with the same id removes the stored element;
            // the loop returns right after the removal.
            foreach (var item in _knittingElementHosts)
            {
                if (((KnittingElementData)item.Value.KnittingElement).Id != ((KnittingElementData)element).Id) { continue; }
                _ = _knittingElementHosts.Remove(item.Key);
                if (TeamMember.CurrentTeamMember != null)
                {
                    EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.KnittingElementRemoved, element), true, "ShapeData->RemoveKnittingElement->PublishShapeDataChangedMessage");
                }
                OnKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Removed, element);
                SetModified();
                return;
            }
        }

        public FKey16 FindKnittingElement(IKnittingElementData element)
        {
            // Returns FKey16.Empty when no host holds an element with that id.
            foreach (var item in _knittingElementHosts)
            {
                if (((KnittingElementData)item.Value.KnittingElement).Id != ((KnittingElementData)element).Id) { continue; }
                return item.Key;
            }
            return FKey16.Empty;
        }
        #endregion
        #region ICleanup Members

        public void Cleanup()
        {
            lock (this)
            {
                // Only a shape without a Presenter deletes its working folder; a nested shape
                // leaves it alone.
                if (Presenter == null)
                {
                    if (Directory.Exists(WorkingDirectory))
                    {
                        FileSystemHelper.DeleteDirectory(WorkingDirectory);
                    }
                }
            }
        }
        #endregion
        #region ILanvemexCloneable<IShapeData> Members

        public IShapeData LanvemexClone()
        {
            // Copies the shape by saving it to XML with the latest schema and loading that XML
            // into a new object.
            var schema = new StorageSchema();
            _ = schema.LoadLatestSchema();
            var savedRef = new XElement(nameof(ShapeData));
            _ = Save(schema, savedRef);

            // _isLoading is set on the copy before Load, so the element additions below create no
            // thumbnails, modified marks or notifications.
            var result = new ShapeData { _isLoading = true };

            _ = result.Load(savedRef);
            // Save writes no knitting or pattern elements, so each is cloned and added to the copy
            // separately.
            foreach (var knittingElementHost in _knittingElementHosts.Values)
            {
                _ = result.AddKnittingElement(knittingElementHost.KnittingElement.LanvemexClone());
            }

            foreach (var patternElement in _patternElements.Values)
            {
                _ = result.AddPatternElement(patternElement.LanvemexClone());
            }
            // The copy stands alone even when the source is nested.
            result.Presenter = null;
            result._isLoading = false;

            return result;
        }
        #endregion
        #region Events

        /// <summary>
        /// Handlers are kept in WeakEvent objects and raised by the On...CollectionChanged helpers
        /// with this shape as sender.
        /// </summary>
        public event EventHandler<EventArgs<PatternElementsCollectionChangeType, IPatternElementData>> PatternElementsCollectionChanged
        {
            add { _patternElementsCollectionChangeEvent.Add(value); }
            remove { _patternElementsCollectionChangeEvent.Remove(value); }
        }

        public event EventHandler<EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>> KnittingElementsCollectionChanged
        {
            add { _knittingElementsCollectionChangeEvent.Add(value); }
            remove { _knittingElementsCollectionChangeEvent.Remove(value); }
        }

        public event EventHandler<EventArgs<ShapeSizesChangeType, IShapeSize>> ShapeSizesCollectionChanged
        {
            add { _shapeSizesCollectionChangeEvent.Add(value); }
            remove { _shapeSizesCollectionChangeEvent.Remove(value); }
        }
        #endregion
        #region Properties

        /// <summary>
        /// The live set is handed out, so callers can change the keys directly.
        /// </summary>
        public HashSet<Key16> SingleShapeIndexes => _singleShapeIndexes;

        public IShapeDataPresenter Presenter { get => _presenter; set => _presenter = value; }
        public IEnumerable<IDefaultLayout> PrintLayouts => _printLayouts;
        public void ResetPrintLayout(String paperId)
        {
            // Removes only the first layout with that paper id; an unknown id is ignored.
            var printLayout = _printLayouts.FirstOrDefault(defaultLayout => defaultLayout.PaperId == paperId);
            if (printLayout is not null)
            {
                _ = _printLayouts.Remove(printLayout);
            }
        }

        /// <summary>
        /// Default Print-Layout erstellen
        /// </summary>
        /// <returns></returns>
        public IDefaultLayout CreatePrintLayout()
        {
            // The layout is stored at once, so Save writes it as an s5 node.
            var result = new A.DefaultLayout(this);
            _printLayouts.Add(result);
            return result;
        }

        public IMeasurementFreeText MeasurementFreeText => _measurementFreeText;
        public IImagePool ImagePool => _currentAppImages;
        /// <summary>
        /// A nested shape answers from its presenter only when that presenter is an IPatternData;
        /// otherwise the local flag is read.
        /// </summary>
        public Boolean IsModified => Presenter is IPatternData patternData ? patternData.IsModified : _isModified;

        public void ResetModify()
        {
            // A nested shape does nothing here; only a standalone shape clears its flag and
            // publishes the change.
            if (Presenter is not null) return;
            _isModified = false;
            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new InfoModifiedMessage<IShapeData>(this, false), true, "ShapeData->ResetModify->PublishInfoModifiedMessage");
            }
        }

        public void SetModified()
        {
            // A nested shape hands the call to its presenter; a standalone one publishes only on
            // the change from false to true, so repeated calls send one message.
            if (Presenter is not null) { Presenter.SetModified(); return; }
            if (_isModified) return;
            _isModified = true;
            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new InfoModifiedMessage<IShapeData>(this, true), true, "ShapeData->SetModified->PublishInfoModifiedMessage");
            }
        }
        #region ITableDataPresenter Members

        public Boolean CanCreateTable(TableKind kind)
        {
            // Lists the table kinds a shape may hold; every other kind returns false.
            return kind switch
            {
                TableKind.MachineConfig or TableKind.Color or TableKind.PlatingColor or TableKind.YarnToColorAssignment
              or TableKind.TranslationMemory or TableKind.Yarn or TableKind.StitchLength or TableKind.PreSetting or TableKind.ShapeMark or TableKind.YarnTension or TableKind.ShapeLine => true,
                _ => false,
            };
        }

        public ITableData Tables => _tableData;

        public ITableData EffectiveTables
        {
            get
            {
                // A standalone shape uses its own tables; a nested shape uses its presenter's,
                // which must be an ITableDataPresenter or the cast throws.
                if (!IsLocalized) { return _tableData; }
                return ((ITableDataPresenter)Presenter).Tables;
            }
        }

        /// <summary>
        /// Both lookups go through EffectiveTables, so a nested shape reads its presenter's tables.
        /// </summary>
        public ITableRefStitchLength TableStitchLength => EffectiveTables.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);

        public ITableRefYarn TableYarn => EffectiveTables.TableOfRef<ITableRefYarn>(TableKind.Yarn);
        #endregion

        /// <summary>
        /// Zugriff auf das Gradation-Objekt
        /// </summary>
        public IGradingData Grading
        {
            get => _gradingData;
            // Only a GradingData value can be assigned; any other IGradingData makes the cast
            // throw.
            private set => _gradingData = (GradingData)value;
        }

        public Boolean IsTELROZO
        {
            // Chooses the recovery file extension in SaveTopLevelDataOnFailure and the thumbnail
            // source in GenerateMetaBlock; LoadFile resets it to false before reading.
            get => _isTelrozo;
            set => _isTelrozo = value;
        }

        public Guid ShapeUsageType { get; set; }

        public TemplateType TemplateType { get; set; }

        public int SavSeams { get; set; }

        public ShapeGarment Garment { get; } = new ShapeGarment();

        public UnionKeyOrId UnionKeyOrId { get; set; }

        public string NameRule { get; set; }

        public Lanvemex.Components.Data.IO.StringSerializable ImportedFileInfo { get; set; }

        public string ImportedFileInfoContent { get; set; }

        /// <summary>
        /// Names the fabric pieces after their materials: the shape holds no material pool here, so
        /// every piece keeps its name.
        /// </summary>
        public void UpdatePieceNameBasedOnMaterialsPool()
        {
        }

        public Guid Category { get; set; }

        public ParDimensioning ParDimensioning { get; } = new ParDimensioning();

        public ShapeDesign DesignViewModel { get; } = new ShapeDesign();

        /// <summary>
        /// Zugriffsmöglichkeit auf die MetaDatas
        /// </summary>
        IMetaDataRef IMetaDataRefPresenter.MetaData => _metaData;

        public IShapeMetaData MetaData => _metaData;

        public Boolean IsImported => _isTelrozoImport;

        /// <summary>
        /// Leaves IsImported and all other state unchanged.
        /// </summary>
        public void SetImportComplete() { }

        /// <summary>
        /// Being nested means having a Presenter.
        /// </summary>
        public Boolean IsLocalized => Presenter != null;

        /// <summary>
        /// Neues ShapeDate-Objekt erzeugen
        /// </summary>
        public void CreateShape()
        {
            // Clears the TELROZO flag, resets the metadata to fresh timestamps and creates the
            // working folder.
            IsTELROZO = false;
            ResetMetaData();
            FileSystemHelper.CreateDirectory(WorkingDirectory);
        }

        /// <summary>
        /// Neues, defaultmäßiges nChain ShapeData erstellen
        /// </summary>
        public void CreateGradientShape()
        {
            IsTELROZO = false;
            // Existing grading data is kept; only missing grading data is created.
            if (Grading == null)
            {
                Grading = new GradingData(this);
            }
            ResetMetaData();

            // IOException and UnauthorizedAccessException are swallowed; SaveFile and LoadFile
            // create the folder again when they need it.
            try
            {
                _ = Directory.CreateDirectory(WorkingDirectory);
            }
            catch (IOException) { /* NOP */ }
            catch (UnauthorizedAccessException) { /* NOP */ }
        }

        public void CreateGradientShapeFromSource(IShapeData sourceShapeData)
        {
            // Requires the source to have grading data; the clone is then filled by Fill with this
            // shape.
            Grading = sourceShapeData.Grading.LanvemexClone();
            ((GradingData)Grading).Fill(this);

            try
            {
                _ = Directory.CreateDirectory(WorkingDirectory);
            }
            catch (IOException) { /* NOP */ }
            catch (UnauthorizedAccessException) { /* NOP */ }
        }

        /// <summary>
        /// Neues ShapeData für den Stufenalgorithmusimport
        /// </summary>
        public void CreateImportShape()
        {
            // Only this method sets the imported flag; the metadata gets fresh timestamps but,
            // unlike in ResetMetaData, is not cleared first.
            _isTelrozoImport = true;
            _metaData.SetValues(new ShapeMetaDataValues
            {
                Creation = DateTime.Now,
                LastModification = DateTime.Now,
                LastModificationHistroyType = HistoryClassification.None,
                ModificationHistroy = string.Empty
            });
            FileSystemHelper.CreateDirectory(WorkingDirectory);
        }

        /// <summary>
        /// Creates the grading data where the shape has none yet.
        /// </summary>
        public void EnsureGradingData()
        {
            if (_gradingData == null) { _gradingData = new GradingData(this); }
        }

        /// <summary>
        /// Gives each single shape whose id is empty or repeats that of another a new one, so the
        /// template's single shapes can be told apart.
        /// </summary>
        public void GuaranteeUniqueIds(String templateId)
        {
            // For ids A, A and empty, the result is A, a new id and another new id; the first
            // holder of an id keeps it.
            var ids = new HashSet<Guid>();
            foreach (var singleShape in _shapeSizes.SelectMany(size => size.SingleShapes))
            {
                if (singleShape.MetaData.Id == Guid.Empty || !ids.Add(singleShape.MetaData.Id))
                {
                    singleShape.MetaData.Id = Guid.NewGuid();
                    _ = ids.Add(singleShape.MetaData.Id);
                }
            }
        }

        /// <summary>
        /// The shape's identity in its image pool's file names: made once for the shape.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        /// <summary>
        /// The preview picture's path in the working folder (the metadata's HasPreviewFile).
        /// </summary>
        internal String PreviewFilePath => String.Concat(WorkingDirectory, PreviewFileName);

        public void ResetMetaData()
        {
            // Clears the metadata, then sets creation and last modification to now with an empty
            // history.
            _metaData.ResetMetaData();

            _metaData.SetValues(new ShapeMetaDataValues
            {
                Creation = DateTime.Now,
                LastModification = DateTime.Now,
                LastModificationHistroyType = HistoryClassification.None,
                ModificationHistroy = string.Empty
            });
        }
        /// <summary>
        /// Subscribed in the constructor to the metadata's Changed event.
        /// </summary>
        private void OnMetaDataValuesChanged(Object source, EventArgs<ShapeMetaDataValuesProperties> args)
        {
            if (TeamMember.CurrentTeamMember != null)
            {
                EventAggregator.Publish(new ShapeDataChangedMessage(this, ShapeDataChangedMessage.ChangeKind.MetaDataChange, args.Argument), true, "ShapeData->OnMetaDataValuesChanged->PublishShapeDataChangedMessage");
            }
            SetModified();
        }
        /// <summary>
        /// Each helper passes this shape as sender and packs the change type and item into the
        /// event arguments.
        /// </summary>
        private void OnKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType type, IKnittingElementData item) => _knittingElementsCollectionChangeEvent.FireEvent(new Object[] { this, new EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>(type, item) });
        private void OnPatternElementsCollectionChanged(PatternElementsCollectionChangeType type, IPatternElementData item) => _patternElementsCollectionChangeEvent.FireEvent(new Object[] { this, new EventArgs<PatternElementsCollectionChangeType, IPatternElementData>(type, item) });
        private void OnShapeizesCollectionChanged(ShapeSizesChangeType type, IShapeSize item) => _shapeSizesCollectionChangeEvent.FireEvent(new Object[] { this, new EventArgs<ShapeSizesChangeType, IShapeSize>(type, item) });

        private void SaveSingleToPng(Stream stream)
        {
            var allSingles = new List<BitmapSource>();
            // With no shape size, no previews are collected. Only
            // the single shapes of the first size are drawn.
            foreach (var shape in _shapeSizes.Take(1).SelectMany(size => size.SingleShapes))
            {
                if (shape.MetaData.ThumbnailImage != null)
                {
                    allSingles.Add((BitmapSource)shape.MetaData.ThumbnailImage);
                }
                // Stops at 12 thumbnails, the largest count the ratio table can lay out.
                if (allSingles.Count == _imageRatios.Length - 1) { break; }
            }
            // The grid is chosen by thumbnail count: 5 thumbnails pick 3 by 2, and none picks 1 by
            // 1.
            var ratio = _imageRatios[allSingles.Count];
            var scale = 1;

            // Each thumbnail gets a square cell of scale pixels: 1 for zero or one thumbnail, 2
            // for two, and 4 for three or more, so 5 thumbnails give a 12 by 8 bitmap.
            if (allSingles.Count >= 3)
            {
                scale = 4;
            }
            else if (allSingles.Count >= 2)
            {
                scale = 2;
            }

            var result = new System.Drawing.Bitmap(ratio.x * scale, ratio.y * scale, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            var graphics = Graphics.FromImage(result);
            // SourceCopy writes each thumbnail's pixels, alpha included, without blending them
            // with what is beneath.
            graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            var offSetY = 0;
            var offSetX = 0;

            foreach (var src in allSingles)
            {
                // Cells are filled row by row: with a 3 by 2 grid and scale 4, cells start at x 0,
                // 4 and 8 on the first row and at 0 and 4 on the second.
                graphics.DrawImage(BitmapFromSource(src), offSetX * scale, offSetY * scale, scale, scale);

                offSetX += 1;
                if (offSetX >= ratio.x)
                {
                    offSetX = 0;
                    offSetY += 1;
                }
            }

            result.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        }

        public static System.Drawing.Bitmap BitmapFromSource(BitmapSource bitmapsource)
        {
            // Copies the WPF bitmap's pixels into unmanaged memory and builds a GDI+ bitmap over
            // that memory.
            var width = bitmapsource.PixelWidth;
            var height = bitmapsource.PixelHeight;

            // Bytes per row, with bits per pixel rounded up to whole bytes: a width of 10 at 32
            // bits per pixel gives 10 times 4, 40.
            var stride = width * ((bitmapsource.Format.BitsPerPixel + 7) / 8);
            var ptr = Marshal.AllocHGlobal(height * stride);
            bitmapsource.CopyPixels(new Int32Rect(0, 0, width, height), ptr, height * stride, stride);

            // The pixels are read as premultiplied 32-bit ARGB whatever the source's format is.
            return new System.Drawing.Bitmap(width, height, stride, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, ptr);
        }

        private ShapeMetaBlock GenerateMetaBlock()
        {
            // Builds the block that SaveFile writes before the archive: timestamps, the TELROZO
            // flag, the last history entry's version and processor, one node per single shape with
            // its size name and dimensions, and a PNG thumbnail.
            var metaBlock = new ShapeMetaBlock
            {
                CreationTime = _metaData.Creation,
                LastTimestamp = _metaData.LastModification,
                IsTELROZO = IsTELROZO
            };

            var lastModHis = _metaData.ModificationHistory.LastOrDefault();
            if (lastModHis is not null)
            {
                metaBlock.LastVersion = lastModHis.Version;
                metaBlock.LastProcessor = lastModHis.Processor;
            }

            foreach (var shapeSize in _shapeSizes)
            {
                foreach (var singleShape in shapeSize.SingleShapes)
                {
                    metaBlock.AddSingleShapeMetaNode(singleShape.MetaData.Name, shapeSize.Name, singleShape.Width, singleShape.Height);
                }
            }

            // This branch reads _gradingData without a null check, so a TELROZO shape needs
            // grading data to be saved.
            if (IsTELROZO)
            {
                // For TELROZO shapes, the front grading image is preferred and the back image is used
                // only when the front one is missing.
                if (_gradingData.GradingDefinition.ImageSource1 != null)
                {
                    metaBlock.Thumbnail = ImageTools.ToPngBytes(_gradingData.GradingDefinition.ImageSource1);
                }
                else if (_gradingData.GradingDefinition.ImageSource2 != null)
                {
                    metaBlock.Thumbnail = ImageTools.ToPngBytes(_gradingData.GradingDefinition.ImageSource2);
                }
            }
            else if (_metaData.HasPreviewFile)
            {
                metaBlock.Thumbnail = ImageTools.ToPngBytes(ImageTools.LoadImage(String.Concat(WorkingDirectory, PreviewFileName)));
            }

            // When no other source gave an image, a grid of the first size's single shape
            // thumbnails is drawn instead.
            if (metaBlock.Thumbnail.Length == 0)
            {
                using var previewStream = new MemoryStream();
                SaveSingleToPng(previewStream);
                metaBlock.Thumbnail = previewStream.ToArray();
            }
            return metaBlock;
        }

        private void SaveGradientFile(String workingDir)
        {
            // Writes the substitutes this shape refers to into GradientData.xml in the given
            // folder; nothing is written when no allocation table is registered.
            var allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            if (allocationTable is null) { return; }

            var result = new HashSet<IFatSubstitute>();

            void AddSubstitute(UnionKeyOrId key, FatElementType elementType)
            {
                // Only references held by id are looked up; empty references and those held by key
                // are skipped.
                if (key.IsEmpty || !key.IsId) { return; }
                // A substitute is kept only when the element found under the id has the type this
                // reference expects; the set drops repeats, so a substitute used in many places is
                // written once.
                if (allocationTable.GetFatElement(key.Id) is IFatSubstitute substitute && substitute.ElementType == elementType)
                {
                    _ = result.Add(substitute);
                }
            }

            void AddOptionalSubstitute(UnionKeyOrId? key, FatElementType elementType)
            {
                if (key.HasValue) { AddSubstitute(key.Value, elementType); }
            }

            void AddReferenceSet(IShapeLineReferenceSet references)
            {
                AddSubstitute(references.ShapeLine, FatElementType.ShapeLine);
                AddSubstitute(references.StartOffsetShapeMark, FatElementType.StartOffsetShapeMark);
                AddSubstitute(references.EndOffsetShapeMark, FatElementType.EndOffsetShapeMark);
            }

            foreach (var shapeSize in ShapeSizes)
            {
                foreach (var singleShape in shapeSize.SingleShapes)
                {
                    foreach (var line in singleShape.ShapeLines)
                    {
                        AddOptionalSubstitute(line.ShapeLine.AssetId, FatElementType.ShapeLine);
                        AddOptionalSubstitute(line.ShapeMark.AssetId, FatElementType.ShapeMark);
                        AddOptionalSubstitute(line.StartOffsetShapeMark.AssetId, FatElementType.StartOffsetShapeMark);
                        AddOptionalSubstitute(line.EndOffsetShapeMark.AssetId, FatElementType.EndOffsetShapeMark);
                        AddOptionalSubstitute(line.ToleranceShapeLine.AssetId, FatElementType.ToleranceShapeLine);
                        AddOptionalSubstitute(line.AssetId, FatElementType.ShapeLineReference);
                    }

                    foreach (var mark in singleShape.ShapeMarks)
                    {
                        AddSubstitute(mark.AssetId, FatElementType.ShapeMark);
                    }

                    foreach (var shapeElement in singleShape.ShapeElements)
                    {
                        AddSubstitute(shapeElement.Reference.ShapeLine, FatElementType.ShapeElementShapeLine);
                        AddSubstitute(shapeElement.Reference.StartOffsetShapeMark, FatElementType.ShapeElementStartOffsetShapeMark);
                        AddSubstitute(shapeElement.Reference.EndOffsetShapeMark, FatElementType.ShapeElementEndOffsetShapeMark);
                    }
                }
            }

            // KnittingRanges, FabricPieces, Configuration and MeasurementParameter are read only
            // when Grading is set.
            if (_gradingData != null)
            {
                foreach (var knittingRange in Grading.KnittingRanges)
                {
                    // Only knitting ranges that refer to a host contribute their key.
                    if (knittingRange.IsHostReference)
                    {
                        AddSubstitute(knittingRange.Key, FatElementType.KnittingRange);
                    }
                }

                foreach (var fabricPiece in Grading.FabricPieces)
                {
                    AddSubstitute(fabricPiece.Image, FatElementType.Image);
                    AddSubstitute(fabricPiece.Offsets.ShapeLine, FatElementType.FabricPieceShapeLine);
                    AddSubstitute(fabricPiece.Offsets.StartOffsetShapeMark, FatElementType.FabricPieceStartOffsetShapeMark);
                    AddSubstitute(fabricPiece.Offsets.EndOffsetShapeMark, FatElementType.FabricPieceEndOffsetShapeMark);
                    // Both outline lines are collected under the same Outline type.
                    AddSubstitute(fabricPiece.Outline.S0ShapeLine, FatElementType.Outline);
                    AddSubstitute(fabricPiece.Outline.S1ShapeLine, FatElementType.Outline);
                }

                var configuration = _gradingData.Configuration;
                AddSubstitute(configuration.ShapeLineReference, FatElementType.ShapeLine);
                AddReferenceSet(configuration.Length);
                AddReferenceSet(configuration.Width);
                AddReferenceSet(configuration.Height);

                var defaultShapeLineValues = _gradingData.MeasurementParameter.DefaultShapeLineValues;
                AddSubstitute(defaultShapeLineValues.ShapeLineReference, FatElementType.ShapeLine);
                AddSubstitute(defaultShapeLineValues.ShapeMarkReference, FatElementType.ShapeMark);
                AddSubstitute(defaultShapeLineValues.StartOffsetShapeMarkReference, FatElementType.StartOffsetShapeMark);
                AddSubstitute(defaultShapeLineValues.EndOffsetShapeMarkReference, FatElementType.EndOffsetShapeMark);
                AddSubstitute(defaultShapeLineValues.TolerancePlusShapeLineReference, FatElementType.ToleranceShapeLine);
                AddSubstitute(defaultShapeLineValues.ToleranceMinusShapeLineReference, FatElementType.ToleranceShapeLine);
            }

            // LoadGradientFile reads the child nodes but not this version attribute.
            var root = new XElement(GradientRootName);
            root.SetAttributeValue(GradientVersionAttribute, "1.0");
            foreach (var substitute in result)
            {
                root.Add(substitute.SaveForExternalUsage());
            }
            root.Save(String.Concat(workingDir, GradientFileName));
        }

        private void LoadGradientFile(String path)
        {
            // Adds each substitute in the file to the allocation table under its parent, but only
            // when no element has its id yet, its parent id is not empty, and the parent found is
            // a folder; every other node is skipped without error.
            var allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            if (allocationTable is null) { return; }

            foreach (var node in XDocument.Load(path).Root.Elements())
            {
                // A fresh substitute instance comes from the factory for each node.
                var x = DependencyInjectionFactory.GetInstance<IFatSubstitute>();
                if (x.LoadExternalItem(node, out Guid parentId))
                {
                    if (allocationTable.GetFatElement(x.Id) == null)
                    {
                        if (!parentId.Equals(Guid.Empty))
                        {
                            if (allocationTable.GetFatElement(parentId) is IFatFolder parent)
                            {
                                _ = parent.AddSubstitute(x);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Properties

        public String WorkingDirectory
        {
            get
            {
                // Made once per object in the system temp folder from ShapeData_, a new Guid and a
                // separator; the trailing separator lets callers append file names with
                // String.Concat. Only the path is built here; the folder is not created.
                if (String.IsNullOrEmpty(_workingDirectory))
                {
                    _workingDirectory = String.Concat(Path.GetTempPath(), "ShapeData_", Guid.NewGuid(), Path.DirectorySeparatorChar);
                }
                return _workingDirectory;
            }
        }

        /// <summary>
        /// The one name that SaveTemporary writes and LoadTemporary looks for.
        /// </summary>
        public String ShapeFileName => String.Concat(ShapeFileBaseName, XmlFileExtension);
        #endregion
        #region Methods

        public void SaveTemporary(IStorageSchema schema, String workingDirectory)
        {
            // Writes the shape XML under an s6 root as ShapeData.xml in the given folder; a nested
            // shape writes only that file.
            var doc = new XDocument(new XDeclaration("1.0", "utf-8", string.Empty));
            doc.WriteHeader();
            doc.Add(Save(schema, new XElement(TagNames.s6.ToString())));
            doc.Save(String.Concat(workingDirectory, ShapeFileName));
            if (Presenter is null)
            {
                // External tables are written only when there are any.
                if (_tableData.ExternalTables.Length != 0) { _tableData.SaveExternalTables(schema, workingDirectory); }
                SaveGradientFile(workingDirectory);
                // The pattern elements are saved in parallel, so each one writes to its own file
                // in the folder. The element files an earlier open or save left there are deleted
                // first, so elements removed since are not zipped again and loaded back.
                foreach (var file in Directory.GetFiles(workingDirectory, "*.data")) { File.Delete(file); }
                // Each element's SaveTemporary runs on its own task, so the element files are
                // written concurrently.
                _ = Parallel.ForEach(_patternElements, parameters => parameters.Value.SaveTemporary(schema, workingDirectory));
            }
        }

        public Boolean LoadTemporary(String workingDirectory)
        {
            var path = String.Concat(workingDirectory, ShapeFileName);
            // Returns false when ShapeData.xml is missing, or when the external tables, the XML or
            // any element file fail to load; after the missing-file check every failure resets
            // _isLoading to false first.
            if (!File.Exists(path)) { return false; }

            _isLoading = true;
            // Order of reading: external tables, then the XML, then the element files, then the
            // optional gradient file.
            if (Presenter is null)
            {
                if (!_tableData.LoadExternalTables(workingDirectory))
                {
                    _isLoading = false;
                    return false;
                }
            }
            if (!Load(XDocument.Load(path).Root))
            {
                _isLoading = false;
                return false;
            }

            if (Presenter is null)
            {
                // Every .data file in the folder is read as a pattern element; with _isLoading
                // set, AddPatternElement stores it without thumbnail, record or notification and
                // may give it a new index on a key clash.
                var files = Directory.GetFiles(workingDirectory, "*.data");
                for (var i = 0; i < files.Length; ++i)
                {
                    var file = files[i];
                    var elementBase = new PatternElementData { Presenter = this };
                    if (!elementBase.LoadTemporaryFile(file))
                    {
                        _isLoading = false;
                        return false;
                    }
                    _ = AddPatternElement(elementBase);
                }
            }
            if (File.Exists(String.Concat(workingDirectory, GradientFileName))) { LoadGradientFile(String.Concat(workingDirectory, GradientFileName)); }

            _isLoading = false;
            return true;
        }

        public String SaveTopLevelDataOnFailure()
        {
            var saveFileName1 = Path.GetTempPath();
            var saveFileName2 = "ShapeData_Recovery";
            // The name is fixed, ShapeData_Recovery with .acx for TELROZO shapes and .ape
            // otherwise, so each call overwrites the last recovery file, and the path comes back
            // whether or not SaveFile succeeded.
            var saveFileName = String.Concat(saveFileName1, saveFileName2, IsTELROZO ? ".acx" : ".ape");
            _ = SaveFile(saveFileName);
            return saveFileName;
        }

        public Boolean SaveFile(String filename)
        {
            // Only a standalone shape can save; a nested one throws, which also applies to
            // SaveTopLevelDataOnFailure.
            if (Presenter is not null) { throw new LanvemexInvalidOperationException("Save file can be done only on TopLevelContainer."); }

            if (!Directory.Exists(WorkingDirectory)) { FileSystemHelper.CreateDirectory(WorkingDirectory); }

            var schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            _ = schema.LoadLatestSchema();
            // The running assembly's version is put in the metadata before the XML is written, so
            // the saved file carries it.
            _metaData.ProductVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Refreshes the working folder from the object; the archive below is built from that
            // folder.
            SaveTemporary(schema, WorkingDirectory);

            var metaBlock = GenerateMetaBlock();
            // The output goes to a temporary file first and is copied over the target only at the
            // end.
            var tempFileName = Path.GetTempFileName();
            using (var ms = new MemoryStream())
            using (var zip = new ZipFile())
            {
                zip.CompressionLevel = CompressionLevel.BestSpeed;

                // Only files at the top of the working folder go into the archive root, minus the
                // excluded name; subfolders are not included.
                var files = Directory.GetFiles(WorkingDirectory).Where(x => Path.GetFileName(x) != ExcludedFileName).ToArray();
                // Each entry is stamped with the current time rather than the file's own time.
                foreach (var file in files) { zip.AddFile(file, String.Empty).LastModified = DateTime.Now; }
                // A threshold of -1 turns off DotNetZip's parallel deflate.
                zip.ParallelDeflateThreshold = -1;

                zip.Save(ms);
                var buff = ms.ToArray();
                var telrozoBuff = new Byte[ms.Length];
                Array.Copy(buff, telrozoBuff, telrozoBuff.Length);

                Byte[] additionalDataBlock;
                Byte[] validBytes;
                using (var msMeta = new MemoryStream())
                {
                    metaBlock.Save(msMeta);
                    var length = msMeta.Length;
                    var msMetaData = msMeta.ToArray();
                    // Only the part of the meta stream from DecompressedMetaDataStartIndex on is
                    // kept: a 500-byte stream with a start index of 16 would give a 484-byte
                    // block.
                    additionalDataBlock = new Byte[length - ShapeMetaBlock.DecompressedMetaDataStartIndex];
                    Buffer.BlockCopy(msMetaData, ShapeMetaBlock.DecompressedMetaDataStartIndex, additionalDataBlock, 0, additionalDataBlock.Length);
                }

                // Sized to 64 bytes before the native call fills it, and written out as it is.
                validBytes = new Byte[64];
                // The zip buffer is passed by reference and may be changed in place, so the write
                // below must use telrozoBuff and not buff.
                CryptTelrozoFileEx(telrozoBuff, (UInt32)telrozoBuff.Length, additionalDataBlock, (UInt32)additionalDataBlock.Length, validBytes);
                // Layout of the output file: the 64 bytes from the native call, then the meta
                // block, then the archive bytes.
                using var wr = new BinaryWriter(File.Create(tempFileName));
                wr.Write(validBytes);
                wr.Write(additionalDataBlock);
                wr.Write(telrozoBuff);
            }

            try
            {
                // Copy and delete errors are traced and give false, and then the modified flag
                // stays set.
                File.Copy(tempFileName, filename, true);
                File.Delete(tempFileName);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
            ResetModify();

            return true;
        }

        public Boolean LoadFile(String filename)
        {
            // The file name and path are stored in the metadata, and the modified flag cleared,
            // even when loading returned false.
            FileSystemHelper.CreateDirectory(WorkingDirectory);

            var data = File.ReadAllBytes(filename);

            IsTELROZO = false;

            // A file starting with the two bytes 1 and 1 goes through the native routine first;
            // any other file is read as a plain zip archive.
            if (data[0] != 1 || data[1] != 1)
            {
                using var zip = ZipFile.Read(filename);
                ExtractArchive(zip, WorkingDirectory);
            }
            else
            {
                // The routine works on data in place, and the archive is then read from that same
                // array; any nonzero result throws LanvemexInvalidTelrozoFileException carrying
                // the code.
                var result = DeCryptTelrozoFile(data);
                if (result != 0) { throw new LanvemexInvalidTelrozoFileException("If you can decompress the file it isnt valid por telrozo file!Error code:" + result); }

                using var zip = ZipFile.Read(new MemoryStream(data));
                ExtractArchive(zip, WorkingDirectory);
            }

            var loaded = LoadTemporary(WorkingDirectory);

            _metaData.FileName = Path.GetFileName(filename);
            _metaData.FilePath = filename;
            ResetModify();
            return loaded;
        }

        private static void ExtractArchive(ZipFile zip, String targetDirectory)
        {
            // Each entry is resolved against the full target path, and one that would land outside
            // it, such as a name beginning with ../, throws InvalidDataException; entries before
            // it have already been extracted by then.
            var basePath = Path.GetFullPath(targetDirectory);
            // The trailing separator keeps a sibling folder whose name starts with the same text,
            // such as X2 next to X, from passing the prefix test.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)) { basePath += Path.DirectorySeparatorChar; }

            foreach (var entry in zip)
            {
                var destination = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                if (!destination.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException(String.Concat("Archive entry is outside the target directory: ", entry.FileName));
                }
                // Files already in the folder with the same name are overwritten.
                entry.Extract(targetDirectory, ExtractExistingFileAction.OverwriteSilently);
            }
        }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Writes the shape into targetNode for schema version 1 and returns it; version 0
            // writes nothing and returns null, and any other version throws.
            var version = schema.GetVersion(StorageComponent.ShapeData);
            if (version != 0)
            {
                // Each save resets creation and last modification to now with an empty history.
                _metaData.SetValues(new ShapeMetaDataValues
                {
                    Creation = DateTime.Now,
                    LastModification = DateTime.Now,
                    LastModificationHistroyType = HistoryClassification.None,
                    ModificationHistroy = String.Empty
                });
                // These are the v, mssv and schema attributes that Load checks.
                targetNode.SetAttribute(AttributeNames.v, version);
                targetNode.SetAttribute(AttributeNames.mssv, schema.MinimalSupportedSoftwareVersion);
                targetNode.SetAttribute(AttributeNames.schema, schema.SchemaVersion);
                if (version == 1)
                {
                    targetNode.Add(_metaData.Save(schema, new XElement(TagNames.ShapeData.ToString())));
                    if (_gradingData != null) { targetNode.Add(_gradingData.Save(schema, new XElement(TagNames.s0.ToString()))); }
                    // Sizes are written ordered by Index, not by list order.
                    foreach (var shapeSize in _shapeSizes.OrderBy(shape => shape.Index)) { targetNode.Add(shapeSize.Save(schema, new XElement(TagNames.s1.ToString()))); }
                    // An empty image pool and empty free text are left out; Load then keeps those
                    // parts as they were.
                    if (!_currentAppImages.IsEmpty) { targetNode.Add(_currentAppImages.Save(schema, new XElement(TagNames.s3.ToString()))); }
                    if (_measurementFreeText.Items.Any()) { targetNode.Add(_measurementFreeText.Save(schema, new XElement(TagNames.s4.ToString()))); }
                    foreach (var printLayout in _printLayouts) { targetNode.Add(printLayout.Save(schema, new XElement(TagNames.s5.ToString()))); }
                }
                else { throw new LanvemexInvalidOperationException(String.Concat(GetType().Name, " Invalid version ", version)); }
                return targetNode;
            }
            return null;
        }

        public Boolean Load(XElement node)
        {
            // Keeps the caller's loading state, so calls from LoadTemporary or LanvemexClone leave
            // _isLoading set on return.
            var wasLoading = _isLoading;
            if (!_isLoading) { _isLoading = true; }

            var versionAttribute = node.Attribute(AttributeNames.mssv.ToString());
            // The mssv attribute must be present and must not compare ordinally below 1.0, so 0.9
            // is rejected.
            if (versionAttribute is null || String.CompareOrdinal(versionAttribute.Value, MinimumFileVersion) < 0)
            {
                FileReport.AddError(node.Name.LocalName, AttributeNames.mssv, ErrorType.InvalidVersion, true);
                return false;
            }

            _metaData.FileVersion = versionAttribute.Value;

            // The schema checks run only when a schema attribute is present: it must be
            // compatible, and the file's mssv must not compare ordinally above the current one, so
            // 2.0 against 1.5 is reported as newer.
            if (node.Attribute(AttributeNames.schema.ToString()) is not null)
            {
                var schemaName = node.Attribute(AttributeNames.schema.ToString())?.Value;
                if (!StorageSchema.IsSchemaCompatible(schemaName))
                {
                    FileReport.AddError(node.Name.LocalName, AttributeNames.schema.ToString(), ErrorType.InvalidSchema, schemaName, true);
                    return false;
                }
                var currentSchema = new StorageSchema();
                if (String.Compare(_metaData.FileVersion, currentSchema.MinimalSupportedSoftwareVersion, StringComparison.Ordinal) > 0)
                {
                    FileReport.AddError(node.Name.LocalName, AttributeNames.schema.ToString(), ErrorType.NewerVersion, schemaName, true);
                    return false;
                }
            }

            // The single shape keys are rebuilt as the s1 nodes are read.
            _singleShapeIndexes.Clear();

            // When the v attribute yields no value, the load fails.
            var version = FatXmlExtensions.GetIntAttribute(node, AttributeNames.v);
            if (!version.HasValue)
            {
                _isLoading = wasLoading;
                return false;
            }

            if (version.Value == 1)
            {
                foreach (var subNode in node.Elements())
                {
                    // Child names that are not TagNames members are reported as warnings and
                    // skipped.
                    if (!Enum.TryParse(subNode.Name.LocalName, out TagNames tag))
                    {
                        FileReport.AddWarning(node.Name.LocalName, subNode.Name.LocalName, WarningType.UnknownNode);
                        continue;
                    }

                    switch (tag)
                    {
                        case TagNames.ShapeData:
                        {
                            if (_metaData.Load(subNode)) { continue; }
                            _isLoading = wasLoading;
                            return false;
                        }

                        case TagNames.s0:
                        {
                            // Grading data is made on first use; a failing grading node drops it
                            // again and fails the load.
                            if (_gradingData == null) { _gradingData = new GradingData(this); }
                            if (!_gradingData.Load(subNode)) { _isLoading = wasLoading; _gradingData = null; return false; }
                            // Files stored as version 1.0 with scaled measurements have each
                            // present stitch density add-on doubled, so 3 becomes 6; other files
                            // keep their values.
                            if (_metaData.FileVersion != LegacyFileVersion || !_gradingData.MeasurementParameter.IsScaled) { continue; }

                            foreach (var tableItemStitchDensity in _gradingData.TableStitchDensity)
                            {
                                if (tableItemStitchDensity.AddOn.HasValue)
                                {
                                    tableItemStitchDensity.AddOn = tableItemStitchDensity.AddOn.Value * 2;
                                }
                            }
                            continue;
                        }

                        case TagNames.s1:
                        {
                            var loadingSize = new ShapeSize(this);
                            if (!loadingSize.Load(subNode)) { _isLoading = wasLoading; return false; }

                            // A size with a new id is added as it is; if it claims index 0 while
                            // another size already has 0, it gets the current size count, so with
                            // sizes at 0 and 1 it gets 2.
                            if (_shapeSizes.All(size => size.Id != loadingSize.Id))
                            {
                                if (loadingSize.Index == 0)
                                {
                                    if (_shapeSizes.Any(size => size.Index == 0))
                                    {
                                        loadingSize.Index = _shapeSizes.Count;
                                    }
                                }
                                _shapeSizes.Add(loadingSize);
                                continue;
                            }

                            // A size whose id is already loaded is merged into the loaded one,
                            // single shape by single shape, matched by key.
                            var correctSize = _shapeSizes.First(size => size.Id == loadingSize.Id);
                            foreach (var singleShape in loadingSize.SingleShapes.Cast<SingleShape>())
                            {
                                if (correctSize.SingleShapes.Any(shape => shape.MetaData.Key.Key == singleShape.MetaData.Key.Key))
                                {
                                    var loadedSingleShape = correctSize.SingleShapes.First(shape => shape.MetaData.Key.Key == singleShape.MetaData.Key.Key);
                                    var loadingLines = singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
                                    var loadingMarks = singleShape.Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);
                                    var originalLines = loadedSingleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine);
                                    var originalMarks = loadedSingleShape.Tables.TableOfRef<ITableRefShapeMark>(TableKind.ShapeMark);

                                    // Shape lines of the incoming single shape overwrite loaded
                                    // lines with the same key; lines with new keys are created on
                                    // the loaded single shape first.
                                    foreach (var loadingLine in loadingLines)
                                    {
                                        ITableItemRefShapeLine targetLine;
                                        if (originalLines.ContainsKey(loadingLine.Key))
                                        {
                                            targetLine = originalLines[loadingLine.Key];
                                        }
                                        else
                                        {
                                            targetLine = originalLines.CreateItem();
                                            targetLine.Key = loadingLine.Key;
                                            _ = originalLines.Add(targetLine);
                                        }
                                        loadingLine.CopyTo(targetLine, true);
                                    }

                                    // The replacement is the first key of the loaded single shape
                                    // whose line has the Reference type; it stays Key16.Empty when
                                    // there is none.
                                    var replacementKey = Key16.Empty;
                                    foreach (var key in loadedSingleShape.ShapeLineKeys.ToArray())
                                    {
                                        if (originalLines.ContainsKey(key) && (ShapeLineType)originalLines[key].LineType == ShapeLineType.Reference)
                                        {
                                            replacementKey.Key = key.Key;
                                            break;
                                        }
                                    }

                                    // For each line key of the incoming single shape: a key whose
                                    // line type is None is replaced by the reference key, and a
                                    // key of any other type is removed from the loaded single
                                    // shape's key list.
                                    foreach (var key in singleShape.ShapeLineKeys.ToArray())
                                    {
                                        if (!originalLines.ContainsKey(key)) { continue; }
                                        if ((ShapeLineType)originalLines[key].LineType == ShapeLineType.None)
                                        {
                                            loadedSingleShape.ShapeLineKeys.Replace(key, replacementKey, true);
                                        }
                                        else
                                        {
                                            loadedSingleShape.ShapeLineKeys.Remove(key);
                                        }
                                    }

                                    // Marks with a known key are copied onto the loaded ones; new
                                    // marks are added as clones.
                                    foreach (var loadingMark in loadingMarks)
                                    {
                                        if (originalMarks.ContainsKey(loadingMark.Key))
                                        {
                                            loadingMark.CopyTo(originalMarks[loadingMark.Key], true);
                                        }
                                        else
                                        {
                                            _ = originalMarks.Add(loadingMark.LanvemexClone());
                                        }
                                    }
                                    continue;
                                }
                                // A single shape whose key the loaded size lacks is moved into
                                // that size.
                                _singleShapeIndexes.Clear();
                                correctSize.AddSingleShape(singleShape);
                            }

                            // After a merge the set holds only the keys of the merged size.
                            _singleShapeIndexes.Clear();
                            foreach (var singleShape in correctSize.SingleShapes)
                            {
                                _ = _singleShapeIndexes.Add(singleShape.MetaData.Key);
                            }
                            continue;
                        }

                        // s2 nodes are read past and ignored.
                        case TagNames.s2:
                            continue;

                        case TagNames.s3:
                        {
                            if (_currentAppImages.Load(subNode)) { continue; }
                            _isLoading = wasLoading;
                            return false;
                        }

                        case TagNames.s4:
                        {
                            if (_measurementFreeText.Load(subNode)) { continue; }
                            _isLoading = wasLoading;
                            return false;
                        }

                        case TagNames.s5:
                        {
                            var printLayout = new A.DefaultLayout(this);
                            if (!printLayout.Load(subNode)) { _isLoading = wasLoading; return false; }
                            _printLayouts.Add(printLayout);
                            continue;
                        }
                    }

                    // Reached only for parsed tags the switch does not handle, such as s6.
                    FileReport.AddWarning(node.Name.LocalName, tag.ToString(), WarningType.UnsupportedNode);
                }
            }
            else
            {
                // An unknown v value is reported as an error, but the load still returns true.
                FileReport.AddError(node.Name.LocalName, AttributeNames.v.ToString(), ErrorType.InvalidVersion, true);
            }
            _isLoading = wasLoading;
            return true;
        }
        #endregion
        #endregion
        #region Types

        /// <summary>
        /// Columns in x and rows in y of the preview grid.
        /// </summary>
        private struct ImageRatio
        {
            public readonly Int32 x;
            public readonly Int32 y;

            public ImageRatio(Int32 x, Int32 y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Member names are used as the XML attribute names, so renaming a member changes the file
        /// format.
        /// </summary>
        private enum AttributeNames
        {
            schema = 0,
            mssv = 1,
            v = 2
        }

        /// <summary>
        /// Member names are the XML element names, and Load parses child names back with
        /// Enum.TryParse, so renaming a member breaks reading older files.
        /// </summary>
        private enum TagNames
        {
            ShapeData = 0,
            s0 = 1,
            s1 = 2,
            s2 = 3,
            s3 = 4,
            s4 = 5,
            s5 = 6,
            s6 = 7
        }
        #endregion

        /// <summary>
        /// The pattern element that the key or id names: by its id, else by its key; null where none.
        /// </summary>
        public IPatternElementData GetPatternElementData(UnionKeyOrId keyOrId)
        {
            // An id takes priority; otherwise a key is converted to Key16 and compared, and a
            // value that is neither yields null.
            if (keyOrId.IsId)
            {
                return PatternElements.FirstOrDefault(element => element.MetaData.Id == keyOrId.Id);
            }
            return keyOrId.IsKey ? PatternElements.FirstOrDefault(element => element.MetaData.Key == keyOrId.Key.ConvertToKey16()) : null;
        }
    }
}
