using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using JetBrains.Annotations;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View Model class for a knitting element breadcrumb navigation.
    /// The database folders are displayed first. When descending into the local folders,
    /// a virtual root item connects the database and the local folders.
    /// </summary>
    /// <remarks>
    /// This class has no view. The view has to be provided by the user with its
    /// markup defined in XAML
    /// </remarks>
    public class KnittingElementBreadcrumbViewModel : ViewModelBase
    {
        #region Member variables
            
        /// <summary>
        /// Stays null until the Breadcrumb setter receives a non-null bar, so every handler that
        /// reads it checks for null first.
        /// </summary>
        private BreadcrumbBar breadcrumb;
        private string currentFolderPath;
        /// <summary>
        /// Set when a bar is attached, so the first SelectedBreadcrumbChanged raised by the rebuilt
        /// root is swallowed and does not rewrite the last remembered folders.
        /// </summary>
        private bool ignoreFirstEvent;
        /// <summary>
        /// Local folder to return to when the user switches from the database side back to the
        /// local root; it starts at the main pattern subfolder.
        /// </summary>
        private Guid lastLocalGuid = IoConstants.LocalSubFolderIds[KnittingElementTypes.MainPattern];
        private FolderItem selectedFolder;
        /// <summary>
        /// Any breadcrumb up to and including this folder hides its button; the default hides the
        /// database root levels.
        /// </summary>
        private Guid visibleRootId = IoConstants.DbRootId;

        #endregion Member variables

        #region Events

        /// <summary>
        /// Gets fired when this navigation has changed the selected folder for display
        /// </summary>
        public event EventHandler<FolderItem> SelectedFolderChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of the <see cref="KnittingElementBreadcrumbViewModel"/> class.
        /// </summary>
        public KnittingElementBreadcrumbViewModel()
        {
            // The handler subscribed here must be removed in Cleanup, or the allocation table
            // keeps this view model alive.
            Fat = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
            Fat.KedbDataChanged += FatOnKeDbChanged;

            KnittingElementViewModel = ViewModel.Factory.GetKnittingElementViewModel();
            // Element changes alter the child counts shown on local folders, so the selected trail
            // is refreshed when they happen.
            ReadOnlyObservableCollectionHelper.AddCollectionChanged(KnittingElementViewModel.Elements, OnElementsChanged);
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Gets or sets the <see cref="BreadcrumbBar"/> assigned to this navigation class.
        /// </summary>
        /// <value>The <see cref="BreadcrumbBar"/> for knitting element navigation.</value>
        public BreadcrumbBar Breadcrumb
        {
            get { return breadcrumb; }
            set
            {
                // A null value is ignored rather than detaching, so the old bar keeps its handlers
                // and stays assigned.
                if (value != null)
                {
                    breadcrumb = value;
                    breadcrumb.PopulateItems += OnPopulateItems;
                    breadcrumb.SelectedBreadcrumbChanged += OnSelectedBreadcrumbChanged;
                    breadcrumb.PathConversion += OnPathConversion;
                    // The virtual root has no button and holds both the database root and the
                    // local root beneath it.
                    breadcrumb.Root = new BreadcrumbItem
                    {
                        IsBreadcrumbButtonVisible = false,
                        Header = new FolderItem { Id = IoConstants.RootId }
                    };
                    // Must be set before raising CurrentFolderPath, because the bound bar reacts
                    // by changing its selection.
                    ignoreFirstEvent = true;
                    OnPropertyChanged(() => CurrentFolderPath);
                    UpdateBreadcrumbButtonVisibility();
                }
            }
        }

        /// <summary>
        /// Gets or sets the path to the current folder.
        /// </summary>
        /// <value>The path to the current folder as text, with slashes as delimiter.</value>
        public string CurrentFolderPath
        {
            get 
            {
                if (!string.IsNullOrEmpty(currentFolderPath))
                {
                    return currentFolderPath;
                }

                // With no path set yet, the bar opens on the database root under the virtual root,
                // for example "RootId/DbRootId".
                return IoConstants.RootId + "/" + IoConstants.DbRootId;
            }

            set
            {
                if (currentFolderPath != value)
                {
                    currentFolderPath = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the allocation table
        /// </summary>
        public IKnittingElementAllocationTable Fat { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is from data base.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is from data base; otherwise, <c>false</c>.
        /// </value>
        public bool IsFromDb { get; set; }

        /// <summary>
        /// Gets or sets the knitting element view model.
        /// </summary>
        /// <value>
        /// The knitting element view model.
        /// </value>
        public IKnittingElementViewModel KnittingElementViewModel { get; set; }

        /// <summary>
        /// Gets or sets the last data base folder.
        /// </summary>
        /// <value>
        /// The last data base folder.
        /// </value>
        public Guid LastDataBaseFolder { get; set; }

        /// <summary>
        /// Gets or sets the GUID path of the last data base folder.
        /// </summary>
        public string LastDataBaseFolderString
        {
            get
            {
                // Returns an empty string when the folder id is unknown to the allocation table,
                // including Guid.Empty.
                var item = Fat.GetFatElement(LastDataBaseFolder);
                if (item != null)
                {
                    return item.GuidPath;
                }

                return string.Empty;
            }

            set
            {
                // Only the first GUID of the path is kept, and First throws if the path yields
                // none.
                LastDataBaseFolder = PathFinder.Guids(value).First();
            }
        }

        /// <summary>
        /// Gets the root level of the ODB
        /// </summary>
        public IFatFolder RootDbFolder
        {
            get { return Fat.Root; }
        }

        /// <summary>
        /// Gets and sets the top-level <see cref="FolderItem"/> that is currently selected by the user.
        /// </summary>
        /// <value>The selected folder.</value>
        public FolderItem SelectedFolder
        {
            get { return selectedFolder; }

            set
            {
                // Reference comparison, so reassigning the same instance does not raise
                // SelectedFolderChanged.
                if (value != selectedFolder)
                {
                    selectedFolder = value;
                    OnSelectedFolderChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the visible root id.
        /// </summary>
        /// <value>
        /// The visible root id.
        /// </value>
        public Guid VisibleRootId
        {
            get { return visibleRootId; }
            set
            {
                visibleRootId = value;
                // Button visibility is recomputed on every set, even when the value is unchanged.
                UpdateBreadcrumbButtonVisibility();
            }
        }

        /// <summary>
        /// Perform any necessary cleanup, ensuring this object can be safely garbage collected.
        /// </summary>
        public override void Cleanup()
        {
            Fat.KedbDataChanged -= FatOnKeDbChanged;
            if (breadcrumb != null)
            {
                breadcrumb.PopulateItems -= OnPopulateItems;
                breadcrumb.SelectedBreadcrumbChanged -= OnSelectedBreadcrumbChanged;
                breadcrumb.PathConversion -= OnPathConversion;
            }
            
            if (KnittingElementViewModel != null)
            {
                ReadOnlyObservableCollectionHelper.RemoveCollectionChanged(KnittingElementViewModel.Elements, OnElementsChanged);
            }

            KnittingElementViewModel = null;
            breadcrumb = null;
            base.Cleanup();
        }

        /// <summary>
        /// Perform required activities if language has changed.
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            if (breadcrumb != null)
            {
                UpdateLanguageDependedValues(breadcrumb.RootItem);
            }
        }

        /// <summary>
        /// Displays the folder by a given local key or ODB id.
        /// </summary>
        /// <param name="keyOrId">The union key or id.</param>
        internal void DisplayFolder(UnionKeyOrId keyOrId)
        {
            if (keyOrId.IsKey)
            {
                // A key is resolved through the element view model, and the breadcrumb shows that
                // element's type folder; an unknown key changes nothing.
                var element = KnittingElementViewModel.GetKnittingElementViewModel(keyOrId);
                if (element != null)
                {
                    DisplayLocalFolder(element.KnittingElement.MetaData.Id, element.KnittingElement.KnittingElementType);
                }

                return;
            }

            DisplayDbItem(keyOrId.Id);
        }

        #endregion Public methods

        #region Private methods

        private static void AddFoldersToBreadcrumbItem(BreadcrumbItem item, IEnumerable<IFatFolder> folders)
        {
            foreach (var folder in folders)
            {
                item.Items.Add(new FolderItem { Id = folder.Id, FatFolder = folder });
            }
        }

        private bool DisplayDbFolder(Guid guid)
        {
            if (Fat.GetFatElement(guid) is IFatFolder dbfolder)
            {
                CurrentFolderPath = dbfolder.GuidPath;
                return true;
            }

            return false;
        }

        private void DisplayDbItem(Guid guid)
        {
            var fatElement = Fat.GetFatElement(guid);

            // in database folder
            if (fatElement != null)
            {
                if (fatElement is IFatFolder)
                {
                    CurrentFolderPath = fatElement.GuidPath;
                    return;
                }

                // A database element that is not a folder is shown through its parent folder; an
                // unknown id leaves the path as it is.
                if (Fat.GetFatElement(fatElement.ParentId) is IFatFolder parentFolder)
                {
                    CurrentFolderPath = parentFolder.GuidPath;
                }
            }
        }

        private void DisplayLocalFolder(Guid guid, KnittingElementTypes? type = null)
        {
            // A known type gives the type's local folder URL, otherwise the URL is built from the
            // guid.
            var url = type.HasValue ? PathFinder.BuildLocalUrl(type.Value) : PathFinder.BuildLocalUrl(guid);

            CurrentFolderPath = url;
        }

        private void FatOnKeDbChanged(object sender, KeDbDataMultiChangedMessage changeMessages)
        {
            // Change notifications may arrive off the UI thread, so the breadcrumb is only touched
            // through the UI dispatcher.
            ApplicationSettings.UIDispatcher.Invoke(() =>
                {
                    if (Breadcrumb != null)
                    {
                        UpdateLanguageDependedValues(Breadcrumb.RootItem);
                        UpdateBreadcrumbItems(Breadcrumb.RootItem, changeMessages);
                    }

                    return;
                });
        }

        /// <summary>
        /// Switching between the database root and the local root jumps to the folder last used on
        /// that side. It returns the folder that should become selected.
        /// </summary>
        private FolderItem ModifyLastSelectedFolder(FolderItem folder, [CanBeNull] FolderItem oldFolder)
        {
            var shouldBe = folder;

            // last selected folder was MetaModuleDb overview/root folder
            // now go to the last folder that was selected
            if (folder.Id == IoConstants.DbRootId)
            {
                // Leaving a local subfolder (not the local root itself) records it as the local
                // folder to return to.
                if (oldFolder != null && oldFolder.KnittingElementType != null && oldFolder.Id != IoConstants.LocalRootId)
                {
                    lastLocalGuid = oldFolder.Id;
                }
                else if (oldFolder?.FatFolder != null)
                {
                    // for navigating between metaModuleDb subfolders, a change of the LastDBFolder is not wanted.
                    return folder;
                }

                if (LastDataBaseFolder != Guid.Empty)
                {
                    // Both the DisplayDbFolder branch and the following branch set the same path;
                    // the path setter re-selects the bar, so SelectedBreadcrumb reflects it.
                    if (DisplayDbFolder(LastDataBaseFolder))
                    {
                        shouldBe = Breadcrumb.SelectedBreadcrumb.Data as FolderItem;
                    }

                    var element = Fat.GetFatElement(LastDataBaseFolder);
                    if (element != null)
                    {
                        CurrentFolderPath = element.GuidPath;
                        shouldBe = Breadcrumb.SelectedBreadcrumb.Data as FolderItem;
                    }
                }
            }

            // last selected folder was "Stitch Pattern Library"
            // now go to the last folder that was selected
            else if (folder.Id == IoConstants.LocalRootId)
            {
                // Leaving a database subfolder (not the database root) records it as the database
                // folder to return to.
                if (oldFolder != null)
                {
                    if (oldFolder.FatFolder != null && oldFolder.Id != IoConstants.DbRootId)
                    {
                        LastDataBaseFolder = oldFolder.Id;
                    }
                    else if (oldFolder.KnittingElementType != null)
                    {
                        // for navigating between local folders, a change of the LastLocalFolderGuid is not wanted.
                        return folder;
                    }
                }

                if (lastLocalGuid != Guid.Empty)
                {
                    DisplayLocalFolder(lastLocalGuid);
                    shouldBe = Breadcrumb.SelectedBreadcrumb.Data as FolderItem;
                }
            }

            return shouldBe;
        }

        private void OnElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //to avoid null reference when viewModels are binded to a control (design-time)
            if (breadcrumb != null)
            {
                //avoid cross-threading error when ApplicationSettings.UIDispatcher is null (test-time: UIDispatcher is not initialized)
                if (ApplicationSettings.UIDispatcher == null || ApplicationSettings.UIDispatcher.CheckAccess())
                {
                    UpdateLanguageDependedValues(breadcrumb.RootItem);
                    return;
                }

                ApplicationSettings.UIDispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    UpdateLanguageDependedValues(breadcrumb.RootItem);
                }));
            }
        }

        private static void OnPathConversion(object sender, PathConversionEventArgs e)
        {
            // to display/edit paths, convert slashes (refering the displayed path we have with GUID-whatever in the middle)
            // to backslashes for displaying, when pressing the edit mode button to activate editing.
            if (e.Mode == PathConversionEventArgs.ConversionMode.ToEdit)
            {
                // A path beginning with the root GUID loses its first 36 characters, which is the
                // length of a GUID in D format, so the edit box shows the path without the virtual
                // root.
                if (e.DisplayPath.StartsWith(IoConstants.RootId.ToString(), StringComparison.OrdinalIgnoreCase) &&
                    !e.DisplayPath.Equals(IoConstants.RootId.ToString()))
                {
                    e.EditPath = e.DisplayPath.Remove(0, 36).TrimStart(new[] {'\\'}).Replace('\\', '/');
                    return;
                }

                e.EditPath = e.DisplayPath.Replace('\\', '/');
                return;
            }

            // otherwise, when pressing the text switch button, first convert the backslashes to slashes.
            if (!e.DisplayPath.StartsWith(IoConstants.RootId.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                // but before that, insert the GUID of the stitch database root, otherwise the user looses it.
                e.DisplayPath = (IoConstants.RootId + "/" + e.DisplayPath).Replace('/', '\\');
                return;
            }

            // don't prefix the root id, convert slashes to backslashes
            e.DisplayPath = e.EditPath.Replace('/', '\\');
        }

        /// <summary>
        /// Populates children lazily. The root gets the database root entry once; an item without
        /// children gets its subfolders.
        /// </summary>
        private void OnPopulateItems(object sender, BreadcrumbItemEventArgs e)
        {
            var item = e.Item;
            if (item != null)
            {
                // code to populate first stitch database frame entry
                if (item.IsRoot && item.Items.Count < 2)
                {
                    bool isAlreadyIn = false;

                    foreach (var obj in item.Items)
                    {
                        if (obj is FolderItem folder && folder.Id == IoConstants.DbRootId)
                        {
                            isAlreadyIn = true;
                        }
                    }

                    if (!isAlreadyIn && RootDbFolder != null)
                    {
                        Breadcrumb.RootItem.Items.Add(new FolderItem { Id = IoConstants.DbRootId, FatFolder = RootDbFolder });
                    }
                }

                if (item.Trace is FolderItem folderItem)
                {
                    // Entering either root decides whether later population reads database or
                    // local folders.
                    if (folderItem.Id == IoConstants.DbRootId)
                    {
                        IsFromDb = true;
                    }
                    else if (folderItem.Id == IoConstants.LocalRootId)
                    {
                        IsFromDb = false;
                    }

                    if (item.Items.Count == 0)
                    {
                        PopulateFolders(item);
                        e.Handled = true;
                    }
                }
            }
        }

        private void OnSelectedBreadcrumbChanged(object sender, RoutedEventArgs e)
        {
            if (ignoreFirstEvent)
            {
                ignoreFirstEvent = false;
                return;
            }

            // A selection without a FolderItem trace clears SelectedFolder.
            if (e is RoutedPropertyChangedEventArgs<BreadcrumbItem> item && item.NewValue?.Trace != null)
            {
                if (item.NewValue.Trace is FolderItem folder)
                {
                    folder = ModifyLastSelectedFolder(folder, item.OldValue?.Trace as FolderItem);
                    SelectedFolder = folder;
                }

                // set the nav button visibility property after selecting a new item in the breadcrumb bar
                UpdateBreadcrumbButtonVisibility();
                return;
            }

            SelectedFolder = null;
        }

        private void OnSelectedFolderChanged(FolderItem value)
        {
            SelectedFolderChanged?.Invoke(this, value);
        }

        private void PopulateDbFolders(BreadcrumbItem item)
        {
            var folder = item.DataContext == null ? RootDbFolder : ((FolderItem) item.DataContext).FatFolder;
            if (folder == null)
            {
                return;
            }

            AddFoldersToBreadcrumbItem(item, folder.Folders);
        }

        private void PopulateFolders(BreadcrumbItem breadcrumbItem)
        {
            var folderItem = breadcrumbItem.Trace as FolderItem;
            if (folderItem == null || (folderItem.Id == IoConstants.RootId))
            {
                return;
            }

            // IsFromDb is set by the last root passed through in OnPopulateItems, so the order of
            // population decides the source.
            if (IsFromDb)
            {
                PopulateDbFolders(breadcrumbItem);
            }
            else if (folderItem.Id == IoConstants.LocalRootId && breadcrumbItem.Items.Count <= 0)
            {
                PopulateLocalFolders(breadcrumbItem);
            }
        }

        private void PopulateLocalFolders(BreadcrumbItem item)
        {
            var localFolders = Enum.GetValues(typeof(KnittingElementTypes));

            foreach (KnittingElementTypes type in localFolders)
            {
                var localFolderInfo = PathFinder.LocalSubFolderInfo(type);
                int childCount = GetKnittingElementsCount(type);
                // Local type folders without elements, or without folder info, are left out of the
                // bar.
                if (childCount > 0 && localFolderInfo != null)
                {
                    var folderItem = new FolderItem
                    {
                        TranslationTag = localFolderInfo.Item2,
                        KnittingElementType = type,
                        Id = localFolderInfo.Item1,
                        ChildrenCount = childCount
                    };
                    item.Items.Add(folderItem);
                }
            }
        }

        /// <summary>
        /// Gets the count of knitting element in the folder defined by the KnittingElementTypes parameter.
        /// </summary>
        /// <param name="keType">The KnittingElementTypes of the folder.</param>
        /// <returns>A count of KnittingElement in the folder as an int value.</returns>
        protected int GetKnittingElementsCount(KnittingElementTypes keType)
        {
            // Throws when the element view model has no folder for the type, since First is used.
            var folder = KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[keType]);
            var count = folder.Elements.Count;
            return count;
        }

        private void UpdateBreadcrumbButtonVisibility()
        {
            if (Breadcrumb != null)
            {
                var folderIds = Breadcrumb.Path.Split('/');
                // Hiding applies only when the visible root lies on the current path and is not
                // the virtual root.
                bool isInvisible = (folderIds.Contains(VisibleRootId.ToString())) && !VisibleRootId.Equals(IoConstants.RootId);
                var rootItem = Breadcrumb.Root as BreadcrumbItem;

                if (rootItem != null)
                {
                    rootItem.IsBreadcrumbButtonVisible = !isInvisible;
                    var item = rootItem.SelectedBreadcrumb;
                    while (item != null)
                    {
                        var currentFolder = item.Trace as FolderItem;
                        // Buttons stay hidden down the selected chain until the visible-root item,
                        // which shows its button; every deeper item shows its button.
                        if (isInvisible && currentFolder != null)
                        {
                            isInvisible = !currentFolder.Id.Equals(VisibleRootId);
                            item.IsBreadcrumbButtonVisible = currentFolder.Id.Equals(VisibleRootId);
                        }
                        else
                        {
                            item.IsBreadcrumbButtonVisible = true;
                        }

                        item = item.SelectedBreadcrumb;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the selected chain and rebuilds the children of any level whose selected folder
        /// was targeted by a change.
        /// </summary>
        private void UpdateBreadcrumbItems(BreadcrumbItem item, KeDbDataMultiChangedMessage changeMessages)
        {
            if (item.SelectedItem is FolderItem folder && changeMessages.Messages.Any(message => message.IdTarget == folder.Id))
            {
                UpdateDbFolders(item.SelectedBreadcrumb);
            }

            if (item.SelectedBreadcrumb != null)
            {
                UpdateBreadcrumbItems(item.SelectedBreadcrumb, changeMessages);
            }
        }

        private void UpdateDbFolders(BreadcrumbItem item)
        {
            if (item.DataContext is FolderItem folder && Fat.GetFatElement(folder.Id) is IFatFolder dbFolder)
            {
                folder.FatFolder = dbFolder;
                // The children are cleared before being re-added, so they reflect only the
                // refreshed folder.
                item.Items.Clear();
                AddFoldersToBreadcrumbItem(item, folder.FatFolder.Folders);
            }
        }

        private void UpdateLanguageDependedValues(BreadcrumbItem item)
        {
            if (item.SelectedItem is FolderItem selected)
            {
                if (selected.KnittingElementType != null)
                {
                    // Local folders show an element count, which is refreshed here along with the
                    // translated texts.
                    selected.ChildrenCount = GetKnittingElementsCount(selected.KnittingElementType.Value);
                }

                selected.UpdateLanguageDependedValues();
            }

            if (item.SelectedBreadcrumb != null)
            {
                UpdateLanguageDependedValues(item.SelectedBreadcrumb);
            }
        }

        #endregion Private methods
    }
}
