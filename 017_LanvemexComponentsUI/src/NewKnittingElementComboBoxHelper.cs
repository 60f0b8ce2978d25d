/*
 * Backs a WPF combo box for choosing a knitting element. It fills one observable list with special
 * entries (empty, default, change-directory, not-found), a header plus entries for the current
 * folder, and a header plus entries for the local folder, and shows that list through a sorted
 * ListCollectionView. The selection lives in keyOrId: setting KeyOrId or FolderId normalizes the
 * value, may switch the current folder, and rebuilds the list through UpdateKnittingElements,
 * which then refreshes the Default and selected entries. A change to the current folder's elements
 * triggers a full rebuild, while a change to the local folder's elements adds or removes single
 * entries. The type filters and the choice of special entries are read during each rebuild, so
 * configuration changes take effect on the next one.
 */
namespace Lanvemex.Components.UI
{
    #region Using Directives

    using Lanvemex.Components.Data.IO.KnittingElements;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Data;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.Dialogs;
    using Lanvemex.Components.ViewModelFactory;
    using static Lanvemex.Components.ViewModelFactory.ViewModel;
    using Lanvemex.ExtensionMethods;

    #endregion Using Directives

    public class NewKnittingElementComboBoxHelper : ViewModelBase, INewKnittingElementComboBoxHelperConfiguration, INewKnittingElementComboBoxHelper, ICleanup
    {
        /// <summary>
        /// Fixed sentinel key given to the change-directory entry; OnLanguageChanged compares
        /// entries against it to find that entry and translate its name again.
        /// </summary>
        private static readonly UnionKeyOrId ChangeDirectoryKeyOrId = (UnionKeyOrId)Guid.Parse("10000000-0000-0000-0000-000000000000");

        /// <summary>
        /// Registered for WPF collection synchronization in the constructor. Rebuilds, single adds
        /// and removals take knittingElementItemsLockObject before they change it. Its insertion
        /// order is not the display order, because the sorted view decides that.
        /// </summary>
        private readonly ObservableCollection<IKnittingElementSelectionItemViewModel> knittingElementItems = new ObservableCollection<IKnittingElementSelectionItemViewModel>();

        /// <summary>
        /// Lock shared with WPF's collection synchronization. It must stay the same instance for
        /// the lifetime of the list.
        /// </summary>
        private readonly object knittingElementItemsLockObject = new object();

        /// <summary>
        /// Key of the element that the Default entry displays. When it is empty, UpdateDefault
        /// removes the element from the Default entry.
        /// </summary>
        private UnionKeyOrId defaultKeyOrId;

        /// <summary>
        /// Folder whose elements are listed above the local folder. Only this folder's Elements
        /// collection carries the OnCurrentFolderElementsChanged handler.
        /// </summary>
        private IKnittingElementFolderViewModel currentFolder;

        /// <summary>
        /// Id looked up in KnittingElementViewModel.Folders on each rebuild. An id with no matching
        /// folder makes UpdateKnittingElements derive the folder from the selected or default
        /// element instead.
        /// </summary>
        private Guid folderId;

        /// <summary>
        /// Guard so that a second request to open the change-directory dialog is ignored while one
        /// is already open.
        /// </summary>
        private bool isDialogOpened;

        /// <summary>
        /// Current selection; null means nothing is selected. The SelectedKnittingElement setter
        /// and OnKeyOrIdChanged write this field directly, which skips the normalization and folder
        /// switching of the KeyOrId setter.
        /// </summary>
        private UnionKeyOrId? keyOrId;

        /// <summary>
        /// Forwarded to the selector dialog as CanAddM1Folder each time ShowChangeDirectoryDialog
        /// opens it.
        /// </summary>
        public bool CanAddM1FolderInChangeDirectoryDialog
        {
            get;
            set;
        }

        /// <summary>
        /// When true, the current folder's header entry is added before its elements, but only when
        /// at least one of those elements passes the type filter.
        /// </summary>
        public bool ShowDataBaseFolder { get; set; } = true;

        /// <summary>
        /// When not Guid.Empty, it becomes the dialog's VisibleRootId. It also makes the dialog
        /// start on the first non-empty entry when its selection would otherwise be the empty key.
        /// </summary>
        public Guid ChangeDirectoryVisibleRootId
        {
            get;
            set;
        }

        /// <summary>
        /// Returns this same instance, so settings written through Configuration land on the
        /// properties of this class.
        /// </summary>
        public INewKnittingElementComboBoxHelperConfiguration Configuration => this;

        /// <summary>
        /// The setter refreshes the Default entry only when the value actually changes. Assigning
        /// the same key again does nothing.
        /// </summary>
        public UnionKeyOrId DefaultKeyOrId
        {
            get => this.defaultKeyOrId;
            set
            {
                if (this.DefaultKeyOrId != value)
                {
                    this.defaultKeyOrId = value;
                    this.UpdateDefault();
                }
            }
        }

        /// <summary>
        /// Key carried by the Default entry, which becomes the selection when the user picks that
        /// entry. It is separate from DefaultKeyOrId, which decides which element the entry
        /// displays.
        /// </summary>
        public UnionKeyOrId? DefaultKeyOrIdValue
        {
            get;
            set;
        }

        /// <summary>
        /// Key carried by the empty entry, which becomes the selection when that entry is picked.
        /// The constructor sets it to an Id-based key built from Guid.Empty.
        /// </summary>
        public UnionKeyOrId? EmptyEntryKeyOrId
        {
            get;
            set;
        }

        /// <summary>
        /// Translation resource for the empty entry's name. When it is null or empty, the name is
        /// left unset both on creation and on language change.
        /// </summary>
        public string EmptyEntryTextResource
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with every enum value. Narrowing it filters elements through
        /// ShouldAddKnittingElement, and the narrowed list is also handed to the local folder
        /// header and to the selector dialog.
        /// </summary>
        public IList<KnittingElementSubTypes> AllowedKnittingElementSubTypes { get; set; } = ((KnittingElementSubTypes[])Enum.GetValues(typeof(KnittingElementSubTypes))).Cast<KnittingElementSubTypes>().ToList();

        /// <summary>
        /// Starts with every enum value. An element is filtered by type only when this list lacks
        /// at least one enum value.
        /// </summary>
        public IList<KnittingElementTypes> AllowedKnittingElementTypes { get; set; } = ((KnittingElementTypes[])Enum.GetValues(typeof(KnittingElementTypes))).Cast<KnittingElementTypes>().ToList();

        /// <summary>
        /// Passed to the constructor of every element entry in AddKnittingElement.
        /// SetDefaultConfiguration sets it to true.
        /// </summary>
        public bool IsAutomaticAllowed
        {
            get; set;
        }

        /// <summary>
        /// This flag and the two below decide which special entries UpdateKnittingElements adds;
        /// they are read only during a rebuild. After construction the empty entry is on, the
        /// change-directory entry is off, and the default entry is off because false is the default
        /// bool value.
        /// </summary>
        public bool ShowChangeDirectoryEntry
        {
            get; set;
        }

        public bool ShowDefaultEntry
        {
            get; set;
        }

        public bool ShowEmptyEntry
        {
            get; set;
        }

        /// <summary>
        /// True when every enum value appears in the allowed list; extra or repeated entries in the
        /// list do not matter. The enum values are read again on each call.
        /// </summary>
        private bool IsAllowedSubTypesAllTypes()
        {
            return ((KnittingElementSubTypes[])Enum.GetValues(typeof(KnittingElementSubTypes))).Cast<KnittingElementSubTypes>().ToList().All(itm => this.AllowedKnittingElementSubTypes.Contains(itm));
        }

        /// <summary>
        /// Same check as above, for element types. A list holding every type disables all filtering
        /// in ShouldAddKnittingElement.
        /// </summary>
        private bool IsAllowedTypesAllTypes()
        {
            return ((KnittingElementTypes[])Enum.GetValues(typeof(KnittingElementTypes))).Cast<KnittingElementTypes>().ToList().All(itm => this.AllowedKnittingElementTypes.Contains(itm));
        }

        /// <summary>
        /// Called last in the constructor. None of these setters trigger a rebuild, so the values
        /// only take effect once the list is first built.
        /// </summary>
        private void SetDefaultConfiguration()
        {
            this.Configuration.IsAutomaticAllowed = true;
            this.Configuration.CanAddM1FolderInChangeDirectoryDialog = false;
            this.Configuration.ShowEmptyEntry = true;
            this.Configuration.EmptyEntryTextResource = string.Empty;
            this.Configuration.EmptyEntryKeyOrId = new UnionKeyOrId(Guid.Empty);
            this.Configuration.ShowChangeDirectoryEntry = false;
            this.Configuration.DoFilterLocalKnittingElementsByUsed = false;
        }

        public bool DoFilterLocalKnittingElementsByUsed { get; set; }

        /// <summary>
        /// Synchronization is enabled before the view is created over the collection.
        /// KnittingElementViewModel must be assigned before LocalFolder is read, because
        /// LocalFolder searches its Folders with First and throws when no local folder exists. The
        /// list stays empty until FolderId or KeyOrId changes or UpdateKnittingElements is called.
        /// </summary>
        public NewKnittingElementComboBoxHelper()
        {
            BindingOperations.EnableCollectionSynchronization(this.knittingElementItems, this.knittingElementItemsLockObject);
            this.KnittingElementView = new ListCollectionView(this.knittingElementItems) { CustomSort = new KnittingElementCustomSorter() };
            this.KnittingElementViewModel = ViewModelFactory.ViewModel.Factory.GetKnittingElementViewModel();
            this.LocalFolder.Elements.AddCollectionChanged(OnLocalKnittingElementsChanged);
            this.SetDefaultConfiguration();
        }

        /// <summary>
        /// Text form of the selection used for copy and paste. Item1 holds the key or id as text,
        /// and Item2 tells whether a selection exists. For example, a null KeyOrId yields (empty,
        /// false), and setting (anything, false) clears the selection.
        /// </summary>
        public Tuple<string, bool> CopyPasteWrapper
        {
            get
            {
                if (this.KeyOrId.HasValue)
                {
                    // A key-based value prints its Key; any other present value, including an
                    // empty one, prints its Id.
                    if (this.KeyOrId.Value.IsKey)
                    {
                        return new Tuple<string, bool>(this.KeyOrId.Value.Key.ToString(), true);
                    }

                    return new Tuple<string, bool>(this.KeyOrId.Value.Id.ToString(), true);
                }
                
                return new Tuple<string, bool>(string.Empty, false);
            }
            set
            {
                if (value.Item2)
                {
                    Guid foundGuid;
                    // Text that parses as a Guid is always taken as an Id. Anything else goes to
                    // FKey16.Parse and becomes a key.
                    if (Guid.TryParse(value.Item1, out foundGuid))
                    {
                        this.KeyOrId = (UnionKeyOrId)foundGuid;
                    }
                    else
                    {
                        this.KeyOrId = (UnionKeyOrId)FKey16.Parse(value.Item1);
                    }
                }
                else
                {
                    this.KeyOrId = null;
                }

                // Raised after every paste, even when the resulting selection equals the previous
                // one, because the KeyOrId setter itself never raises this event.
                this.OnSelectedKnittingElementChanged();
            }
        }

        /// <summary>
        /// Moves the collection-change subscription from the old folder to the new one, so only one
        /// folder at a time causes rebuilds. Setting null, as Cleanup does, only detaches.
        /// </summary>
        public IKnittingElementFolderViewModel CurrentFolder
        {
            get => this.currentFolder;
            private set
            {
                if (this.CurrentFolder != value)
                {
                    this.CurrentFolder?.Elements.RemoveCollectionChanged(OnCurrentFolderElementsChanged);

                    this.currentFolder = value;

                    this.CurrentFolder?.Elements.AddCollectionChanged(OnCurrentFolderElementsChanged);
                }
            }
        }

        /// <summary>
        /// Rebuilds only on a real change. Reassigning the same id leaves the list as it is, even
        /// when the folder's contents differ.
        /// </summary>
        public Guid FolderId
        {
            get => this.folderId;
            set
            {
                if (this.FolderId != value)
                {
                    this.folderId = value;
                    this.UpdateKnittingElements();
                }
            }
        }

        /// <summary>
        /// The setter normalizes the value, may switch FolderId, and when the value changed it
        /// refreshes the Default entry, pushes the value into the matching entry, and raises
        /// PropertyChanged for SelectedKnittingElement. It does not raise
        /// SelectedKnittingElementChanged; callers do that themselves.
        /// </summary>
        public UnionKeyOrId? KeyOrId
        {
            get => this.keyOrId;
            set
            {
                UnionKeyOrId? newKOI = value;
                if (value.HasValue && value.Value.IsKey)
                {
                    // Key values keep only their low 13 bits, together with technology and mirror
                    // kind. For example, key 0x2005 is stored as 0x0005. The comparison below uses
                    // this masked value.
                    newKOI = new UnionKeyOrId((FKey16)(value.Value.Key.Key & 0x1FFF), value.Value.KnittingTechnology, value.Value.MirrorKind);
                }
                else if (value.HasValue && this.KnittingElementViewModel.Folders.Any(itm => itm.Id == value.Value.Id))
                {
                    FolderId = value.Value.Id;
                }

                if (this.keyOrId != newKOI)
                {
                    this.keyOrId = newKOI;

                    if (this.keyOrId.HasValue)
                    {
                        // An Id selection is searched for across all elements so that the combo
                        // box can move to the folder holding it.
                        if (!this.keyOrId.Value.IsKey && this.keyOrId.Value.IsId)
                        {
                            var foundValue = this.GetKnittingElement(this.KeyOrId);
                            if (foundValue != null)
                            {
                                // Elements of the local folder leave FolderId alone, because
                                // UpdateKnittingElements always appends the local folder's entries
                                // anyway.
                                if (!foundValue.ParentFolder.IsLocalFolder)
                                {
                                    this.FolderId = foundValue.ParentFolder.Id;
                                }
                            }
                            else
                            {
                                // The Id exists nowhere, so the list is rebuilt; that rebuild
                                // inserts a not-found entry for the Id.
                                this.UpdateKnittingElements();
                            }
                        }
                        else if (this.keyOrId.Value.IsKey)
                        {
                            var value1 = this.GetKnittingElement(this.KeyOrId);

                            // A firmware element found by key is looked up again by its metadata
                            // Id, and the parent folder of that match becomes the current folder.
                            if (value1 != null && value1.IsFirmware)
                            {
                                value1 = this.GetKnittingElement(new UnionKeyOrId(value1.KnittingElement.MetaData.Id));
                                if (value1 != null)
                                {
                                    this.FolderId = value1.ParentFolder.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Clearing the selection rebuilds the list, so that any not-found entry
                        // for the previous Id disappears.
                        this.UpdateKnittingElements();
                    }

                    // This runs after any folder switch or rebuild above, so it sees the final
                    // list.
                    this.UpdateDefault();
                    this.UpdateSelectedKnittingElement();
                    this.OnPropertyChanged(() => this.SelectedKnittingElement);
                }
            }
        }

        /// <summary>
        /// Exposes the live collection, so enumerating it while a rebuild runs on another thread
        /// would observe changes.
        /// </summary>
        public IEnumerable<IKnittingElementSelectionItemViewModel> KnittingElementItems => this.knittingElementItems;

        /// <summary>
        /// Sorted by KnittingElementCustomSorter, so the display order is independent of the order
        /// in which entries are added.
        /// </summary>
        public ListCollectionView KnittingElementView { get; }

        /// <summary>
        /// Supplies the folders and the full element set that GetKnittingElement and LocalFolder
        /// search. The constructor fills it from the view-model factory.
        /// </summary>
        public IKnittingElementViewModel KnittingElementViewModel { get; set; }

        /// <summary>
        /// Finds the entry shown as selected. A non-empty selection is matched by Id and then by
        /// the Key's Key field alone, ignoring technology and mirror kind. A null or empty
        /// selection picks the first entry whose KeyOrId equals it exactly, for example an entry
        /// with a null KeyOrId when the selection is null.
        /// </summary>
        public IKnittingElementSelectionItemViewModel SelectedKnittingElement
        {
            get
            {
                IKnittingElementSelectionItemViewModel foundValue = null;

                if (this.knittingElementItems != null)
                {
                    if (this.KeyOrId != null && !this.KeyOrId.Value.IsEmpty)
                    {
                        if (this.KeyOrId.Value.IsId)
                        {
                            foundValue = this.knittingElementItems.FirstOrDefault(
                                             itm => itm.KeyOrId != null && itm.KeyOrId.Value.Id == this.KeyOrId.Value.Id);
                        }

                        // When a value reports both IsId and IsKey, the key search runs last and
                        // its result wins.
                        if (this.KeyOrId.Value.IsKey)
                        {
                            foundValue = this.knittingElementItems.FirstOrDefault(
                                             itm => itm.KeyOrId != null && itm.KeyOrId.Value.Key.Key == this.KeyOrId.Value.Key.Key);
                        }
                    }
                    else
                    {
                        foundValue = this.knittingElementItems.FirstOrDefault(
                                                 itm => itm.KeyOrId == this.keyOrId);
                    }
                }

                return foundValue;
            }
            // Maps the picked entry to a new selection. Entry types not listed here, such as
            // folder headers and not-found entries, leave newKOI null. Picking the
            // change-directory entry only opens the dialog and keeps the current selection.
            set
            {
                if (value != null)
                {
                    UnionKeyOrId? newKOI = null;

                    switch (value.Type)
                    {
                        case KnittingElementSelectionItemType.Default:
                            newKOI = this.DefaultKeyOrIdValue;
                            break;
                        case KnittingElementSelectionItemType.Empty:
                            newKOI = this.EmptyEntryKeyOrId;
                            break;
                        case KnittingElementSelectionItemType.ChangeDirectory:
                            this.ShowChangeDirectoryDialog();
                            return;
                        case KnittingElementSelectionItemType.KnittingElement:
                            newKOI = value.KeyOrId;
                            break;
                    }

                    // Compares the entry object with the one the getter finds for the current
                    // selection, so picking the already-selected entry raises nothing.
                    if (this.SelectedKnittingElement != value)
                    {
                        // Writes the backing field directly. The list is not rebuilt and the
                        // folder is not switched; only the change event and the auto-property
                        // notification follow.
                        this.keyOrId = newKOI;

                        this.OnSelectedKnittingElementChanged();

                        this.OnAutoPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// A new command is created on every read; each one opens the same change-directory dialog.
        /// </summary>
        public ActionCommand ShowChangeDirectoryCommand => new ActionCommand(this.ShowChangeDirectoryDialog);

        /// <summary>
        /// Resolved again on every access from KnittingElementViewModel.Folders, using the local
        /// folder id registered for KnittingElementTypes.Undefined.
        /// </summary>
        private IKnittingElementFolderViewModel LocalFolder => this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.Undefined]);

        /// <summary>
        /// Parses each dropped string. Database items are resolved to elements through the
        /// allocation table, and local items record their key when it is non-zero, so the last such
        /// key wins. A file-system item throws NotSupportedException, and because selection happens
        /// only after the loop, nothing changes in that case.
        /// </summary>
        public void HandleKnittingElementDrop(IList<string> source)
        {
            List<IFatElementBase> dragAndDropElements = new List<IFatElementBase>();
            FKey16 dropLocalKe = FKey16.Empty;

            if (source != null)
            {
                foreach (string sourceItem in source)
                {
                    DragAndDropData dragAndDropData = DragAndDropData.Parse(sourceItem);
                    if (dragAndDropData.Source == DataSource.DataBase)
                    {
                        Guid? foundId = DragAndDropData.Parse(sourceItem).Id;
                        if (foundId != null)
                        {
                            IFatElementBase foundElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(foundId.Value);
                            if (foundElement != null)
                            {
                                dragAndDropElements.Add(foundElement);
                            }
                        }
                    }
                    else if (dragAndDropData.Source == DataSource.LocalData)
                    {
                        if (dragAndDropData.LocalKeId.Key != 0)
                        {
                            dropLocalKe = dragAndDropData.LocalKeId;
                        }
                    }
                    else if (dragAndDropData.Source == DataSource.FileSystem)
                    {
                        throw new NotSupportedException("Dropping from DataSource FilesSystem currently not supported");
                    }
                }
            }

            // Only the first resolved database element is used. Setting KeyOrId to its Id may
            // switch folders and rebuild the list before the matching entry is searched for.
            var firstElement = dragAndDropElements.FirstOrDefault();
            if (firstElement != null)
            {
                this.KeyOrId = (UnionKeyOrId)firstElement.Id;
                if (firstElement is IFatFolder)
                {
                    // A dropped folder selects the first entry in insertion order, not sorted
                    // order, whose key is not the empty key.
                    SelectedKnittingElement = knittingElementItems.FirstOrDefault(item => item.KeyOrId != this.EmptyEntryKeyOrId);
                }
                else if (firstElement is IFatLink)
                {
                    // A dropped link selects the entry whose key equals the link's SourceId, not
                    // the link's own Id.
                    SelectedKnittingElement = knittingElementItems.FirstOrDefault(item => item.KeyOrId == (UnionKeyOrId)((IFatLink)firstElement).SourceId);
                }
                else
                {
                    SelectedKnittingElement = knittingElementItems.FirstOrDefault(item => item.KeyOrId == (UnionKeyOrId)firstElement.Id);
                }
            }

            // Handled after the database drop, so when both kinds are dropped together the local
            // key determines the final selection.
            if (dropLocalKe.Key != 0)
            {
                this.KeyOrId = (UnionKeyOrId)dropLocalKe;
                // Passes the first entry of the underlying list in insertion order to the
                // SelectedKnittingElement setter, which maps it by its type.
                SelectedKnittingElement = this.KnittingElementItems.FirstOrDefault();
            }
        }

        /// <summary>
        /// Raised with null event args by the paste setter, the SelectedKnittingElement setter,
        /// OnKeyOrIdChanged and an OK result from the dialog; the KeyOrId setter alone never raises
        /// it.
        /// </summary>
        public event EventHandler SelectedKnittingElementChanged;

        /// <summary>
        /// Detaches the handlers of the listed entries, empties the list, detaches the local folder
        /// handler, and detaches the current folder's handler by setting CurrentFolder to null,
        /// then calls the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            this.knittingElementItems?.OfType<KnittingElementSelectionItemViewModel>().ForEach(itm => { itm.KeyOrIdChanged -= this.OnKeyOrIdChanged; });
            this.knittingElementItems?.Clear();

            this.LocalFolder.Elements.RemoveCollectionChanged(OnLocalKnittingElementsChanged);

            this.CurrentFolder = null;

            base.Cleanup();
        }

        /// <summary>
        /// Special entries are those whose element is a DefaultKnittingElementItemViewModel. They
        /// are told apart by key: the change-directory sentinel, then the empty key, and any other
        /// match is treated as a not-found entry. Afterwards every entry handles the language
        /// change itself.
        /// </summary>
        public override void OnLanguageChanged()
        {
            foreach (var statisticChartItem in this.knittingElementItems.Where(itm => itm.KnittingElementItemViewModel is DefaultKnittingElementItemViewModel))
            {
                if (statisticChartItem.KeyOrId == ChangeDirectoryKeyOrId)
                {
                    statisticChartItem.KnittingElementItemViewModel.Name = this.Translation["KnittingElement_ChangeDirectory"].ToString();
                }
                else if (statisticChartItem.KeyOrId == this.EmptyEntryKeyOrId)
                {
                    if (!string.IsNullOrEmpty(this.EmptyEntryTextResource))
                    {
                        statisticChartItem.KnittingElementItemViewModel.Name = this.Translation[this.EmptyEntryTextResource].ToString();
                    }
                }
                else
                {
                    statisticChartItem.KnittingElementItemViewModel.Name = this.Translation["FatKnittingElement_NotFound"].ToString();
                    statisticChartItem.KnittingElementItemViewModel.Name = this.Translation["M1ModuleImport_M1ModuleReferenceMissing_ShortVersion"].ToString();
                }
            }

            this.KnittingElementItems.ForEach(itm => itm.OnLanguageChanged());

            base.OnLanguageChanged();
        }

        public void UpdateKnittingElements()
        {
            // When FolderId matches no folder, CurrentFolder becomes null here, which also
            // detaches the previous folder's handler.
            this.CurrentFolder = this.KnittingElementViewModel.Folders.FirstOrDefault(itm => itm.Id == this.FolderId);
            // Decides whether a not-found entry is added for an Id selection.
            var foundElement = false;

            // no folder selected
            if (this.CurrentFolder == null)
            {
                // search the element on whole KnittingElementViewModel
                var currentElement = this.GetKnittingElement(this.KeyOrId);
                // With no folder from FolderId, the folder is taken from the selected element,
                // wherever it lives. FolderId itself is left unchanged.
                if (currentElement != null)
                {
                    this.CurrentFolder = currentElement.ParentFolder;
                    foundElement = true;
                }

                // A set default that can be found overrides the folder taken from the selection,
                // because it is assigned second.
                if (!this.DefaultKeyOrId.IsEmpty)
                {
                    currentElement = this.GetKnittingElement(this.DefaultKeyOrId);
                    if (currentElement != null)
                    {
                        this.CurrentFolder = currentElement.ParentFolder;
                        foundElement = true;
                    }
                }
            }
            else if (!this.KeyOrId.HasValue || !this.KeyOrId.Value.IsEmpty)
            {
                // search the element in the current CurrentFolder
                foundElement = this.GetKnittingElement(this.keyOrId, this.CurrentFolder) != null;
            }
            else
            {
                // Reached only when KeyOrId holds an empty value. That counts as found, so no
                // not-found entry is added. A null selection goes through the search above, fails
                // it, and is excluded later by the HasValue check.
                foundElement = true;
            }

            // If no folder can be determined, because FolderId matches nothing and neither the
            // selection nor the default is found, the existing entries stay as they are.
            if (this.CurrentFolder != null)
            {
                lock (this.knittingElementItemsLockObject)
                {
                    // Old entries are unsubscribed and cleaned up before removal, so they can no
                    // longer call OnKeyOrIdChanged.
                    this.knittingElementItems?.OfType<KnittingElementSelectionItemViewModel>().ForEach(itm => { itm.KeyOrIdChanged -= this.OnKeyOrIdChanged; });
                    this.knittingElementItems?.OfType<KnittingElementSelectionItemViewModel>().ForEach(itm => { itm.Cleanup(); });

                    this.knittingElementItems.Clear();
                    this.knittingElementItems.Clear();

                    // Only an Id selection that cannot be found gets a not-found entry. A missing
                    // key selection gets none.
                    if (!foundElement)
                    {
                        if (this.KeyOrId.HasValue)
                        {
                            if (this.KeyOrId.Value.IsId)
                            {
                                this.knittingElementItems.Add(this.CreateNotFoundEntry(this.KeyOrId.Value));
                            }
                        }
                    }

                    if (this.ShowEmptyEntry)
                    {
                        this.knittingElementItems.Add(this.CreateEmptyItem());
                    }

                    if (this.ShowDefaultEntry)
                    {
                        this.knittingElementItems.Add(this.CreateDefaultItem());
                    }

                    if (this.ShowChangeDirectoryEntry)
                    {
                        this.knittingElementItems.Add(this.CreateChangeDirectoryItem());
                    }

                    // The header and the entries appear only when at least one element passes the
                    // filter. AddKnittingElement then checks each element again.
                    if (this.CountOfPossibleKnittingElements(this.CurrentFolder.Elements) > 0)
                    {
                        if (this.ShowDataBaseFolder)
                        {
                            this.knittingElementItems.Add(this.CreateFolderItem(this.CurrentFolder));
                        }

                        foreach (IKnittingElementItemViewModel element in this.CurrentFolder.Elements)
                        {
                            this.AddKnittingElement(element);
                        }
                    }

                    // The local header is always added, but it is hidden when none of its elements
                    // pass the filter; OnLocalKnittingElementsChanged switches its visibility
                    // later.
                    var localFolderItem = this.CreateLocalFolderItem(this.LocalFolder);
                    this.knittingElementItems.Add(localFolderItem);
                    if (this.CountOfPossibleKnittingElements(this.LocalFolder.Elements) > 0)
                    {
                        foreach (var element in this.LocalFolder.Elements)
                        {
                            this.AddKnittingElement(element);
                        }
                    }
                    else
                    {
                        localFolderItem.IsVisible = false;
                    }

                    // Must follow the additions, because UpdateDefault finds the Default entry by
                    // its Type in this list.
                    this.UpdateDefault();
                    this.UpdateSelectedKnittingElement();

                    // Notifications are raised while the lock is still held, so bound views see
                    // the finished list.
                    this.OnPropertyChanged(() => this.KnittingElementItems);
                    this.OnPropertyChanged(() => this.SelectedKnittingElement);
                }
            }
        }

        /// <summary>
        /// Filters the element, wraps it in a selection entry, and subscribes to its key changes so
        /// that an edit inside the entry can update the selection.
        /// </summary>
        private void AddKnittingElement(IKnittingElementItemViewModel knittingElementItem)
        {
            if (this.ShouldAddKnittingElement(knittingElementItem))
            {
                lock (this.knittingElementItemsLockObject)
                {
                    var addedItm = new KnittingElementSelectionItemViewModel(this, knittingElementItem, this.Configuration.IsAutomaticAllowed);
                    addedItm.KeyOrIdChanged += this.OnKeyOrIdChanged;
                    this.knittingElementItems.Add(addedItm);
                }
            }
        }

        /// <summary>
        /// Counts the elements that would pass ShouldAddKnittingElement; zero hides the folder
        /// header and skips adding that folder's entries.
        /// </summary>
        private int CountOfPossibleKnittingElements(ReadOnlyObservableCollection<IKnittingElementItemViewModel> source)
        {
            return source.Count(ShouldAddKnittingElement);
        }

        /// <summary>
        /// Builds the change-directory entry with a translated name and the sentinel key on its
        /// inner element, which OnLanguageChanged relies on to find it.
        /// </summary>
        private KnittingElementSelectionItemViewModel CreateChangeDirectoryItem()
        {
            var changeDirectoryItem = new KnittingElementSelectionItemViewModel(this) { Type = KnittingElementSelectionItemType.ChangeDirectory };
            var changeDirectoryElementItem = new DefaultKnittingElementItemViewModel();
            changeDirectoryElementItem.IsNeedleAction = true;
            changeDirectoryElementItem.Name = this.Translation["KnittingElement_ChangeDirectory"].ToString();
            changeDirectoryElementItem.KeyOrId = ChangeDirectoryKeyOrId;
            changeDirectoryItem.KnittingElementItemViewModel = changeDirectoryElementItem;

            return changeDirectoryItem;
        }

        /// <summary>
        /// Carries DefaultKeyOrIdValue when it is set. The displayed element is attached later by
        /// UpdateDefault, so a new entry shows none until then.
        /// </summary>
        private IKnittingElementSelectionItemViewModel CreateDefaultItem()
        {
            var defaultItem = new KnittingElementSelectionItemViewModel(this);
            if (this.DefaultKeyOrIdValue.HasValue)
            {
                defaultItem.KeyOrId = this.DefaultKeyOrIdValue.Value;
            }

            defaultItem.Type = KnittingElementSelectionItemType.Default;

            return defaultItem;
        }

        /// <summary>
        /// Sets the empty entry's key through UpdateKeyOrId on the selection entry itself.
        /// OnLanguageChanged and the drop and dialog code compare that key against
        /// EmptyEntryKeyOrId.
        /// </summary>
        private KnittingElementSelectionItemViewModel CreateEmptyItem()
        {
            var emptyItem = new KnittingElementSelectionItemViewModel(this) { Type = KnittingElementSelectionItemType.Empty };
            var emptyElementItem = new DefaultKnittingElementItemViewModel();
            emptyElementItem.IsNeedleAction = true;
            if (!string.IsNullOrEmpty(this.EmptyEntryTextResource))
            {
                emptyElementItem.Name = this.Translation[this.EmptyEntryTextResource].ToString();
            }

            emptyItem.KnittingElementItemViewModel = emptyElementItem;
            emptyItem.UpdateKeyOrId(this.EmptyEntryKeyOrId);

            return emptyItem;
        }

        /// <summary>
        /// The header is keyed by its folder's Id. The same rule lets
        /// OnLocalKnittingElementsChanged find the local header by LocalFolder.Id.
        /// </summary>
        private IKnittingElementSelectionItemViewModel CreateFolderItem(IKnittingElementFolderViewModel folder)
        {
            var folderItem = new KnittingElementSelectionItemViewModel(this) { Type = KnittingElementSelectionItemType.FolderInfo, KnittingElementFolderViewModel = folder };
            folderItem.UpdateKeyOrId((UnionKeyOrId)folder.Id);

            return folderItem;
        }

        /// <summary>
        /// Built like a folder header, but it can also carry the allowed type and subtype lists for
        /// its folder.
        /// </summary>
        private KnittingElementSelectionItemViewModel CreateLocalFolderItem(IKnittingElementFolderViewModel localFolder)
        {
            var localFolderItem = new KnittingElementSelectionItemViewModel(this);
            localFolderItem.Type = KnittingElementSelectionItemType.FolderInfo;
            localFolderItem.KnittingElementFolderViewModel = localFolder;
            localFolderItem.UpdateKeyOrId((UnionKeyOrId)localFolder.Id);

            // Type and subtype lists are passed to the local folder entry only when they are
            // narrowed; Undefined is left out of the type list.
            if (!IsAllowedTypesAllTypes())
            {
                var knittingElementTypes = this.AllowedKnittingElementTypes.Where(itm => itm != KnittingElementTypes.Undefined);
                // Both Where calls are deferred, so the lists are filtered again each time the
                // entry enumerates them.
                localFolderItem.AllowedKnittingElementTypes = ViewModelFactory.ViewModel.Factory.GetKnittingElementTypesViewModel().Items.Where(itm => knittingElementTypes.Contains(itm.Value));
            }

            if (!IsAllowedSubTypesAllTypes())
            {
                localFolderItem.AllowedKnittingElementSubTypes = ViewModelFactory.ViewModel.Factory.GetKnittingElementSubTypesViewModel().Items.Where(itm => this.AllowedKnittingElementSubTypes.Contains(itm.Value));
            }

            return localFolderItem;
        }

        /// <summary>
        /// Keyed by the missing value so that the sorter and SelectedKnittingElement can place it
        /// and find it. Its name comes from translation resources.
        /// </summary>
        private KnittingElementSelectionItemViewModel CreateNotFoundEntry(UnionKeyOrId notFoundKeyOrId)
        {
            var notFoundItem = new KnittingElementSelectionItemViewModel(this) { Type = KnittingElementSelectionItemType.KnittingElementNotFound };
            var notFoundElementItem = new DefaultKnittingElementItemViewModel();
            notFoundElementItem.IsNeedleAction = true;
            notFoundElementItem.KeyOrId = notFoundKeyOrId;
            notFoundElementItem.Name = this.Translation["FatKnittingElement_NotFound"].ToString();
            notFoundElementItem.Name = this.Translation["M1ModuleImport_M1ModuleReferenceMissing_ShortVersion"].ToString();
            notFoundItem.KnittingElementItemViewModel = notFoundElementItem;

            return notFoundItem;
        }

        /// <summary>
        /// Searches every element, or only the given folder's elements. Ids are compared by Id, and
        /// keys by the Key's Key field alone. A null or empty value returns null, for example
        /// GetKnittingElement(null) is always null.
        /// </summary>
        private IKnittingElementItemViewModel GetKnittingElement(
            UnionKeyOrId? unionKeyOrId,
            IKnittingElementFolderViewModel knittingElementFolderViewModel = null)
        {
            var knittingElements = this.KnittingElementViewModel.Elements;
            if (knittingElementFolderViewModel != null)
            {
                knittingElements = knittingElementFolderViewModel.Elements;
            }

            if (unionKeyOrId.HasValue)
            {
                if (!unionKeyOrId.Value.IsEmpty)
                {
                    if (unionKeyOrId.Value.IsId)
                    {
                        return knittingElements.FirstOrDefault(ele => ele.KeyOrId.Id == unionKeyOrId.Value.Id);
                    }

                    if (unionKeyOrId.Value.IsKey)
                    {
                        return knittingElements.FirstOrDefault(ele => ele.KeyOrId.Key.Key == unionKeyOrId.Value.Key.Key);
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Same matching as the SelectedKnittingElement getter, but it skips null entries and
        /// entries without a key. An empty or null selection returns null instead of an exact-match
        /// entry.
        /// </summary>
        private IKnittingElementSelectionItemViewModel GetSelectedKnittingElement()
        {
            if (this.keyOrId.HasValue)
            {
                if (!this.keyOrId.Value.IsEmpty)
                {
                    if (this.keyOrId.Value.IsId)
                    {
                        return this.knittingElementItems.FirstOrDefault(
                            ele =>
                            {
                                if (ele != null)
                                {
                                    if (ele.KeyOrId.HasValue)
                                    {
                                        return ele.KeyOrId.Value.Id == this.keyOrId.Value.Id;
                                    }
                                }

                                return false;
                            });
                    }

                    if (this.keyOrId.Value.IsKey)
                    {
                        return this.knittingElementItems.FirstOrDefault(
                             ele =>
                             {
                                 if (ele != null)
                                 {
                                     if (ele.KeyOrId.HasValue)
                                     {
                                         return ele.KeyOrId.Value.Key.Key == this.keyOrId.Value.Key.Key;
                                     }
                                 }

                                 return false;
                             });
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only Add and Remove trigger a rebuild; Replace, Move and Reset are ignored here.
        /// </summary>
        private void OnCurrentFolderElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    this.UpdateKnittingElements();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    this.UpdateKnittingElements();
                    break;
            }
        }

        /// <summary>
        /// Raised by an entry whose key changed. When its Id and Key both equal the current
        /// selection, the selection adopts the entry's value, picking up any part these two
        /// comparisons do not cover, and the change event fires.
        /// </summary>
        private void OnKeyOrIdChanged(object sender, EventArgs e)
        {
            var changedItem = sender as KnittingElementSelectionItemViewModel;
            if (changedItem != null)
            {
                if (changedItem.KeyOrId.HasValue)
                {
                    if (this.KeyOrId != null)
                    {
                        if (this.KeyOrId.Value.Id == changedItem.KeyOrId.Value.Id)
                        {
                            if (this.KeyOrId.Value.Key.Equals(changedItem.KeyOrId.Value.Key))
                            {
                                this.keyOrId = changedItem.KeyOrId;
                                this.OnSelectedKnittingElementChanged();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the list in place instead of rebuilding it. Added elements get entries when they
        /// pass the filter, and removed elements lose their entries, matched by the Key's Key
        /// field. Replace, Move and Reset are ignored.
        /// </summary>
        private void OnLocalKnittingElementsChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // The local header is looked up once per event. It is null when the list was never
            // built, and then its visibility is left untouched.
            var localFolderSelectionItem = this.knittingElementItems.OfType<KnittingElementSelectionItemViewModel>().FirstOrDefault(itm => itm?.KeyOrId?.Id == this.LocalFolder.Id);
            switch (notifyCollectionChangedEventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (var newItem in notifyCollectionChangedEventArgs.NewItems.OfType<IKnittingElementItemViewModel>())
                        {
                            // The filter result is read before adding, because AddKnittingElement
                            // applies the same check and does not report whether it added
                            // anything.
                            var newItemShouldBeAdded = this.ShouldAddKnittingElement(newItem);
                            this.AddKnittingElement(newItem);
                            if (newItemShouldBeAdded && localFolderSelectionItem != null)
                            {
                                localFolderSelectionItem.IsVisible = true;
                            }
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (var oldItem in notifyCollectionChangedEventArgs.OldItems.OfType<IKnittingElementItemViewModel>())
                        {
                            // Only the first entry with a matching key is removed for each removed
                            // element.
                            var foundOldItemGuiWrapper = this.knittingElementItems.OfType<KnittingElementSelectionItemViewModel>().FirstOrDefault(itm => itm?.KeyOrId?.Key.Key == oldItem.KeyOrId.Key.Key);
                            if (foundOldItemGuiWrapper != null)
                            {
                                lock (this.knittingElementItemsLockObject)
                                {
                                    this.knittingElementItems.Remove(foundOldItemGuiWrapper);
                                }
                            }
                        }
                    }

                    IEnumerable<KnittingElementSelectionItemViewModel> selectionItems = this.knittingElementItems.OfType<KnittingElementSelectionItemViewModel>();

                    if (localFolderSelectionItem != null)
                    {
                        // After removals, the header stays visible only while some entry still
                        // wraps a local element.
                        localFolderSelectionItem.IsVisible = selectionItems.Any(itm => itm.KnittingElementItemViewModel != null && itm.KnittingElementItemViewModel.IsLocalKnittingElement);
                    }

                    break;
            }
        }

        private void OnSelectedKnittingElementChanged()
        {
            this.SelectedKnittingElementChanged?.Invoke(this, null);
        }

        /// <summary>
        /// With all types allowed everything passes; otherwise M1 substitutes always pass, and
        /// others need an allowed type plus an allowed or Undefined subtype.
        /// </summary>
        private bool ShouldAddKnittingElement(IKnittingElementItemViewModel knittingElementItem)
        {
            // When the type list covers every type, subtypes are never checked. For example, all
            // types with subtypes narrowed to one value still lets every element through.
            var shouldBeAdded = this.IsAllowedTypesAllTypes();

            if (!shouldBeAdded)
            {
                if (knittingElementItem.IsM1Substitute)
                {
                    return true;
                }

                if (this.AllowedKnittingElementTypes.Contains(knittingElementItem.KnittingElementType))
                {
                    if (this.IsAllowedSubTypesAllTypes())
                    {
                        shouldBeAdded = true;
                    }
                    else
                    {
                        if (knittingElementItem.KnittingElementSubType == KnittingElementSubTypes.Undefined ||
                            this.AllowedKnittingElementSubTypes.Contains(knittingElementItem.KnittingElementSubType))
                        {
                            shouldBeAdded = true;
                        }
                    }
                }
            }

            return shouldBeAdded;
        }

        /// <summary>
        /// Copies the filters, folder and a non-empty selection into the selector dialog and shows
        /// it modally. Only an OK result changes anything, and it does so through the KeyOrId
        /// setter, so normalization and folder switching apply. Both dialog objects are cleaned up
        /// after every run.
        /// </summary>
        private void ShowChangeDirectoryDialog()
        {
            if (!this.isDialogOpened)
            {
                this.isDialogOpened = true;
                var knittingElementSelector = DependencyInjectionFactory.GetInstance<IKnittingElementSelectorDialog>();

                knittingElementSelector.KnittingElementSelector.AllowedKnittingElementTypes = this.AllowedKnittingElementTypes;
                knittingElementSelector.KnittingElementSelector.AllowedKnittingElementSubTypes = this.AllowedKnittingElementSubTypes;
                knittingElementSelector.KnittingElementSelector.CanAddM1Folder = this.CanAddM1FolderInChangeDirectoryDialog;
                knittingElementSelector.KnittingElementSelector.FolderId = this.FolderId;
                if (this.KeyOrId != null)
                {
                    if (!this.KeyOrId.Value.IsEmpty)
                    {
                        knittingElementSelector.KnittingElementSelector.KeyOrId = this.KeyOrId;
                    }
                }

                if (this.ChangeDirectoryVisibleRootId != Guid.Empty)
                {
                    knittingElementSelector.KnittingElementSelector.VisibleRootId = this.ChangeDirectoryVisibleRootId;
                    // Compares the key the dialog now holds with the empty key; in that case the
                    // first non-empty entry in insertion order supplies the starting key.
                    if (knittingElementSelector.KnittingElementSelector.KeyOrId == this.EmptyEntryKeyOrId)
                    {
                        var firstItem = this.KnittingElementItems.FirstOrDefault(itm => itm.KeyOrId != this.EmptyEntryKeyOrId);
                        if (firstItem != null)
                        {
                            knittingElementSelector.KnittingElementSelector.KeyOrId = firstItem.KeyOrId;
                        }
                    }
                }

                knittingElementSelector.DoModal(null);
                if (knittingElementSelector.ExitState == DialogExitState.Ok)
                {
                    this.KeyOrId = knittingElementSelector.KnittingElementSelector.KeyOrId;
                    this.OnSelectedKnittingElementChanged();
                }

                knittingElementSelector.KnittingElementSelector.Cleanup();
                knittingElementSelector.Cleanup();

                this.isDialogOpened = false;
            }
        }

        /// <summary>
        /// Resolves DefaultKeyOrId across all elements and shows the match in the Default entry. A
        /// default that cannot be found leaves the entry unchanged, and without a Default entry in
        /// the list nothing happens.
        /// </summary>
        private void UpdateDefault()
        {
            if (!this.DefaultKeyOrId.IsEmpty)
            {
                var newDefaultElement = this.GetKnittingElement(this.DefaultKeyOrId);

                if (newDefaultElement != null)
                {
                    var folderItem = this.knittingElementItems.FirstOrDefault(itm => itm != null && itm.Type == KnittingElementSelectionItemType.Default);
                    if (folderItem != null)
                    {
                        folderItem.KnittingElementItemViewModel = newDefaultElement;
                        (folderItem as KnittingElementSelectionItemViewModel)?.UpdateDefault(this.DefaultKeyOrId);
                    }
                }
            }
            else
            {
                var folderItem = this.knittingElementItems.FirstOrDefault(itm => itm != null && itm.Type == KnittingElementSelectionItemType.Default);
                if (folderItem != null)
                {
                    folderItem.KnittingElementItemViewModel = null;
                }
            }
        }

        /// <summary>
        /// Pushes the full current selection into its matching entry. An entry matched by key
        /// therefore receives the selection's value.
        /// </summary>
        private void UpdateSelectedKnittingElement()
        {
            if (this.KeyOrId.HasValue)
            {
                (this.GetSelectedKnittingElement() as KnittingElementSelectionItemViewModel)?.UpdateKeyOrId(this.keyOrId);
            }
        }

        /// <summary>
        /// Display order: Default, not-found, empty, then the database folder header and its
        /// elements, then the local header and local elements, with change-directory last. Elements
        /// inside each group are ordered by their own CompareTo.
        /// </summary>
        internal class KnittingElementCustomSorter : IComparer
        {
            /// <summary>
            /// Returned when x should come before y.
            /// </summary>
            private const int LeftItemToUpper = -1;

            /// <summary>
            /// Returned when x should come after y.
            /// </summary>
            private const int LeftItemToLower = 1;

            public int Compare(object x, object y)
            {
                var leftItem = x as KnittingElementSelectionItemViewModel;
                var rightItem = y as KnittingElementSelectionItemViewModel;

                // A non-entry object on either side sorts after the other object.
                if (leftItem == null)
                {
                    return LeftItemToLower;
                }

                if (rightItem == null)
                {
                    return LeftItemToLower;
                }

                switch (leftItem.Type)
                {
                    case KnittingElementSelectionItemType.Default:
                        switch (rightItem.Type)
                        {
                            case KnittingElementSelectionItemType.Default:
                                return 0;
                            case KnittingElementSelectionItemType.KnittingElementNotFound:
                            case KnittingElementSelectionItemType.Empty:
                                return LeftItemToUpper;
                            case KnittingElementSelectionItemType.ChangeDirectory:
                            case KnittingElementSelectionItemType.KnittingElement:
                            case KnittingElementSelectionItemType.FolderInfo:
                                return LeftItemToUpper;
                        }

                        break;
                    case KnittingElementSelectionItemType.Empty:
                        switch (rightItem.Type)
                        {
                            case KnittingElementSelectionItemType.Default:
                            case KnittingElementSelectionItemType.KnittingElementNotFound:
                                return LeftItemToLower;
                            case KnittingElementSelectionItemType.Empty:
                                return 0;
                            case KnittingElementSelectionItemType.ChangeDirectory:
                            case KnittingElementSelectionItemType.KnittingElement:
                            case KnittingElementSelectionItemType.FolderInfo:
                                return LeftItemToUpper;
                        }

                        break;
                    case KnittingElementSelectionItemType.KnittingElementNotFound:
                        switch (rightItem.Type)
                        {
                            case KnittingElementSelectionItemType.Default:
                                return LeftItemToLower;
                            case KnittingElementSelectionItemType.KnittingElementNotFound:
                                return 0;
                            case KnittingElementSelectionItemType.Empty:
                            case KnittingElementSelectionItemType.ChangeDirectory:
                            case KnittingElementSelectionItemType.KnittingElement:
                            case KnittingElementSelectionItemType.FolderInfo:
                                return LeftItemToUpper;
                        }

                        break;
                    case KnittingElementSelectionItemType.ChangeDirectory:
                        // The change-directory entry always sorts after anything else, including
                        // another change-directory entry.
                        return LeftItemToLower;
                    case KnittingElementSelectionItemType.KnittingElement:
                        switch (rightItem.Type)
                        {
                            case KnittingElementSelectionItemType.Default:
                            case KnittingElementSelectionItemType.Empty:
                            case KnittingElementSelectionItemType.KnittingElementNotFound:
                                return LeftItemToLower;
                            case KnittingElementSelectionItemType.KnittingElement:
                                // A local element goes after a database element; two elements from
                                // the same group are ordered by CompareTo.
                                if (leftItem.KnittingElementItemViewModel.IsLocalKnittingElement)
                                {
                                    if (rightItem.KnittingElementItemViewModel.IsLocalKnittingElement)
                                    {
                                        return leftItem.KnittingElementItemViewModel.CompareTo(rightItem.KnittingElementItemViewModel);
                                    }

                                    return LeftItemToLower;
                                }

                                if (rightItem.KnittingElementItemViewModel.IsLocalKnittingElement)
                                {
                                    return LeftItemToUpper;
                                }

                                return leftItem.KnittingElementItemViewModel.CompareTo(rightItem.KnittingElementItemViewModel);
                            case KnittingElementSelectionItemType.FolderInfo:
                                // A local element goes after any header. A database element goes
                                // before the local header but after a database header.
                                if (leftItem.KnittingElementItemViewModel.IsLocalKnittingElement)
                                {
                                    return LeftItemToLower;
                                }

                                if (rightItem.KnittingElementFolderViewModel.IsLocalFolder)
                                {
                                    return LeftItemToUpper;
                                }

                                return LeftItemToLower;
                            case KnittingElementSelectionItemType.ChangeDirectory:
                                return LeftItemToUpper;
                        }

                        break;
                    case KnittingElementSelectionItemType.FolderInfo:
                        switch (rightItem.Type)
                        {
                            case KnittingElementSelectionItemType.Default:
                            case KnittingElementSelectionItemType.Empty:
                            case KnittingElementSelectionItemType.KnittingElementNotFound:
                                return LeftItemToLower;
                            case KnittingElementSelectionItemType.KnittingElement:
                                // Mirror of the element case: the local header goes after database
                                // elements and before local elements, and a database header goes
                                // before every element.
                                var isLocalFolder = leftItem.KnittingElementFolderViewModel.IsLocalFolder;
                                var isLocalElement = rightItem.KnittingElementItemViewModel.IsLocalKnittingElement;
                                return isLocalFolder && !isLocalElement ? LeftItemToLower : LeftItemToUpper;
                            case KnittingElementSelectionItemType.FolderInfo:
                                // The local header goes after a database header; two headers of
                                // the same kind compare equal.
                                if (leftItem.KnittingElementFolderViewModel.IsLocalFolder)
                                {
                                    if (rightItem.KnittingElementFolderViewModel.IsLocalFolder)
                                    {
                                        return 0;
                                    }

                                    return LeftItemToLower;
                                }

                                if (rightItem.KnittingElementFolderViewModel.IsLocalFolder)
                                {
                                    return LeftItemToUpper;
                                }

                                return 0;
                            case KnittingElementSelectionItemType.ChangeDirectory:
                                return LeftItemToUpper;
                        }

                        break;
                }

                // Any type pair not handled above compares equal.
                return 0;
            }
        }
    }
}
