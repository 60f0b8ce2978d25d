/*
 * Holds one pattern element's knitting elements, keyed by FKey16, together with its table, state
 * and metadata objects, and saves and loads them as XML and as a zip archive. Adding, replacing
 * and removing knitting elements marks the element modified and fires the weak collection-changed
 * event, and most of these changes also publish a message through EventAggregator. While a
 * Presenter is attached, modification is forwarded to it; otherwise the element keeps its own
 * flag. SaveFile writes a .data XML file and MetaData.dat into a temporary working folder and zips
 * that folder. LoadFile extracts such an archive and reads the first .data file back through Load.
 * The file-local helpers supply the element reader, the version constants, the excluded extension,
 * edit-kind parsing and the exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Ionic.Zip;
using PatternMetaBlock = Lanvemex.Components.Data.PatternData.FileMetaBlock.PatternElementMetaBlock;
using Shape = Lanvemex.Components.Data.PatternData.Shape.IShapeData;
using Lanvemex.Vision.Stores.PatternStore;

namespace Lanvemex.Vision.Data.PatternData;

using Pattern = Lanvemex.Components.Data.PatternData.Pattern.IPatternData;
using KnittingElementHost = A.KnittingElementHost;
using FloatingFormInfoCenter = Lanvemex.Vision.BusinessLayer.PatternRelation.ObjectInfoData;
using HistoryItem = A.PatternElementModificationHistoryItem;

/// <summary>
/// Pattern model.
/// </summary>
/// <remarks>
/// This class holds all modifiable data for a knit quilt item / knit shape item / advanced pattern. Each type has
/// one type of modifiable data, this one.
/// </remarks>
internal sealed class PatternElement : IPatternElementData, IDataContract, ILanvemexCloneable<IPatternElementData>, ITopLevelDataPresenter, ICleanup, IModifyEnqueue, ITableDataPresenter, IKnittingElementsDataPresenter, IStateDataPresenter, IMetaDataPresenter
{
    /// <summary>
    /// Knitting element hosts by key. AddKnittingElement stores an element under key 0x100 or
    /// higher when its index is zero, and it rejects a nonzero key that is already present.
    /// </summary>
    private readonly Dictionary<FKey16, KnittingElementHost> _knittingElements;
    /// <summary>
    /// Backing store for KnittingElementsCollectionChanged. ChangeKnittingElementCollection raises
    /// it synchronously on the calling thread.
    /// </summary>
    private readonly WeakEvent _changedEvent;
    private readonly TableData _tableData;
    private readonly PatternElementStateData _stateData;
    private readonly PatternElementMetaData _metaData;
    /// <summary>
    /// Used only while Presenter is null. Once a presenter is attached, IsModified reads the
    /// presenter's flag and SetModified forwards to it.
    /// </summary>
    private bool _isModified;
    /// <summary>
    /// Created lazily by FormInfoCenter for the KnitQuilt_UI edit kind, or by Load from an n4 node.
    /// Save writes it only when it is non-null.
    /// </summary>
    private FloatingFormInfoCenter _floatingFormInfoCenter;
    /// <summary>
    /// Empty until WorkingDirectory is first read. After that, the same path is kept for the life
    /// of the object.
    /// </summary>
    private string _workingDirectory;

    public PatternElement()
    {
        _changedEvent = new WeakEvent();
        _tableData = new TableData(this);
        _stateData = new PatternElementStateData
        {
            Presenter = this,
        };
        // The cast requires the factory to return the concrete PatternElementMetaData; any other
        // implementation would throw InvalidCastException here.
        _metaData = (PatternElementMetaData)DependencyInjectionFactory.GetInstance<IPatternElementMetaData>();
        // A new element gets a fresh id and the current OS user as author; Load can replace both
        // from a file's n0 node.
        _metaData.Id = Guid.NewGuid();
        _metaData.Author = Environment.UserName;
        _knittingElements = new Dictionary<FKey16, KnittingElementHost>();
    }

    /// <summary>
    /// Handlers are kept by the WeakEvent. They receive the change kind and the affected element.
    /// </summary>
    public event EventHandler<EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>> KnittingElementsCollectionChanged
    {
        add
        {
            _changedEvent.Add(value);
        }

        remove
        {
            _changedEvent.Remove(value);
        }
    }

    /// <summary>
    /// Returns an array copied under the lock, so callers can enumerate it while other threads add
    /// elements.
    /// </summary>
    [ThreadSafe]
    public IEnumerable<IKnittingElementHost> KnittingElementHosts
    {
        get
        {
            lock (_knittingElements)
            {
                return _knittingElements.Values.ToArray();
            }
        }
    }

    [ThreadSafe]
    public IEnumerable<FKey16> KnittingElementIndexes
    {
        get
        {
            lock (_knittingElements)
            {
                return _knittingElements.Keys.ToArray();
            }
        }
    }

    /// <summary>
    /// Adds the element and returns true, or returns false with nothing changed when 800 elements
    /// are already held or the element's nonzero key is taken. The element must be a
    /// KnittingElementData, because the casts throw otherwise. The collection event fires inside
    /// the lock, while SetModified and the EventAggregator message follow after it.
    /// </summary>
    [ThreadSafe]
    public bool AddKnittingElement(IKnittingElementData element)
    {
        lock (_knittingElements)
        {
            // Hard cap of 800 elements; the 801st add fails even if its key is free.
            if (_knittingElements.Count < 800)
            {
                var fixedKey = ((KnittingElementData)element).Index;
                // A zero key means the index is unassigned, so the first free key from 0x100
                // upward is written into the element itself.
                if (fixedKey.Key == 0)
                {
                    var key = new FKey16();
                    key.Key = 0x100;

                    // Linear probe, for example: with 0x100 and 0x101 taken, the element receives
                    // 0x102.
                    while (_knittingElements.ContainsKey(key))
                    {
                        key.Key++;
                    }

                    ((KnittingElementData)element).Index = key;
                }
                else
                {
                    // An explicit key that is already taken is refused rather than overwritten;
                    // ReplaceKnittingElement is the path for overwriting.
                    if (_knittingElements.ContainsKey(((KnittingElementData)element).Index))
                    {
                        return false;
                    }

                }

                var item = new KnittingElementHost
                {
                    KnittingElement = element,
                };

                _knittingElements[((KnittingElementData)element).Index] = item;

                ChangeKnittingElementCollection(KnittingElementsCollectionChangeType.Added, item.KnittingElement);
            }
            else
            {
                return false;
            }
        }

        SetModified();

        if (EventAggregator.HasHandlers)
        {
            EventAggregator.Publish(new PatternElementDataChangedMessage(this, PatternElementDataChangedMessage.ChangeKind.KnittingElementAdded, element));
        }

        return true;
    }

    /// <summary>
    /// Registers a knitting element that copied needles refer to (the state data's paste): added
    /// under its key, or put in the place of the element held under that key.
    /// </summary>
    public void AddOrUpdateReferencedStateKey(IKnittingElementData element)
    {
        // AddKnittingElement also returns false when the 800 cap is reached. In that case a new
        // key is not present either, so the replace also fails and the element is silently
        // dropped.
        if (!AddKnittingElement(element))
        {
            ReplaceKnittingElement(element);
        }
    }

    /// <summary>
    /// Swaps in a new element under an existing nonzero key and returns true. A zero key or an
    /// absent key returns false with no change. It fires an Exchanged event, but unlike add and
    /// remove it publishes no EventAggregator message.
    /// </summary>
    public bool ReplaceKnittingElement(IKnittingElementData element)
    {
        var fixedKey = ((KnittingElementData)element).Index;
        if (fixedKey.Key == 0)
        {
            return false;
        }

        // The keys are compared by their numeric Key value, so the element's index must exactly
        // match a stored key.
        if (_knittingElements.All(e => e.Key.Key != ((KnittingElementData)element).Index.Key))
        {
            return false;
        }

        // The incoming element shares this pattern element's info center, which may be null for
        // edit kinds other than KnitQuilt_UI.
        element.FormInfoCenter = FormInfoCenter;

        var item = new KnittingElementHost
        {
            KnittingElement = element,
        };

        // The Remove result is discarded. The key is known to be present from the check above, and
        // the assignment alone would overwrite it as well.
        var _ = _knittingElements.Remove(((KnittingElementData)element).Index);
        _knittingElements[((KnittingElementData)element).Index] = item;

        SetModified();

        ChangeKnittingElementCollection(KnittingElementsCollectionChangeType.Exchanged, item.KnittingElement);

        return true;
    }

    /// <summary>
    /// Splits the key into an element key (the upper 12 bits) and a region (the lower 4 bits). For
    /// example, 0x1234 looks up key 0x1230 with region 4. If the host yields no regionized element,
    /// the whole knitting element is returned; if no host is under the masked key, the result is
    /// null.
    /// </summary>
    public IRegionizedKnittingElementData GetRegionizedKnittingElement(FKey16 key, bool updateThumbnail=true)
    {
        var k = new FKey16((ushort)(key.Key & 0xFFF0));
        SourceRegion region = (SourceRegion)(key.Key & 0x000F);

        if (_knittingElements.ContainsKey(k))
        {
            var element = _knittingElements[k];
            var r = element.GetRegionizedKnittingElement(KnittingElementRegions.ResolveRegion(region), updateThumbnail);
            return r ?? element.KnittingElement;
        }

        return null;
    }

    /// <summary>
    /// Uses the same masking as GetRegionizedKnittingElement, so a key that carries region bits
    /// still finds its host. Any region bits are ignored.
    /// </summary>
    public IKnittingElementHost GetKnittingElementHost(FKey16 key)
    {
        var k = new FKey16((ushort)(key.Key & 0xFFF0));

        if (_knittingElements.ContainsKey(k))
        {
            return _knittingElements[k];
        }

        return null;
    }

    public IKnittingElementHost GetKnittingElementHost(UnionKeyOrId uki)
    {
        if (uki.IsKey)
        {
            return GetKnittingElementHost(uki.Key);
        }

        // Id lookup is a linear scan. When nothing matches, FirstOrDefault yields a default pair
        // whose Value is null, which is then turned into a null result.
        var x = _knittingElements.FirstOrDefault(e => ((KnittingElementData)e.Value.KnittingElement).Id == uki.Id);
        if (x.Value != null)
        {
            return x.Value;
        }

        return null;
    }

    /// <summary>
    /// Does nothing for an unknown key. Otherwise it removes the element, publishes the message,
    /// fires the Removed event and marks the element modified, in that order.
    /// </summary>
    public void RemoveKnittingElement(FKey16 index)
    {
        if (_knittingElements.ContainsKey(index))
        {
            var element = _knittingElements[index];
            var r = _knittingElements.Remove(index);

            if (EventAggregator.HasHandlers)
            {
                EventAggregator.Publish(new PatternElementDataChangedMessage(this, PatternElementDataChangedMessage.ChangeKind.KnittingElementRemoved, element.KnittingElement));
            }

            ChangeKnittingElementCollection(KnittingElementsCollectionChangeType.Removed, element.KnittingElement);

            SetModified();
        }
    }

    /// <summary>
    /// Linear search by Id rather than by key. FKey16.Empty means that no held element has the same
    /// Id.
    /// </summary>
    public FKey16 FindKnittingElement(IKnittingElementData element)
    {
        foreach (var pair in _knittingElements)
        {
            if (((KnittingElementData)pair.Value.KnittingElement).Id == ((KnittingElementData)element).Id)
            {
                return pair.Key;
            }
        }

        return FKey16.Empty;
    }

    /// <summary>
    /// Removes the first element whose Id equals the given element's Id. Here SetModified runs
    /// before the message and the event, whereas the by-key overload runs it after them.
    /// </summary>
    public void RemoveKnittingElement(IKnittingElementData element)
    {
        foreach (var pair in _knittingElements)
        {
            if (((KnittingElementData)pair.Value.KnittingElement).Id == ((KnittingElementData)element).Id)
            {
                var r = _knittingElements.Remove(pair.Key);

                SetModified();

                if (EventAggregator.HasHandlers)
                {
                    EventAggregator.Publish(new PatternElementDataChangedMessage(this, PatternElementDataChangedMessage.ChangeKind.KnittingElementRemoved, element));
                }

                ChangeKnittingElementCollection(KnittingElementsCollectionChangeType.Removed, element);
                // Returning at once is required: the dictionary was changed inside the foreach,
                // and continuing the enumeration would throw InvalidOperationException.
                return;
            }
        }
    }

    private void ChangeKnittingElementCollection(KnittingElementsCollectionChangeType kind, IKnittingElementData arg)
    {
        _changedEvent.FireEvent(this, new EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData>(kind, arg));
    }

    /// <summary>
    /// Only a standalone element, with no Presenter, deletes its working folder. If the folder was
    /// never created, the path is generated here but does not exist, so nothing is deleted.
    /// </summary>
    public void Cleanup()
    {
        if (Presenter == null)
        {
            if (Directory.Exists(WorkingDirectory))
            {
                FileSystemHelper.DeleteDirectory(WorkingDirectory);
            }
        }
    }

    /// <summary>
    /// Copies by round-tripping through XML with the latest schema. This element is saved into a
    /// detached "clone" node, and a fresh PatternElement loads from that node. The result of Load
    /// is discarded. The copy starts with no Presenter, so it tracks its own modified flag and
    /// working folder.
    /// </summary>
    public IPatternElementData LanvemexClone()
    {
        var schema = new StorageSchema();
        _ = schema.LoadLatestSchema();

        var node = new XElement("clone");
        var wasModified = _isModified;
        var wasChanged = IsChanged;
        var copy1 = Save(schema, node);

        // The save above clears this item's flags, so the state from before the clone is put back.
        if (wasModified && !_isModified)
        {
            // SetModified also sets IsChanged and may publish a message; the original IsChanged
            // value is restored exactly on the next line.
            SetModified();
        }

        IsChanged = wasChanged;

        var copy = new PatternElement();
        _ = copy.Load(node);
        copy.Presenter = null;

        return copy;
    }

    /// <summary>
    /// For edit kinds other than KnitQuilt_UI this stays null, unless Load read an n4 node.
    /// </summary>
    public IFloatingFormInfoCenter FormInfoCenter
    {
        get
        {
            if (_floatingFormInfoCenter != null) return _floatingFormInfoCenter;
            if (_metaData.EditKind == EditKind.KnitQuilt_UI)
            {
                _floatingFormInfoCenter = new FloatingFormInfoCenter();
            }
                    
            return _floatingFormInfoCenter;
        }
    }

    /// <summary>
    /// A Pattern or Shape presenter answers for the whole document. Any other presenter type, or
    /// none, falls back to the local flag.
    /// </summary>
    public bool IsModified
    {
        get
        {
            switch (Presenter)
            {
                case Pattern pattern:
                    return pattern.IsModified;

                case Shape shape:
                    return shape.IsModified;
            }

            return _isModified;
        }
    }

    /// <summary>
    /// Clears the local flag and publishes the "not modified" message only when standalone; the
    /// presenter's own flag is left alone. IsChanged is cleared in every case.
    /// </summary>
    public void ResetModify()
    {
        if (Presenter == null)
        {
            _isModified = false;

            if (EventAggregator.HasHandlers)
            {
                EventAggregator.Publish(new InfoModifiedMessage<IPatternElementData>(this, false));
            }
        }

        IsChanged = false;
    }

    /// <summary>
    /// When standalone, the message is published only on the false-to-true transition, so repeated
    /// calls stay silent; when attached, the call is forwarded. IsChanged is set in both cases.
    /// </summary>
    public void SetModified()
    {
        if (Presenter == null)
        {
            if (!_isModified)
            {
                _isModified = true;

                if (EventAggregator.HasHandlers)
                {
                    EventAggregator.Publish(new InfoModifiedMessage<IPatternElementData>(this, true));
                }
            }
        }
        else
        {
            Presenter.SetModified();
        }

        IsChanged = true;
    }

    /// <summary>
    /// Set by SetModified and cleared by ResetModify, independent of any presenter. Save reads it
    /// to decide whether to record a SavedManually history entry.
    /// </summary>
    public bool IsChanged { get; private set; }

    /// <summary>
    /// The element holds no printing method of its own: the plain one, 0 (every needle).
    /// </summary>
    public int[] GetPrintingMethod()
    {
        return new int[1];
    }

    public bool CanCreateTable(TableKind kind)
    {
        if (kind < TableKind.Copyright)
        {
            return true;
        }

        switch (kind)
        {
            case TableKind.Comment:
            case TableKind.Menu:
            case TableKind.HighlightNow:
            case TableKind.SelectionNow:
            case TableKind.DirectionNow:
            case TableKind.CurrentRow:
            case TableKind.CurrentInstructionBlock:
            case TableKind.ParkingInstructionBlock:
            case TableKind.TransferMovesNow:
            case TableKind.CarriageIcons:
            case TableKind.Program:
            case TableKind.Operands:
                return true;

            default:
                return false;
        }
    }

    public IPatternElementsDataPresenter Presenter { get; set; }

    /// <summary>
    /// The design region the element was made from: the region of its pattern's design state that
    /// its metadata names as its source (null where it has no pattern or the pattern no such region).
    /// </summary>
    public IDesignRegionData GetDesignRegion()
    {
        return (Presenter as Pattern)?.DesignStateData?.Regions.OfType<IDesignRegionData>().FirstOrDefault(region => region.Id == _metaData.SourceRegionId);
    }

    /// <summary>
    /// The element's key in the shape that holds it (ShapeData's; empty while it has none): kept as
    /// set.
    /// </summary>
    public Key16 Index { get; set; }

    /// <summary>
    /// The element's identity, its metadata's id.
    /// </summary>
    public Guid Id => _metaData.Id;

    public ITableData Tables => _tableData;

    public IPatternElementStateData StateData => _stateData;

    IStateDataBase IStateDataPresenter.StateData => _stateData;

    /// <summary>
    /// Only elements whose metadata marks them as a pattern use visual row numbers.
    /// </summary>
    public bool NeedsVisualRowNumbers() => this.PatternElementKind != PatternElementKind.Element;

    public PatternElementKind PatternElementKind => _metaData.IsPattern ? PatternElementKind.Pattern : PatternElementKind.Element;
    IMetaData IMetaDataPresenter.MetaData => _metaData;
    public IPatternElementMetaData MetaData => _metaData;

    /// <summary>
    /// Renders the state data as a 256×256 colour image and stores it in the metadata as interlaced
    /// PNG bytes.
    /// </summary>
    public void UpdateThumbnail()
    {
        var source = _stateData.CreateColorThumbnail(new Dimension<int>(256, 256));

        var encoder = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
        encoder.Frames.Add(BitmapFrame.Create(source));

        using var ms = new MemoryStream();
        encoder.Save(ms);
        _metaData.Thumbnail = ms.ToArray(); // Save the thumbnail.
    }

    /// <summary>
    /// Sizes the state data, reattaches this element as its presenter, records a Created history
    /// entry stamped with the executing assembly's version, and marks the element modified.
    /// </summary>
    public void CreatePatternElement(int nrOfNeedles, int nrOfRows)
    {
        _stateData.CreateStateData(nrOfNeedles, nrOfRows);
        _stateData.Presenter = this;
        _metaData.AddModificationHistoryItem(new HistoryItem
        {
            Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
            Timestamp = DateTime.Now,
            Modification = HistoryClassification.Created,
            Processor = "PC",
        });
        SetModified();
    }

    public bool TurnAroundFlag { get; set; }

    public bool IsRecolorAllRegions { get; set; } = true; // Load of file will set this according to file version (=> false) for older files.

    /// <summary>
    /// Gets the Work directory for 'this'.
    /// </summary>
    public string WorkingDirectory
    {
        get
        {
            if (string.IsNullOrEmpty(_workingDirectory))
            {
                // This gives, for example, "<temp>PatternElement_<guid>\"; the folder is not
                // created here. Path.GetTempPath already ends in a separator.
                _workingDirectory = string.Concat(Path.GetTempPath(), "PatternElement_", Guid.NewGuid(), "\\");
            }

            return _workingDirectory;
        }
    }

    /// <summary>
    /// For example, "base_&lt;metadata id&gt;.data". LoadTemporary finds it by its .data extension,
    /// not by this name.
    /// </summary>
    private string TemporaryFileName => string.Format("{0}_{1}{2}", "base", _metaData.Id, ".data");

    /// <summary>
    /// Writes this element's XML, under a "base" root, into the given folder with a UTF-8
    /// standalone declaration.
    /// </summary>
    public void SaveTemporary([NotNull] IStorageSchema schema, string workingDirectory)
    {
        var document = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
        document.InitializeReport();

        document.Add(Save(schema, new XElement("base")));
        document.Save(Path.Combine(workingDirectory, TemporaryFileName));
    }

    public bool LoadTemporaryFile(string fileName)
    {
        return Load(XDocument.Load(fileName).Root!);
    }

    /// <summary>
    /// Reads the first .data file that Directory.GetFiles lists; the order of those files is not
    /// defined. A folder without .data files returns false.
    /// </summary>
    public bool LoadTemporary(string workingDirectory)
    {
        var items = Directory.GetFiles(workingDirectory, "*.data");

        return items.Length == 0 ? false : LoadTemporaryFile(items[0]);
    }

    /// <summary>
    /// Refuses to run while a Presenter is attached. It refreshes the thumbnail for non-pattern
    /// elements, writes the .data file and MetaData.dat, and zips every file in the working folder
    /// except .afl files. It then clears the modified state. Failures surface as exceptions;
    /// otherwise the result is true.
    /// </summary>
    public bool SaveFile(string fileName)
    {
        if (Presenter != null)
        {
            throw new InvalidOperationException(Resources.PE_Presenter_Attached);
        }

        if (!Directory.Exists(WorkingDirectory))
        {
            _ = Directory.CreateDirectory(WorkingDirectory);
        }

        var schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

        // Convert the state data into a thumbnail.
        if (!_metaData.IsPattern)
        {
            var source = StateData.CreateColorThumbnail(new Dimension<int>(256, 256));

            var encoder = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
            encoder.Frames.Add(BitmapFrame.Create(source));

            using var ms = new MemoryStream();
            encoder.Save(ms);
            _metaData.Thumbnail = ms.ToArray(); // Save the thumbnail.
        }

        SaveTemporary(schema, WorkingDirectory);

        // Create MetaData.dat
        GetMetaDataWithXContainer().Save(Path.Combine(WorkingDirectory, "MetaData.dat"));

        // Create MasterFile
        using (var zip = new ZipFile())
        {
            // Path.GetExtension includes the leading dot, so it is compared against ".afl".
            var files = Directory.GetFiles(_workingDirectory).Where(e => Path.GetExtension(e) != WorkFileMetaData.ExcludeFilter).ToArray();
            foreach (var fn in files)
            {
                // The empty directory name places each file at the archive root, which matches how
                // LoadFile extracts it.
                zip.AddFile(fn, "");
            }

            // Zip64 is used only when the sizes require it.
            zip.UseZip64WhenSaving = Zip64Option.AsNecessary;
            zip.Save(fileName);
        }

        ResetModify();

        return true;
    }

    /// <summary>
    /// Writes to a fixed file name in the temp folder, overwriting any earlier file, and returns
    /// the path. For AdvancedKnitting_UI the Presenter must be a Pattern, and the whole pattern is
    /// saved as .pat. Otherwise this element is saved as .shape through SaveFile, which throws if a
    /// presenter is attached.
    /// </summary>
    public string SaveTopLevelDataOnFailure()
    {
        if (_metaData.EditKind == EditKind.AdvancedKnitting_UI)
        {
            var fileName = string.Concat(Path.GetTempPath(), "KillovoltData", ".pat");
            _ = ((Pattern)Presenter).SaveFile(fileName);
            return fileName;
        }
        else
        {
            var fileName = string.Concat(Path.GetTempPath(), "KillovoltData", ".shape");
            _ = SaveFile(fileName);
            return fileName;
        }
    }

    /// <summary>
    /// Extracts the archive into the working folder, loads the first .data file, records the file
    /// name and path in the metadata and clears the modified state. The return value is the load
    /// result.
    /// </summary>
    public bool LoadFile(string filename)
    {
        _ = Directory.CreateDirectory(WorkingDirectory);

        using (var zip = new ZipFile(filename))
        {
            // The trailing separator makes the prefix test exact: without it, "…\PatternElement_a"
            // would also match "…\PatternElement_ab\x".
            var baseDirectory = Path.GetFullPath(WorkingDirectory);
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            foreach (var entry in zip)
            {
                // Each entry name is resolved against the folder, so names containing ".." or
                // absolute paths resolve to where they would really land.
                var targetPath = Path.GetFullPath(Path.Combine(baseDirectory, entry.FileName));
                if (!targetPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidDataException($"Invalid entry '{entry.FileName}' in '{filename}'.");
                }
            }

            // Extraction starts only after every entry has passed the check, so a rejected archive
            // writes nothing.
            foreach (var entry in zip)
            {
                entry.Extract(baseDirectory, ExtractExistingFileAction.OverwriteSilently);
            }
        }

        var result = LoadTemporary(WorkingDirectory);

        _metaData.MasterFileName = Path.GetFileNameWithoutExtension(filename);
        _metaData.FilePath       = filename;

        ResetModify();

        return result;
    }

    /// <summary>
    /// Writes attributes and child nodes into targetNode and returns it. If the schema has no
    /// PatternElement version, it returns null before touching anything. A version other than 1
    /// throws. A successful save records a SavedManually entry when IsChanged is set and then
    /// clears the modified state.
    /// </summary>
    public XElement Save(IStorageSchema schema, XElement targetNode)
    {
        var version = VersionHandling.XmlVersion(schema, StorageComponent.PatternElement);

        if (version == VersionHandling.EmptyVersion)
        {
            return null;
        }

        if(IsChanged)
        {
            _metaData.AddModificationHistoryItem(new HistoryItem
            {
                Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                Timestamp = DateTime.Now,
                Modification = HistoryClassification.SavedManually,
                Processor = "PC",
            });
        }

        // The attribute names are the PEKey member names; Load reads "schema" back to choose the
        // format.
        targetNode.SetAttributeValue(PEKey.schema, version);
        targetNode.SetAttributeValue(PEKey.mssv, schema.MinimalSupportedSoftwareVersion);
        targetNode.SetAttributeValue(PEKey.v, schema.SchemaVersion);

        if (version == VersionHandling.CurrentVersion)
        {
            // One n1 node per knitting element. They come before the metadata node, and Load reads
            // the children in document order.
            foreach (var pair in _knittingElements)
            {
                targetNode.Add(pair.Value.KnittingElement.Save(schema, new XElement(PEKey.n1.ToString())));
            }

            targetNode.Add(_metaData.Save(schema, new XElement(PEKey.n0.ToString())));
            targetNode.Add(_stateData.Save(schema, new XElement(PEKey.n2.ToString())));
            // The tables are added when they hold a table, as a table set without a table doesn't load.
            var tables = _tableData.Save(schema, new XElement(PEKey.n3.ToString()));
            if (tables.HasElements)
            {
                targetNode.Add(tables);
            }

            if (_floatingFormInfoCenter != null)
            {
                targetNode.Add(_floatingFormInfoCenter.Save(schema, new XElement(PEKey.n4.ToString())));
            }

        }
        else
        {
            // This is reached for any version other than 0 or 1.
            throw new VersionOutOfRangeException(GetType().FullName + " v:" + version);
        }

        ResetModify();

        return targetNode;
    }

    /// <summary>
    /// Reads a node written by Save and returns false on a missing schema attribute, an unsupported
    /// version or any child that fails to load. Children loaded before a failure stay applied. It
    /// throws FormatException when the first n1 node has no recognisable editKind attribute.
    /// </summary>
    public bool Load(XElement node)
    {
        if (node.Element(PEKey.n0.ToString()) != null)
        {
            // The fileName attribute of the first n0 node is applied before the version is known.
            _metaData.SetImportFileName((string)node.Element(PEKey.n0.ToString()).Attribute("fileName"));
        }

        if (node.Element(PEKey.n1.ToString()) != null)
        {
            // A missing attribute casts to null, which TryParse rejects, so an n1 node without
            // editKind also throws.
            var editKind = (string)node.Element(PEKey.n1.ToString()).Attribute("editKind");

            if(!EditKindClass.ToEditKind(editKind, out _))
            {
                throw ExceptionEx.CreateFormatException(node.CurrentLineNumber(), PEKey.n1.ToString(), editKind);
            }
        }

        // A missing attribute yields null, but a non-integer value throws FormatException.
        var versionNode = (int?)node.Attribute(PEKey.schema.ToString());

        if (!versionNode.HasValue)
        {
            return false;
        }

        switch (versionNode.Value)
        {
            case VersionHandling.CurrentVersion:
            {
                foreach (var element in node.Elements())
                {
                    switch (element.Name.ToString())
                    {
                        case nameof(PEKey.n0):
                            if (!_metaData.Load(element))
                            {
                                return false;
                            }

                            // Every edit kind except AdvancedKnitting_UI is marked as an internal
                            // source.
                            if (_metaData.EditKind != EditKind.AdvancedKnitting_UI)
                            {
                                _metaData.Source = PatternElementSource.Internal;
                            }
                            break;

                        case nameof(PEKey.n1):
                        {
                            // The reader goes through AddKnittingElement, so a duplicate key or
                            // the 800 cap makes the whole load fail.
                            var reader          = new KnittingElementsReader(this);
                            if (!reader.Load(element))
                            {
                                return false;
                            }
                            break;
                        }

                        case nameof(PEKey.n2):
                            if (!_stateData.Load(element))
                            {
                                return false;
                            }
                            // The presenter link is restored after the state data is loaded.
                            _stateData.Presenter = this;
                            break;

                        case nameof(PEKey.n3):
                            if (!_tableData.Load(element))
                            {
                                return false;
                            }

                            break;

                        case nameof(PEKey.n4):
                            _floatingFormInfoCenter = new FloatingFormInfoCenter();
                            if (!_floatingFormInfoCenter.Load(element))
                            {
                                return false;
                            }

                            break;

                        default:
                            node.Document.ReportWarning($"Invalid {nameof(PEKey)} '{element.Name}'.", WarningType.Level10);
                            break;
                    }
                }

                // Advanced knitting elements keep no knitting elements of their own, so any
                // elements just read are dropped.
                if (_metaData.EditKind == EditKind.AdvancedKnitting_UI)
                {
                    _knittingElements.Clear();
                }
            }
            break;

            default:
            // A schema version other than 1 is reported as an error on the owning document.
            node.Document.ReportError(PEKey.schema.ToString(), ErrorType.VersionUnsupported, $"Invalid IAmVersion {PEKey.schema} {versionNode}.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds the meta block for MetaData.dat from the state size, the latest history entry (if
    /// any) and a thumbnail. Non-pattern elements render a fresh thumbnail; patterns reuse the one
    /// stored in their metadata.
    /// </summary>
    private PatternMetaBlock GetMetaDataWithXContainer()
    {
        var mb = new PatternMetaBlock();

        // The values are the meta block's named entries of MetaData.dat.
        mb.Width = _stateData.NrOfNeedles;
        mb.Height = _stateData.NrOfRows;

        var item = _metaData.ModificationHistory.LastOrDefault();
        if (item != null)
        {
            mb.LastTimestamp = item.Timestamp;
            mb.LastVersion = item.Version;
            mb.LastProcessor = item.Processor;
        }

        // Build thumbnail and add as matrix.
        if (!_metaData.IsPattern)
        {
            var source = _stateData.CreateColorThumbnail(new Dimension<int>(256, 256));

            var encoder = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
            encoder.Frames.Add(BitmapFrame.Create(source));

            using var ms = new MemoryStream();
            encoder.Save(ms);
            mb.Thumbnail = ms.ToArray();
        }
        else
        {
            mb.Thumbnail = _metaData.Thumbnail;
        }
            
        return mb;
    }

    /// <summary>
    /// Only the member names are used, both as XML element names and attribute names; the numeric
    /// values are not written.
    /// </summary>
    private enum PEKey
    {
        n0 = 0,
        n1 = 1,
        n2 = 2,
        n3 = 3,
        n4 = 4,
        schema = 5,
        mssv = 6,
        v = 7,
    }
}

/// <summary>
/// Reads a knitting element node of a pattern element file (the n1 nodes its Save writes) into a new
/// knitting element and adds it to the pattern element.
/// </summary>
file sealed class KnittingElementsReader
{
    /// <summary>
    /// The pattern element that receives each element this reader loads.
    /// </summary>
    private readonly IKnittingElementsDataPresenter _owner;

    public KnittingElementsReader(IKnittingElementsDataPresenter owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// The &amp;&amp; short-circuits, so an element that fails to load is never added. Either
    /// failure returns false.
    /// </summary>
    public bool Load(XElement node)
    {
        var element = new KnittingElementData();
        return element.Load(node) && _owner.AddKnittingElement(element);
    }
}

/// <summary>
/// The pattern element's format version in a storage schema: none (0, the schema doesn't hold it)
/// or the one version it writes and reads (1, the schema's PatternElement entry).
/// </summary>
file static class VersionHandling
{
    /// <summary>
    /// XmlVersion returns this when the schema holds no PatternElement entry; Save then writes
    /// nothing.
    /// </summary>
    public const int EmptyVersion = 0;

    /// <summary>
    /// The only version that Save writes and Load reads.
    /// </summary>
    public const int CurrentVersion = 1;

    public static int XmlVersion(IStorageSchema schema, Enum id) => schema.GetVersion(id);
}

/// <summary>
/// The extension of the working folder's file that a saved pattern element keeps out of its archive,
/// as ShapeData keeps its "afl" file out.
/// </summary>
file static class WorkFileMetaData
{
    /// <summary>
    /// Includes the leading dot, as Path.GetExtension returns it.
    /// </summary>
    public const string ExcludeFilter = ".afl";
}

/// <summary>
/// The edit kind as its file names it: the enum member of that name.
/// </summary>
file static class EditKindClass
{
    /// <summary>
    /// Enum.TryParse is case-sensitive here. It also accepts numeric text such as "3", even when no
    /// member has that value.
    /// </summary>
    public static bool ToEditKind(string text, out EditKind kind) => Enum.TryParse(text, out kind);
}

/// <summary>
/// The exceptions of a pattern element file: an element version the pattern element doesn't write,
/// and a value it doesn't know (with the line of the node it stands in).
/// </summary>
file sealed class VersionOutOfRangeException : ArgumentOutOfRangeException
{
    /// <summary>
    /// The parameter name is left null; only the message carries the type and the version.
    /// </summary>
    public VersionOutOfRangeException(string message) : base(null, message)
    {
    }
}

/// <summary>
/// Builds the FormatException that Load throws for an unknown edit kind, and reads the line number
/// of a node.
/// </summary>
file static class ExceptionEx
{
    public static FormatException CreateFormatException(int lineNumber, string tag, string value)
    {
        return new FormatException($"Line {lineNumber}: invalid value '{value}' of '{tag}'.");
    }

    /// <summary>
    /// This is 0 unless the XML was loaded with line information, as XElement has no line info
    /// otherwise.
    /// </summary>
    public static int CurrentLineNumber(this XElement node) => ((System.Xml.IXmlLineInfo)node).LineNumber;
}
