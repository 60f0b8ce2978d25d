/*
 * Holds one knitting pattern document in memory: pattern elements keyed by Key16, knitting element
 * hosts keyed by FKey16, and the table, shape, machine, configuration, meta and design-state
 * models, each of which gets this object as its presenter. Edits go through the Add, Remove and
 * Replace methods. These mark the document modified, publish a PatternDataChangedMessage when the
 * event aggregator has handlers, and raise weak collection-changed events. Persistence has two
 * stages: SaveFile writes every part into a per-instance temporary working directory and zips that
 * directory into the target file, while LoadFile extracts a zip into that directory and
 * LoadFromWorkingDirectory rebuilds the parts in a fixed order with isLoading set. Cleanup drops
 * the event subscription, the mutex and the working directory when the document is discarded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using GalaSoft.MvvmLight.Threading;
using Ionic.Zip;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using A;
using MachineDataModel = Lanvemex.Components.Data.PatternData.Machine.MachineData;
using TableDataModel = Lanvemex.Vision.TableData;
using ShapeDataModel = Lanvemex.Components.Data.PatternData.Shape.ShapeData;
using DesignStateModel = Lanvemex.Components.Data.PatternData.State.RegionsMainData;
using PatternMetaDataModel = A.PatternMetaData;
using ConfigurationDataModel = Lanvemex.Vision.Infrastructure.Data.ConfigurationDataAdapter;
using KnittingElementHost = A.KnittingElementHost;
using PatternElementData = Lanvemex.Vision.Data.PatternData.PatternElement;
using KnittingElementData = Lanvemex.Vision.KnittingElementData;

namespace Lanvemex.Vision.PatternModel
{
    /// <summary>
    /// Implements the many presenter interfaces so each sub-model can reach the others through this
    /// one document, and consumes MachineChangedMessage through the event aggregator.
    /// </summary>
    internal sealed class PatternDocument : IPatternData, IDataContract, IConfigurationDataPresenter, IModifyEnqueue, IPatternElementsDataPresenter, IKnittingElementsDataPresenter, IShapeDataPresenter, IMachineDataPresenter, ITopLevelDataPresenter, ICleanup, IMetaDataPresenter, ITableDataPresenter, IStateDataPresenter, IEventAggregatorConsumer<MachineChangedMessage>
    {
        /// <summary>
        /// Keyed by each element's Index, while AddPatternElement also keeps Ids unique; the
        /// dictionary object itself is the lock target of the [ThreadSafe] members.
        /// </summary>
        private Dictionary<Key16, IPatternElementData> patternElements;
        /// <summary>
        /// Backs PatternElementsCollectionChanged through WeakEvent's Add, Remove and FireEvent.
        /// </summary>
        private readonly WeakEvent patternElementsChanged = new WeakEvent();

        private readonly MachineDataModel machineData;
        private readonly TableDataModel tableData;
        private readonly ShapeDataModel shapeData;
        private readonly DesignStateModel stateData;
        private readonly PatternMetaDataModel metaData;
        private readonly ConfigurationDataModel configurationData;

        private readonly WeakEvent knittingElementsChanged = new WeakEvent();
        /// <summary>
        /// Serializes AddKnittingElement, which LoadFromWorkingDirectory calls from parallel loop
        /// workers; disposed in Cleanup.
        /// </summary>
        private readonly Mutex knittingElementsMutex = new Mutex();

        /// <summary>
        /// Set only by CreateImportPattern, and so by SetMachineParameters; nothing shown clears it
        /// again.
        /// </summary>
        private bool isImported;

        /// <summary>
        /// Dirty flag, set through SetModified and cleared through ResetModify; each of them
        /// announces the change with InfoModifiedMessage.
        /// </summary>
        private bool isModified;

        /// <summary>
        /// Stored under the element's full FKey16 Index, but the key-based lookups and removal mask
        /// the key down to its low byte first.
        /// </summary>
        private readonly Dictionary<FKey16, KnittingElementHost> knittingElements;

        /// <summary>
        /// True only while LoadFromWorkingDirectory runs; the add methods then skip thumbnails, the
        /// modified flag and all notifications.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Cached temp folder path, empty until the WorkingDirectory getter first builds it.
        /// </summary>
        private string workingDirectory;

        /// <summary>
        /// Wires every sub-model back to this document as presenter before anything else uses them.
        /// The container instances are cast to their concrete model types, so a container that
        /// returns another implementation makes this constructor throw InvalidCastException.
        /// </summary>
        public PatternDocument()
        {
            tableData = new TableDataModel(this);
            shapeData = (ShapeDataModel)DependencyInjectionFactory.GetInstance<IShapeData>();
            shapeData.Presenter = this;
            configurationData = (ConfigurationDataModel)DependencyInjectionFactory.GetInstance<IConfigurationData>();
            configurationData.Presenter = this;
            machineData = (MachineDataModel)DependencyInjectionFactory.GetInstance<IMachineData>();
            machineData.Presenter = this;
            // The design state is created directly rather than from the container, and this
            // document is assigned to its UP property.
            DesignStateModel state = new DesignStateModel();
            state.UP = this;
            stateData = state;
            knittingElements = new Dictionary<FKey16, KnittingElementHost>();
            patternElements = new Dictionary<Key16, IPatternElementData>();
            metaData = (PatternMetaDataModel)DependencyInjectionFactory.GetInstance<IPatternMetaData>();
            metaData.Presenter = this;
            // Starts unnamed and unsaved; LoadFile later sets both values from the opened file.
            metaData.Name = string.Empty;
            metaData.FilePath = string.Empty;
            // Any meta data change marks the document modified through OnMetaDataChanged.
            metaData.Changed += OnMetaDataChanged;
            // Registers for MachineChangedMessage, which Handle receives; Cleanup unsubscribes
            // again.
            EventAggregator.Subscribe(this);
        }
        /// <summary>
        /// Returns the dictionary's own Values collection rather than a snapshot array, unlike
        /// KnittingElementHosts.
        /// </summary>
        [ThreadSafe]
        public IEnumerable<IPatternElementData> PatternElements
        {
            get
            {
                lock (patternElements)
                {
                    return patternElements.Values;
                }
            }
        }

        /// <summary>
        /// Returns the dictionary's own Keys collection rather than a copied array.
        /// </summary>
        [ThreadSafe]
        public IEnumerable<Key16> PatternElementContainerIndexes
        {
            get
            {
                lock (patternElements)
                {
                    return patternElements.Keys;
                }
            }
        }

        /// <summary>
        /// Adds an element unless one with the same Id is already stored, in which case it returns
        /// false. An index already taken is reset to new Key16(), and an index whose Key is 0 is
        /// replaced by the smallest unused key counting up from 1: with keys 1, 2 and 4 taken, the
        /// element gets 3. Outside loading it then refreshes the thumbnail, marks the document
        /// modified and announces the addition.
        /// </summary>
        [ThreadSafe]
        public bool AddPatternElement(IPatternElementData element)
        {
            lock (patternElements)
            {
                // Presenter is set even when the element is then rejected as a duplicate.
                element.Presenter = this;
                // Identity is the Id, not the index, so the same element data cannot be stored
                // twice under different keys.
                if (patternElements.Any(kvp => ((PatternElementData)kvp.Value).Id == ((PatternElementData)element).Id))
                {
                    return false;
                }
                if (patternElements.ContainsKey(((PatternElementData)element).Index))
                {
                    if (((PatternElementData)patternElements[((PatternElementData)element).Index]).Id == ((PatternElementData)element).Id)
                    {
                        return false;
                    }
                    ((PatternElementData)element).Index = new Key16();
                }
                Key16 at = ((PatternElementData)element).Index;
                // A Key of 0 is treated as unassigned and triggers the search for a free key.
                if (at.Key == 0)
                {
                    ushort counter = 1;
                    while (patternElements.Keys.Any(key => key.Key == counter))
                        counter += 1;
                    ((PatternElementData)element).Index = new Key16(counter);
                }
                // Indexer assignment, so the slot chosen above is written without another
                // existence check.
                patternElements[((PatternElementData)element).Index] = element;
            }
            // While loading, the thumbnail, the modified flag and all notifications are skipped,
            // and LoadFile resets the flag afterwards anyway.
            if (!isLoading)
            {
                // UpdateThumbnail runs on the UI dispatcher: from another thread it goes
                // synchronously through Invoke, and it is called directly when already on that
                // thread or when no dispatcher is set.
                if (DispatcherHelper.UIDispatcher != null && !DispatcherHelper.UIDispatcher.CheckAccess())
                    DispatcherHelper.UIDispatcher.Invoke(new Action(element.UpdateThumbnail));
                else element.UpdateThumbnail();
                SetModified();
                if (EventAggregator.HasHandlers)
                    EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.PatternElementAdded, element), false);
                RaisePatternElementsCollectionChanged(PatternElementsCollectionChangeType.Added, element);
            }
            return true;
        }

        /// <summary>
        /// Returns null for an unknown key instead of throwing.
        /// </summary>
        [ThreadSafe]
        public IPatternElementData GetPatternElement(Key16 key)
        {
            if (!patternElements.ContainsKey(key))
            {
                return null;
            }
            return patternElements[key];
        }

        /// <summary>
        /// Returns false and changes nothing when the key is absent. On removal it marks the
        /// document modified, publishes PatternElementRemoved and raises Removed, in that order.
        /// </summary>
        [ThreadSafe]
        public bool RemovePatternElement(Key16 key)
        {
            if (patternElements.ContainsKey(key))
            {
                IPatternElementData element = patternElements[key];
                patternElements.Remove(key);
                SetModified();
                if (EventAggregator.HasHandlers)
                    EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.PatternElementRemoved, element), false);
                RaisePatternElementsCollectionChanged(PatternElementsCollectionChangeType.Removed, element);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches by reference, not by Id, and removes only the first match. Returning right after
        /// Remove keeps the foreach from continuing over the changed dictionary.
        /// </summary>
        [ThreadSafe]
        public void RemovePatternElement(IPatternElementData element)
        {
            foreach (KeyValuePair<Key16, IPatternElementData> valueKeyPair in patternElements)
            {
                if (valueKeyPair.Value == element)
                {
                    patternElements.Remove(valueKeyPair.Key);
                    SetModified();
                    if (EventAggregator.HasHandlers)
                        EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.PatternElementRemoved, element), false);
                    RaisePatternElementsCollectionChanged(PatternElementsCollectionChangeType.Removed, element);
                    return;
                }
            }
        }

        /// <summary>
        /// Detaches from the event aggregator, disposes the knitting element mutex and deletes the
        /// temporary working directory if it exists.
        /// </summary>
        public void Cleanup()
        {
            EventAggregator.Unsubscribe(this);
            knittingElementsMutex?.Dispose();
            if (Directory.Exists(WorkingDirectory))
                FileSystemHelper.DeleteDirectory(WorkingDirectory);
        }

        /// <summary>
        /// Handlers are stored in the WeakEvent field and fired by
        /// RaisePatternElementsCollectionChanged.
        /// </summary>
        public event EventHandler<EventArgs<PatternElementsCollectionChangeType, IPatternElementData>> PatternElementsCollectionChanged
        {
            add { patternElementsChanged.Add(value); }
            remove { patternElementsChanged.Remove(value); }
        }

        /// <summary>
        /// Handlers are stored in the WeakEvent field and fired by
        /// RaiseKnittingElementsCollectionChanged.
        /// </summary>
        public event EventHandler<EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>> KnittingElementsCollectionChanged
        {
            add { knittingElementsChanged.Add(value); }
            remove { knittingElementsChanged.Remove(value); }
        }

        public bool IsImported => isImported;

        public bool IsModified => isModified;

        /// <summary>
        /// Clears the dirty flag and publishes InfoModifiedMessage with false whenever the
        /// aggregator has handlers, even when the flag was already clear.
        /// </summary>
        public void ResetModify()
        {
            isModified = false;
            if (EventAggregator.HasHandlers) EventAggregator.Publish(new InfoModifiedMessage<IPatternData>(this, false), false);
        }
        /// <summary>
        /// Publishes only on the change from clean to modified, so repeated edits send a single
        /// InfoModifiedMessage until ResetModify is called.
        /// </summary>
        public void SetModified()
        {
            if (!isModified)
            {
                isModified = true;
                if (EventAggregator.HasHandlers) EventAggregator.Publish(new InfoModifiedMessage<IPatternData>(this, true), false);
            }
        }

        public IStateDataBase StateData => stateData;

        public bool NeedsVisualRowNumbers() => true;

        /// <summary>
        /// List of the table kinds this document supports; any kind not named here falls to default
        /// and gets false.
        /// </summary>
        public bool CanCreateTable(TableKind kind)
        {
            switch (kind)
            {
                case TableKind.Ypi:
                case TableKind.StitchLength:
                case TableKind.CarriageSpeed:
                case TableKind.Cycle:
                case TableKind.RackingCorrection:
                case TableKind.Reclaiming:
                case TableKind.TakeDownMain:
                case TableKind.TakeDownAuxiliary:
                case TableKind.StitchLengthSecond:
                case TableKind.RefServo:
                case TableKind.RefBoostTable:
                case TableKind.RefYarnSettingsTable:
                case TableKind.RefAnyTable:
                case TableKind.RefColourPattern:
                case TableKind.RefMainSystem:
                case TableKind.RefExtensionControl:
                case TableKind.RefCarriageSelection:
                case TableKind.RefSourceTest:
                case TableKind.SintralPrint:
                case TableKind.RowSintralFunctionCall:
                case TableKind.GlobalSintralFunctionCall:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Each typed table accessor asks tableData for the table of its kind through TableOfRef,
        /// typed as the matching interface.
        /// </summary>
        public ITableRefCarriageSpeed TableCarriageSpeed => tableData.TableOfRef<ITableRefCarriageSpeed>(TableKind.CarriageSpeed);
        public ITableRefCycle TableCycle => tableData.TableOfRef<ITableRefCycle>(TableKind.Cycle);
        public ITableRefRackingCorrection TableRackingCorrection => tableData.TableOfRef<ITableRefRackingCorrection>(TableKind.RackingCorrection);
        public ITableRefReclaiming TableReclaiming => tableData.TableOfRef<ITableRefReclaiming>(TableKind.Reclaiming);
        public ITableRefStitchLength TableStitchLength => tableData.TableOfRef<ITableRefStitchLength>(TableKind.StitchLength);
        public ITableRefStitchLengthSecond TableStitchLengthSecond => tableData.TableOfRef<ITableRefStitchLengthSecond>(TableKind.StitchLengthSecond);
        public ITableRefTakeDownAuxiliary TableTakeDownAuxiliary => tableData.TableOfRef<ITableRefTakeDownAuxiliary>(TableKind.TakeDownAuxiliary);
        public ITableRefTakeDownMain TableTakeDownMain => tableData.TableOfRef<ITableRefTakeDownMain>(TableKind.TakeDownMain);
        public ITableRefYpi TableYpi => tableData.TableOfRef<ITableRefYpi>(TableKind.Ypi);
        public ITableRefSintralPrint TableSintralPrint => tableData.TableOfRef<ITableRefSintralPrint>(TableKind.SintralPrint);
        public ITableRefRowSintralFunctionCall TableRowSintralFunctionCall => tableData.TableOfRef<ITableRefRowSintralFunctionCall>(TableKind.RowSintralFunctionCall);
        public ITableRefGlobalSintralFunctionCall TableGlobalSintralFunctionCall => tableData.TableOfRef<ITableRefGlobalSintralFunctionCall>(TableKind.GlobalSintralFunctionCall);
        public ITableData Tables => tableData;
        public IShapeData Shapes => shapeData;
        public IDesignStateData DesignStateData => stateData;

        public KnittingSettings KnittingSettings { get; } = new KnittingSettings();
        public IMachineData MachineData => machineData;

        IMetaData IMetaDataPresenter.MetaData => metaData;
        public IPatternMetaData MetaData => metaData;
        public IConfigurationData Configuration => configurationData;

        /// <summary>
        /// Builds a new empty pattern. It sizes the design state, records a Created history entry
        /// for the current Windows user, creates the working directory, initializes the state and
        /// marks the document modified.
        /// </summary>
        public void CreatePattern(int nrOfNeedles, int nrOfRows)
        {
            stateData.CreateStateData(nrOfNeedles, nrOfRows);
            stateData.UP = this;
            metaData.ZA(new PatternModificationHistoryItem
            {
                Processor = Environment.UserName,
                Timestamp = DateTime.Now,
                Modification = HistoryClassification.Created,
                Comment = "Z"
            });
            // The working directory has to exist before anything is saved into it; SaveFile also
            // creates it when it is missing.
            FileSystemHelper.CreateDirectory(WorkingDirectory);
            stateData.Initialize();
            SetModified();
        }
        /// <summary>
        /// Same steps as CreatePattern, except that it flags the document as imported and does not
        /// call stateData.Initialize.
        /// </summary>
        public void CreateImportPattern(int nrOfNeedles, int nrOfRows)
        {
            stateData.CreateStateData(nrOfNeedles, nrOfRows);
            stateData.UP = this;
            isImported = true;
            metaData.ZA(new PatternModificationHistoryItem() { Processor = Environment.UserName, Timestamp = DateTime.Now, Modification = HistoryClassification.Created, Comment = "Z" });
            FileSystemHelper.CreateDirectory(WorkingDirectory);
            SetModified();
        }

        public void SetImportComplete()
        {
        }

        public PatternInfo Info { get; } = new PatternInfo();

        /// <summary>
        /// Starts an import with the given needle count and zero rows, then stores the needle plate
        /// state in Info; SetMinimalRows can add the first row afterwards.
        /// </summary>
        public void SetMachineParameters(int nrOfNeedles, int needlePlateState)
        {
            CreateImportPattern(nrOfNeedles, 0);
            Info.NeedlePlateState = needlePlateState;
        }

        /// <summary>
        /// Ensures at least one row by adding a single row only when the state has none, so
        /// repeated calls change nothing.
        /// </summary>
        public void SetMinimalRows()
        {
            if (stateData.NrOfRows == 0)
                stateData.AddRow();
        }

        /// <summary>
        /// The design region that holds the Sintral position is the design state's current region
        /// (its GetSintralRegion).
        /// </summary>
        public Guid SintralPositionRegionId() => stateData.GetSintralRegion()?.Id ?? Guid.Empty;

        /// <summary>
        /// Stores the region id as the design state's current region and marks the document
        /// modified; the id is not checked against the existing regions.
        /// </summary>
        public void SetSintralPosition(Guid regionId)
        {
            stateData.CurrentRegionId = regionId;
            SetModified();
        }

        /// <summary>
        /// Only a message about this document's own machine data instance, compared by reference,
        /// marks it modified; messages from the machines of other documents are ignored.
        /// </summary>
        public void Handle(MachineChangedMessage message)
        {
            if (message.MachineData == machineData)
                SetModified();
        }

        /// <summary>
        /// Fires through the WeakEvent with this document as sender.
        /// </summary>
        private void RaiseKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType changeType, IKnittingElementData element)
        {
            knittingElementsChanged.FireEvent(this, new EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>(changeType, element));
        }

        /// <summary>
        /// Fires through the WeakEvent with this document as sender.
        /// </summary>
        private void RaisePatternElementsCollectionChanged(PatternElementsCollectionChangeType changeType, IPatternElementData element)
        {
            patternElementsChanged.FireEvent(this, new EventArgs<PatternElementsCollectionChangeType, IPatternElementData>(changeType, element));
        }

        /// <summary>
        /// Copies the values into an array under the lock, so callers enumerate a snapshot that
        /// later adds and removals do not affect.
        /// </summary>
        [ThreadSafe]
        public IEnumerable<IKnittingElementHost> KnittingElementHosts
        {
            get
            {
                KnittingElementHost[] knittingElementHosts;
                lock (knittingElements)
                {
                    knittingElementHosts = knittingElements.Values.ToArray();
                }

                return knittingElementHosts.AsEnumerable();
            }
        }

        /// <summary>
        /// Copies the keys into an array under the lock, so the returned sequence is a snapshot.
        /// </summary>
        [ThreadSafe]
        public IEnumerable<FKey16> KnittingElementIndexes
        {
            get
            {
                FKey16[] knittingElementIndexes;
                lock (knittingElements)
                {
                    knittingElementIndexes = knittingElements.Keys.ToArray();
                }

                return knittingElementIndexes.AsEnumerable();
            }
        }

        /// <summary>
        /// Returns false for an index whose Key is 0, a collection already holding 65535 hosts, or
        /// an index already present. Otherwise it wraps the element in a new KnittingElementHost,
        /// stores it under its index and registers the index as a form module according to the
        /// element type. Outside loading it also schedules a thumbnail update, marks the document
        /// modified and announces the addition.
        /// </summary>
        public bool AddKnittingElement(IKnittingElementData element)
        {
            FKey16 key = ((KnittingElementData)element).Index;
            if (key.Key == 0)
                return false;
            // Waits up to 20 seconds, and if the mutex is still held, waits with no time limit;
            // either way the thread owns the mutex after this block, and each path out below
            // releases it.
            if (!knittingElementsMutex.WaitOne(20000, false))
            {
                knittingElementsMutex.WaitOne();
            }
            // Caps the collection at 65535 hosts.
            if (knittingElements.Count >= 65535)
            {
                knittingElementsMutex.ReleaseMutex();
                return false;
            }
            if (knittingElements.ContainsKey(((KnittingElementData)element).Index))
            {
                knittingElementsMutex.ReleaseMutex();
                return false;
            }
            // Presenter is set only once the element has been accepted.
            element.Presenter = this;
            KnittingElementHost newElement = new KnittingElementHost
            {
                KnittingElement = element
            };
            knittingElements[((KnittingElementData)element).Index] = newElement;
            knittingElementsMutex.ReleaseMutex();
            if (!isLoading)
            {
                // From a worker thread the update is queued: a background task waits 100 ms and
                // then posts UpdateThumbnail to the UI dispatcher with BeginInvoke, so this method
                // does not wait for it.
                if (DispatcherHelper.UIDispatcher != null && !DispatcherHelper.UIDispatcher.CheckAccess())
                {
                    Task task = Task.Factory.StartNew(() =>
                    {
                        Thread.Sleep(100);
                        DispatcherHelper.UIDispatcher.BeginInvoke(new Action(element.UpdateThumbnail), Array.Empty<object>());
                    });
                }
                else
                {
                    // On the UI thread, or with no dispatcher, only Form and Shape elements get an
                    // immediate thumbnail update.
                    if (((KnittingElementData)element).KnittingElementType == KnittingElementTypes.Form || ((KnittingElementData)element).KnittingElementType == KnittingElementTypes.Shape)
                        element.UpdateThumbnail();
                }
                SetModified();
                if (EventAggregator.HasHandlers)
                    EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.KnittingElementAdded, element), false);
                RaiseKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Added, newElement.KnittingElement);
            }
            // Form module registration sits outside the isLoading check, so loaded elements are
            // registered too; types other than the five listed register nothing.
            switch (((KnittingElementData)element).KnittingElementType)
            {
                case KnittingElementTypes.Form:
                    {
                        ((KnittingElementData)element).Index.RegisterFormModule(FormModuleKind.Form);
                        break;
                    }

                case KnittingElementTypes.Shape:
                    {
                        ((KnittingElementData)element).Index.RegisterFormModule(FormModuleKind.Shape);
                        break;
                    }

                case KnittingElementTypes.Module:
                    {
                        ((KnittingElementData)element).Index.RegisterFormModule(FormModuleKind.Module);
                        break;
                    }

                case KnittingElementTypes.Structure:
                    {
                        ((KnittingElementData)element).Index.RegisterFormModule(FormModuleKind.Structure);
                        break;
                    }

                case KnittingElementTypes.Macro:
                    {
                        ((KnittingElementData)element).Index.RegisterFormModule(FormModuleKind.Macro);
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Replaces the host stored under an existing index with a new host around the given
        /// element. Returns false for a Key of 0 or when no stored index has the same Key. It marks
        /// the document modified and raises Exchanged, but publishes no PatternDataChangedMessage.
        /// </summary>
        public bool ReplaceKnittingElement(IKnittingElementData element)
        {
            FKey16 key = ((KnittingElementData)element).Index;
            if (key.Key == 0)
                return false;
            // Existence is tested on the Key value alone.
            if (knittingElements.All(kvp => kvp.Key.Key != ((KnittingElementData)element).Index.Key))
                return false;
            element.Presenter = this;
            KnittingElementHost newElement = new KnittingElementHost
            {
                KnittingElement = element
            };
            // Removing before assigning makes the stored key become the element's own Index value;
            // an indexer assignment on an existing key replaces only the value and keeps the
            // stored key.
            knittingElements.Remove(((KnittingElementData)element).Index);
            knittingElements[((KnittingElementData)element).Index] = newElement;
            SetModified();
            RaiseKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Exchanged, newElement.KnittingElement);
            return true;
        }

        /// <summary>
        /// Splits the key: the low byte selects the host, and the high byte, left in place, is cast
        /// to SourceRegion and resolved to a region id. For Key 0x0305 the host is looked up under
        /// 0x05 and the region value is 0x0300. Falls back to the base element when the host has no
        /// regionized version, and returns null for Key 0 or an unknown host.
        /// </summary>
        public IRegionizedKnittingElementData GetRegionizedKnittingElement(FKey16 key, bool updateThumbnail = true)
        {
            if (key.Key == 0)
            {
                return null;
            }
            FKey16 elementKey = new FKey16((ushort)(key.Key & 0xFF));
            SourceRegion region = (SourceRegion)(ushort)(key.Key & 0xFF00);
            if (knittingElements.ContainsKey(elementKey))
            {
                KnittingElementHost element = knittingElements[elementKey];
                Guid id = KnittingElementRegions.ResolveRegion(region);
                IRegionizedKnittingElementData result = element.GetRegionizedKnittingElement(id, updateThumbnail);
                if (result == null)
                    return element.KnittingElement;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Ignores the high byte, so every regionized key of an element finds the same host.
        /// </summary>
        public IKnittingElementHost GetKnittingElementHost(FKey16 key)
        {
            FKey16 elementKey = new FKey16((ushort)(key.Key & 0xFF));
            if (knittingElements.ContainsKey(elementKey))
            {
                return knittingElements[elementKey];
            }
            return null;
        }

        /// <summary>
        /// Looks up by key, with the same low-byte masking, or scans the hosts for an element with
        /// a matching Id. A scan with no match yields the default pair, whose null Value leads to
        /// the null return.
        /// </summary>
        public IKnittingElementHost GetKnittingElementHost(UnionKeyOrId uki)
        {
            if (uki.IsKey)
                return GetKnittingElementHost(uki.Key);
            var kvp = knittingElements.FirstOrDefault(_ => ((KnittingElementData)_.Value.KnittingElement).Id == uki.Id);
            if (kvp.Value != null)
                return kvp.Value;
            return null;
        }

        /// <summary>
        /// Removes the host whose low-byte key matches and unregisters its index as a form module
        /// for the five form-module types. Then it publishes the removal, raises Removed and marks
        /// the document modified. An unknown key is ignored without any notice.
        /// </summary>
        public void RemoveKnittingElement(FKey16 key)
        {
            FKey16 elementKey = new FKey16((ushort)(key.Key & 0xFF));
            if (knittingElements.ContainsKey(elementKey))
            {
                IKnittingElementHost newElement = knittingElements[elementKey];
                knittingElements.Remove(elementKey);
                if (((KnittingElementData)newElement.KnittingElement).KnittingElementType == KnittingElementTypes.Form || ((KnittingElementData)newElement.KnittingElement).KnittingElementType == KnittingElementTypes.Shape
                    || ((KnittingElementData)newElement.KnittingElement).KnittingElementType == KnittingElementTypes.Module || ((KnittingElementData)newElement.KnittingElement).KnittingElementType == KnittingElementTypes.Structure
                    || ((KnittingElementData)newElement.KnittingElement).KnittingElementType == KnittingElementTypes.Macro)
                {
                    ((KnittingElementData)newElement.KnittingElement).Index.UnregisterFormModule();
                }
                if (EventAggregator.HasHandlers)
                    EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.KnittingElementRemoved, newElement.KnittingElement), false);
                RaiseKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Removed, newElement.KnittingElement);
                SetModified();
            }
        }

        /// <summary>
        /// Linear search by element Id; returns new FKey16() when nothing matches, so callers test
        /// the returned key rather than check for null.
        /// </summary>
        public FKey16 FindKnittingElement(IKnittingElementData element)
        {
            foreach (KeyValuePair<FKey16, KnittingElementHost> keyValuePair in knittingElements)
            {
                if (((KnittingElementData)keyValuePair.Value.KnittingElement).Id == ((KnittingElementData)element).Id)
                {
                    return keyValuePair.Key;
                }
            }
            return new FKey16();
        }

        /// <summary>
        /// Removes the first host whose element has the same Id and returns at once, so the foreach
        /// does not continue over the changed dictionary. The message carries the stored element,
        /// while the Removed event carries the element that was passed in.
        /// </summary>
        public void RemoveKnittingElement(IKnittingElementData element)
        {
            foreach (KeyValuePair<FKey16, KnittingElementHost> keyValuePair in knittingElements)
            {
                if (((KnittingElementData)keyValuePair.Value.KnittingElement).Id == ((KnittingElementData)element).Id)
                {
                    knittingElements.Remove(keyValuePair.Key);
                    if (EventAggregator.HasHandlers)
                        EventAggregator.Publish(new PatternDataChangedMessage(this, PatternDataChangedMessage.ChangeKind.KnittingElementRemoved, keyValuePair.Value.KnittingElement), false);
                    RaiseKnittingElementsCollectionChanged(KnittingElementsCollectionChangeType.Removed, element);
                    SetModified();
                    return;
                }
            }
        }
        /// <summary>
        /// Builds the path once per document and caches it: the temp path, the literal
        /// WorkingFiles, a new Guid and a trailing backslash, with no separator between
        /// WorkingFiles and the Guid. With temp path T the result is T + "WorkingFiles" + guid +
        /// "\". Reading this property never creates the folder itself.
        /// </summary>
        public string WorkingDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(workingDirectory))
                    workingDirectory = string.Concat(Path.GetTempPath(), "WorkingFiles", Guid.NewGuid(), "\\");
                return workingDirectory;
            }
        }
        /// <summary>
        /// Writes every part of the document into the working directory as separate files that
        /// SaveFile then zips: the header XML, the generated thumbnail, the tables, the shapes,
        /// every knitting and pattern element, and the design state. The directory must already
        /// exist; SaveFile and both Create methods create it.
        /// </summary>
        public void SaveToWorkingDirectory(IStorageSchema schema)
        {
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), Array.Empty<object>());
            // Save returns the filled header element, or null when the schema has no pattern
            // version. It also appends a SavedManually history entry each time it runs.
            document.Add(Save(schema, new XElement("PatternHeader")));
            document.Save(string.Concat(WorkingDirectory, PatternFileName));
            if (!metaData.IsCustomPatternThumbnail)
                metaData.PatternThumbnail.SaveToFile(string.Concat(WorkingDirectory, "ExportFile"));
            tableData.SaveTemporary(schema, WorkingDirectory);
            shapeData.SaveTemporary(schema, WorkingDirectory);
            // Stale psd7, pdf and pattern element files are deleted before the elements write theirs.
            // Without this, elements removed since the last save would be zipped again and
            // reloaded.
            Directory.GetFiles(WorkingDirectory, "*.psd7").ForEach(File.Delete);
            Directory.GetFiles(WorkingDirectory, "*.pdf").ForEach(File.Delete);
            Directory.GetFiles(WorkingDirectory, "base_*.data").ForEach(File.Delete);
            // Elements save concurrently, and an exception in any of them comes out of
            // Parallel.ForEach as an AggregateException.
            Parallel.ForEach(knittingElements, (kvp) => kvp.Value.KnittingElement.SaveTemporary(schema, WorkingDirectory));
            Parallel.ForEach(patternElements, (kv) => kv.Value.SaveTemporary(schema, WorkingDirectory));
            stateData.SaveTemporary(schema, WorkingDirectory);
        }

        /// <summary>
        /// Rebuilds the document from the extracted files in a fixed order: tables, the header with
        /// meta, configuration and machine data, shapes, pattern elements, knitting elements, then
        /// the design state. Each failing step resets isLoading and returns false, and whatever
        /// earlier steps loaded stays in place.
        /// </summary>
        public bool LoadFromWorkingDirectory()
        {
            // Makes the add methods called by the parallel loaders skip thumbnails, the modified
            // flag and notifications.
            isLoading = true;
            if (!tableData.LoadTemporary(WorkingDirectory))
            {
                isLoading = false;
                return false;
            }
            string patternFile = string.Concat(WorkingDirectory, PatternFileName);
            if (!File.Exists(patternFile))
            {
                isLoading = false;
                return false;
            }
            if (!Load(XDocument.Load(patternFile).Root))
            {
                isLoading = false;
                return false;
            }
            if (!shapeData.LoadTemporary(WorkingDirectory))
            {
                isLoading = false;
                return false;
            }
            // The pattern elements' files (base_<id>.data, as they save them) are read first, then the region
            // files as knitting elements. If one file fails to load, the loop stops and the whole load fails.
            ParallelLoopResult result = Parallel.ForEach(Directory.GetFiles(WorkingDirectory, "base_*.data"), LoadPatternElement);
            if (!result.IsCompleted)
            {
                isLoading = false;
                return false;
            }
            result = Parallel.ForEach(Directory.GetFiles(WorkingDirectory, "region*.xml"), LoadKnittingElement);
            if (!result.IsCompleted)
            {
                isLoading = false;
                return false;
            }
            if (!stateData.LoadTemporary(WorkingDirectory))
            {
                isLoading = false;
                return false;
            }
            // UP is assigned again after the state has loaded, as CreatePattern does after
            // CreateStateData.
            stateData.UP = this;
            isLoading = false;
            return true;
        }

        /// <summary>
        /// Saves the whole document to the fixed file Restored.vparameter in the temp folder,
        /// overwriting any earlier one, and returns that path whether or not SaveFile succeeded.
        /// </summary>
        public string SaveTopLevelDataOnFailure()
        {
            string fileName = string.Concat(Path.GetTempPath(), "Restored", ".vparameter");
            SaveFile(fileName);
            return fileName;
        }

        /// <summary>
        /// Saves with the latest storage schema and records its version in the meta data. It writes
        /// all parts plus MetaBlock.xml into the working directory, then zips every top-level file
        /// there except Thumbs.db into the target. Zip errors are traced and return false with the
        /// modified flag unchanged; exceptions while writing the working directory are not caught
        /// here.
        /// </summary>
        public bool SaveFile(string filename)
        {
            if (!Directory.Exists(WorkingDirectory))
                FileSystemHelper.CreateDirectory(WorkingDirectory);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            schema.LoadLatestSchema();
            MetaData.LoadedSchemaVersion = schema.SchemaVersion;
            SaveToWorkingDirectory(schema);
            CreatePatternMetaBlock().Save(string.Concat(WorkingDirectory, "MetaBlock.xml"));
            try
            {
                string tempFile = Path.GetTempFileName();
                ZipFile zip = new ZipFile();
                string[] files = Directory.GetFiles(WorkingDirectory).Where(file => Path.GetFileName(file) != "Thumbs.db").ToArray();
                for (int i = 0; i < files.Length; i += 1)
                {
                    string file = files[i];
                    // The empty archive folder puts each file at the zip root, which is where
                    // LoadFromWorkingDirectory looks for them after extraction.
                    zip.AddFile(file, "").LastModified = DateTime.Now;
                }
                // A threshold of -1 turns off DotNetZip's parallel deflate.
                zip.ParallelDeflateThreshold = -1;
                // The zip is built in a temp file and copied over the target only once it is
                // complete, so a failure while zipping leaves an existing target file untouched.
                zip.Save(tempFile);
                File.Copy(tempFile, filename, true);
                File.Delete(tempFile);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return false;
            }
            // Only a completely written file clears the dirty flag.
            ResetModify();
            return true;
        }

        /// <summary>
        /// Extracts the archive into the working directory, overwriting files of the same name,
        /// then rebuilds the document from it. Name, FilePath and the cleared dirty flag are set
        /// even when rebuilding fails; only the return value tells whether it succeeded.
        /// </summary>
        public bool LoadFile(string filename)
        {
            FileSystemHelper.CreateDirectory(WorkingDirectory);
            using (ZipFile zip = ZipFile.Read(filename))
            {
                foreach (ZipEntry entry in zip)
                {
                    // An entry whose resolved path would land outside the working directory is
                    // traced and skipped instead of extracted.
                    if (!IsInsideDirectory(WorkingDirectory, entry.FileName))
                    {
                        Trace.TraceError(string.Concat("Skipping zip entry outside the working directory: ", entry.FileName));
                        continue;
                    }
                    entry.Extract(WorkingDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
            bool handled = LoadFromWorkingDirectory();
            metaData.Name = Path.GetFileName(filename);
            metaData.FilePath = filename;
            ResetModify();
            return handled;
        }

        /// <summary>
        /// Writes the version, schema and mssv attributes plus the meta, configuration and machine
        /// data under targetNode. Returns null when the schema reports -1 for the pattern
        /// component, and throws ArgumentException for any version other than 4.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(StorageComponent.Pattern);
            if (version != -1)
            {
                metaData.ZA(new PatternModificationHistoryItem() { Processor = Environment.UserName, Timestamp = DateTime.Now, Modification = HistoryClassification.SavedManually, Comment = "Z" });
                targetNode.SetAttribute(XmlNodeNames.v, version);
                targetNode.SetAttribute(XmlNodeNames.schema, schema.SchemaVersion);
                targetNode.SetAttribute(XmlNodeNames.mssv, schema.MinimalSupportedSoftwareVersion);
                if (version == 4)
                {
                    targetNode.Add(metaData.Save(schema, new XElement(XmlNodeNames.PatternMetaData.ToString())));
                    targetNode.Add(configurationData.Save(schema, new XElement(XmlNodeNames.ConfigurationData.ToString())));
                    targetNode.Add(machineData.Save(schema, new XElement(XmlNodeNames.MachineData.ToString())));
                }
                else
                {
                    throw new ArgumentException(string.Concat(GetType().Name, ": invalid pattern version ", version));
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Reads a header written by Save. It adds an entry to FileReport and returns false when
        /// the version attribute is missing or sorts before "1", or when a schema attribute names
        /// an incompatible schema; a missing schema attribute is accepted.
        /// </summary>
        public bool Load(XElement node)
        {
            XAttribute versionAttribute = node.Attribute(XmlNodeNames.v.ToString());
            // The check compares text ordinally: "0" and "" fail, while "1", "4" and "10" pass.
            if (versionAttribute == null || string.CompareOrdinal(versionAttribute.Value, "1") < 0)
            {
                FileReport.AddError(node.Name.LocalName, XmlNodeNames.v, ErrorType.MissingAttribute, false);
                return false;
            }
            XAttribute schemaAttribute = node.Attribute(XmlNodeNames.schema.ToString());
            if (schemaAttribute != null)
            {
                string schemaName = schemaAttribute.Value;
                if (!Lanvemex.Vision.Stores.PatternStore.StorageSchema.IsSchemaCompatible(schemaName))
                {
                    FileReport.AddError(node.Name.LocalName, XmlNodeNames.schema.ToString(), ErrorType.InvalidAttribute, schemaName, false);
                    return false;
                }
            }
            // The same attribute read as a number; when GetIntAttribute yields no value, the load
            // ends with false and no report entry.
            int? version = node.GetIntAttribute(XmlNodeNames.v);
            if (!version.HasValue)
                return false;
            if (version.Value == 4)
            {
                // Each child is matched by its local name against XmlNodeNames, and both a
                // section's long name and its short alias are accepted.
                foreach (XElement child in node.Elements())
                {
                    XmlNodeNames childName;
                    // A name that does not parse is reported as unknown and skipped rather than
                    // failing the load.
                    if (!Enum.TryParse(child.Name.LocalName, out childName))
                    {
                        FileReport.AddWarning(node.Name.LocalName, child.Name.LocalName, WarningType.UnknownElement);
                        continue;
                    }
                    switch (childName)
                    {
                        case XmlNodeNames.PatternMetaData:
                        case XmlNodeNames.n0:
                            // A failing sub-model load ends the whole header load with false,
                            // while children read earlier stay loaded.
                            if (!metaData.Load(child))
                                return false;
                            continue;
                        case XmlNodeNames.ConfigurationData:
                        case XmlNodeNames.n1:
                            if (!configurationData.Load(child))
                                return false;
                            continue;
                        case XmlNodeNames.MachineData:
                        case XmlNodeNames.n2:
                            if (!machineData.Load(child))
                                return false;
                            continue;
                    }
                    // Reached only for names that parse but are not one of the three data
                    // sections, such as schema, mssv or v used as element names.
                    FileReport.AddWarning(node.Name.LocalName, childName.ToString(), WarningType.UnknownElement);
                }
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, "Trying to read invalid fileversion", ErrorType.InvalidVersion, false);
            }

            return true;
        }

        /// <summary>
        /// File name of the header inside the working directory and the zip.
        /// </summary>
        private string PatternFileName => string.Concat("PatternHeader", ".xml");

        /// <summary>
        /// Resolves the combined path, including any .. segments, to a full path and checks that it
        /// still starts with the base directory plus a trailing separator. The added separator
        /// keeps a sibling folder whose name merely begins with the base name from matching. The
        /// prefix test ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string entryName)
        {
            string basePath = Path.GetFullPath(baseDirectory);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                basePath += Path.DirectorySeparatorChar;
            string targetPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Collects the summary saved as MetaBlock.xml: machine name, needle and row counts as
        /// width and height, author, description, comment, the last history entry, one node per
        /// design region, and a PNG thumbnail.
        /// </summary>
        private PatternMetaBlock CreatePatternMetaBlock()
        {
            PatternMetaBlock patternMetaBlock = new PatternMetaBlock();
            patternMetaBlock.MachineName = machineData.Attrib.BaseData.FullName;
            patternMetaBlock.Width = stateData.NrOfNeedles;
            patternMetaBlock.Height = stateData.NrOfRows;
            patternMetaBlock.Author = metaData.Author;
            patternMetaBlock.Description = metaData.Description;
            patternMetaBlock.Comment = metaData.Comment;
            // SaveFile builds this after SaveToWorkingDirectory, so the last entry is the
            // SavedManually one that Save added when the schema had a pattern version.
            IPatternModificationHistoryItem lastHistoryItem = metaData.ModificationHistory.LastOrDefault();
            if (lastHistoryItem != null)
            {
                patternMetaBlock.LastProcessor = lastHistoryItem.Processor;
                patternMetaBlock.LastTimestamp = lastHistoryItem.Timestamp;
                patternMetaBlock.LastComment = lastHistoryItem.Comment;
            }
            foreach (IDesignRegionData region in stateData.Regions)
            {
                string shapeName = string.Empty;
                IShapeSize sz;
                // A region with no shape size, or whose size id is not found, gets an empty shape
                // name.
                if (region.ShapeSizeId != Guid.Empty)
                {
                    sz = shapeData.ShapeSizes.FirstOrDefault(s1 => s1.Id == region.ShapeSizeId);
                    if (sz != null)
                        shapeName = sz.Name;
                }

                string knittingTime;
                // Uses the Hours and Minutes components: a runtime of 2:35:10 gives "2hrs 35",
                // while a missing or zero runtime gives an empty string.
                if (region.Runtime.HasValue && region.Runtime.Value.TotalSeconds > 0)
                    knittingTime = string.Concat(region.Runtime.Value.Hours, "hrs ", region.Runtime.Value.Minutes);
                else
                    knittingTime = string.Empty;
                patternMetaBlock.AddRegionMetaNode(region.Name, shapeName, knittingTime);
            }
            // Without a custom thumbnail, a 256 by 256 image of the design state is rendered and
            // PNG-encoded; with one, the bytes are read from ExportFile in the working directory,
            // which must then exist.
            if (!metaData.IsCustomPatternThumbnail)
            {
                BitmapSource bitmap = DesignStateData.CreateThumbnail(new Dimension<int>(256, 256), false);
                PngBitmapEncoder encoder = new PngBitmapEncoder() { Interlace = PngInterlaceOption.Off };
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    patternMetaBlock.Thumbnail = ms.ToArray();
                }
            }
            else
            {
                patternMetaBlock.Thumbnail = File.ReadAllBytes(string.Concat(WorkingDirectory, "ExportFile"));
            }
            return patternMetaBlock;
        }
        private void OnMetaDataChanged(object sender, MetaDataChangedEvent e)
        {
            SetModified();
        }

        /// <summary>
        /// Parallel.ForEach body: loads one base_*.data file into a new pattern element and adds
        /// it. On failure it calls Stop, so the loop reports IsCompleted as false to
        /// LoadFromWorkingDirectory; a duplicate that AddPatternElement rejects is dropped without
        /// stopping the loop.
        /// </summary>
        private void LoadPatternElement(string file, ParallelLoopState state)
        {
            PatternElementData loader = new PatternElementData();
            loader.Presenter = this;
            if (!loader.LoadTemporaryFile(file))
            {
                state.Stop();
                return;
            }
            AddPatternElement(loader);
        }

        /// <summary>
        /// Parallel.ForEach body for region files: a load failure calls Stop and so fails the whole
        /// load, while an element that AddKnittingElement rejects is dropped without stopping the
        /// loop.
        /// </summary>
        private void LoadKnittingElement(string file, ParallelLoopState state)
        {
            KnittingElementData loader = new KnittingElementData();
            loader.Presenter = this;
            if (!loader.LoadTemporaryFile(file))
            {
                state.Stop();
                return;
            }
            AddKnittingElement(loader);
        }

        /// <summary>
        /// Names used both as XML element names and as attribute names; Load resolves child names
        /// by parsing them into this enum, so renaming a member changes which stored names are
        /// recognized.
        /// </summary>
        private enum XmlNodeNames
        {
            PatternMetaData = 0,
            ConfigurationData = 1,
            MachineData = 2,
            /// <summary>
            /// Aliases that Load accepts in place of the three section names; Save writes only the
            /// long names.
            /// </summary>
            n0 = 3,
            n1 = 4,
            n2 = 5,
            /// <summary>
            /// Attribute names that Save writes on the header element.
            /// </summary>
            schema = 6,
            mssv = 7,
            v = 8,
        }
    }
}
