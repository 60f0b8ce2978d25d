/*
 * Builds and maintains the knitting-element browser model: one flat list of element view models
 * and one flat list of folder view models, filled from two sources. On construction it reads the
 * database tree from the allocation table in four steps (folders, then folder links, then
 * elements, then element links), each of which needs the one before it, and then creates the fixed
 * local folders. Local elements come from a data presenter supplied later through
 * UseKnittingElementPresenter, which rebuilds them and then follows the presenter's add and remove
 * events. Every change to the two lists goes through helpers that lock a per-list object and
 * marshal to the UI thread, and the lists are exposed read-only.
 */
namespace Lanvemex.Components.ViewModelFactory
{
  using System;
  using System.Collections.ObjectModel;
  using System.Linq;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.IO.KnittingElements;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.KnittingElement;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI;
  using Lanvemex.ExtensionMethods;

  public class KnittingElementViewModel : RepositoryBase, IKnittingElementViewModel
  {
    /// <summary>
    /// Backing list for Elements; it holds database items, links, substitutes and local items
    /// together, so lookups filter by concrete type.
    /// </summary>
    private readonly AsyncObservableCollection<IKnittingElementItemViewModel> elements = new AsyncObservableCollection<IKnittingElementItemViewModel>();

    private readonly AsyncObservableCollection<IKnittingElementFolderViewModel> folders = new AsyncObservableCollection<IKnittingElementFolderViewModel>();

    /// <summary>
    /// These lock objects are registered with WPF in the constructor, and the Add/Remove helpers
    /// take the same lock, so bindings never read a list while it is changing.
    /// </summary>
    private readonly object elementsLockObject = new object();

    private readonly object foldersLockObject = new object();

    public KnittingElementViewModel()
    {
      System.Windows.Data.BindingOperations.EnableCollectionSynchronization(this.elements, this.elementsLockObject);
      System.Windows.Data.BindingOperations.EnableCollectionSynchronization(this.folders, this.foldersLockObject);
      this.Elements = new ReadOnlyObservableCollection<IKnittingElementItemViewModel>(this.elements);
      this.Folders = new ReadOnlyObservableCollection<IKnittingElementFolderViewModel>(this.folders);
      // The allocation table must be resolved before LoadKnittingElementAllocations, which reads
      // the database root from it; local folders are created afterwards, so the database folders
      // come first in Folders.
      this.KnittingElementAllocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
      this.LoadKnittingElementAllocations();
      this.CreateLocalFolders();
    }

    /// <summary>
    /// Keeps local items in step with the presenter. For Added, the element is placed in the local
    /// folder whose type matches and also in the Undefined folder; First throws if no local folder
    /// exists for the element's type.
    /// </summary>
    private void OnKnittingElementsDataPresenterCollectionChanged(object sender, System.EventArgs<KnittingElementsCollectionChangeType, IKnittingElementData> e)
    {
      switch (e.FirstArgument)
      {
        case KnittingElementsCollectionChangeType.Added:
          {
            var knittingElement = e.SecondArgument;
            if (knittingElement == null)
            {
              break;
            }

            var rootFolder = this.Folders.OfType<LocalKnittingElementFolderViewModel>().First(itm => itm.KnittingElementTypes == knittingElement.KnittingElementType);

            var newElementItem = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
            newElementItem.KnittingElement = knittingElement;
            var newLocalKnittingElementItemViewMode = new LocalKnittingElementItemViewModel(this, rootFolder, newElementItem);
            rootFolder.AddElement(newLocalKnittingElementItemViewMode);

            this.AddElement(newLocalKnittingElementItemViewMode);

            // The Undefined folder collects every local item, so each new item is also added
            // there.
            this.Folders.OfType<LocalKnittingElementFolderViewModel>().First(itm => itm.KnittingElementTypes == KnittingElementTypes.Undefined).AddElement(newLocalKnittingElementItemViewMode);
            break;
          }

        case KnittingElementsCollectionChangeType.Removed:
          {
            // Matched by reference against the removed data object; if nothing matches, the event
            // is ignored.
            var itemToRemove = this.Elements.OfType<LocalKnittingElementItemViewModel>().FirstOrDefault(itm => itm.KnittingElement == e.SecondArgument);
            if (itemToRemove != null)
            {
              this.Folders.OfType<LocalKnittingElementFolderViewModel>().ForEach(itm => itm.RemoveElement(itemToRemove));
              this.RemoveElement(itemToRemove);
              this.Folders.OfType<LocalKnittingElementFolderViewModel>().First(itm => itm.KnittingElementTypes == KnittingElementTypes.Undefined)
                .RemoveElement(itemToRemove);

              // Cleanup runs only after the item is out of every folder and out of the flat list.
              itemToRemove.Cleanup();
            }

            break;
          }
      }
    }

    public IKnittingElementsDataPresenter KnittingElementsDataPresenter { get; set; }

    /// <summary>
    /// Switching presenters detaches the old handler before attaching the new one, so events from
    /// the previous presenter stop arriving, and then rebuilds the local items from the new
    /// presenter. Passing the current presenter again does nothing. A null argument that differs
    /// from the current presenter fails when the handler is attached.
    /// </summary>
    public void UseKnittingElementPresenter(IKnittingElementsDataPresenter knittingElementsDataPresenter)
    {
      if (this.KnittingElementsDataPresenter != knittingElementsDataPresenter)
      {
        if (this.KnittingElementsDataPresenter != null)
        {
          this.KnittingElementsDataPresenter.KnittingElementsCollectionChanged -= this.OnKnittingElementsDataPresenterCollectionChanged;
        }

        this.KnittingElementsDataPresenter = knittingElementsDataPresenter;
        this.KnittingElementsDataPresenter.KnittingElementsCollectionChanged += this.OnKnittingElementsDataPresenterCollectionChanged;
        this.LoadLocalKnittingElements();
      }
    }

    public IKnittingElementItemViewModel GetKnittingElementViewModel(UnionKeyOrId unionKeyOrId)
    {
      if (unionKeyOrId.IsId)
      {
        return this.Elements.FirstOrDefault(ele => ele.KeyOrId.Id == unionKeyOrId.Id);
      }

      if (unionKeyOrId.IsKey)
      {
        // The requested key is masked to its low 13 bits before it is compared with the element
        // keys, which are left unchanged; for example, 8193 becomes 1 and matches an element
        // stored with key 1.
        var keyLocal = (Key16)(unionKeyOrId.Key.Key & 8191);
        return this.Elements.FirstOrDefault(ele => ele.KeyOrId.Key.Key == keyLocal.Key);
      }

      // A union that is neither an id nor a key yields null.
      return null;
    }

    public override void Cleanup()
    {
      // Only items deriving from the concrete base classes are cleaned up; the null-conditional
      // call skips any others.
      this.folders.ForEach(itm => (itm as KnittingElementFolderViewModel)?.Cleanup());
      this.elements.ForEach(itm => (itm as KnittingElementItemViewModel)?.Cleanup());

      if (this.KnittingElementsDataPresenter != null)
      {
        this.KnittingElementsDataPresenter.KnittingElementsCollectionChanged -= this.OnKnittingElementsDataPresenterCollectionChanged;
      }
    }

    public override void OnLanguageChanged()
    {
      this.OnPropertyChanged(() => this.DisplayName);
      this.folders?.ForEach(itm => itm.OnLanguageChanged());
      this.elements?.ForEach(itm => itm.OnLanguageChanged());

      base.OnLanguageChanged();
    }

    /// <summary>
    /// Moves a local item after its type has changed. The item is removed from every typed folder
    /// that holds it but kept in Undefined. It is then given the folder matching its current type
    /// as its parent and added there. If no local folder matches the new type, the item stays only
    /// in Undefined.
    /// </summary>
    public void ChangeKnittingElementType(LocalKnittingElementItemViewModel localKnittingElementItemViewModel)
    {
      foreach (var currentParent in this.Folders.OfType<LocalKnittingElementFolderViewModel>().Where(itm => itm.Elements.Contains(localKnittingElementItemViewModel)))
      {
        if (currentParent.KnittingElementTypes != KnittingElementTypes.Undefined)
        {
          currentParent.RemoveElement(localKnittingElementItemViewModel);
        }
      }

      var newFolder = this.Folders.OfType<LocalKnittingElementFolderViewModel>().FirstOrDefault(itm => itm.KnittingElementTypes == localKnittingElementItemViewModel.KnittingElement.KnittingElementType);
      if (newFolder != null)
      {
        localKnittingElementItemViewModel.UpdateParentFolder(newFolder);
        newFolder.AddElement(localKnittingElementItemViewModel);
      }
    }

    private void CreateLocalFolders()
    {
      // The root has no type, so the HasValue filter in LoadLocalKnittingElements excludes it; one
      // subfolder is created per entry of LocalSubFolderIds, each keyed by its type.
      var rootFolder = new LocalKnittingElementFolderViewModel(null, IoConstants.LocalRootId);
      this.AddFolder(rootFolder);
      foreach (var localSubFolderId in IoConstants.LocalSubFolderIds)
      {
        var subFolder = new LocalKnittingElementFolderViewModel(localSubFolderId.Key, localSubFolderId.Value);
        this.AddFolder(subFolder);
        rootFolder.AddSubFolder(subFolder);
      }
    }

    /// <summary>
    /// Pre-order recursion: each folder is added to Folders before its children, and the returned
    /// node is attached by the caller as a subfolder of its parent.
    /// </summary>
    private KnittingElementFolderViewModel LoadDataBaseFolder(IFatFolder folder)
    {
      var node = new DataBaseKnittingElementFolderViewModel(this, folder);
      this.AddFolder(node);

      foreach (var fatFolder in folder.Folders)
      {
        node.AddSubFolder(this.LoadDataBaseFolder(fatFolder));
      }

      return node;
    }

    /// <summary>
    /// Must run after LoadDataBaseFolder has created every folder, because link targets are looked
    /// up by id among the existing folders and First throws if a target is missing. Child folders
    /// are processed first through the recursion. Each link attaches an existing folder under
    /// another parent, so one folder can appear in several places in the tree.
    /// </summary>
    private void LoadDataBaseFolderLinks(IFatFolder rootFolder)
    {
      var node = this.Folders.OfType<DataBaseKnittingElementFolderViewModel>().First(itm => itm.FatFolder == rootFolder);

      foreach (var folder in node.FatFolder.Folders)
      {
        this.LoadDataBaseFolderLinks(folder);
      }
      
      foreach (var folderLink in node.FatFolder.FolderLinks)
      {
        var target = this.Folders.OfType<DataBaseKnittingElementFolderViewModel>().First(itm => itm.FatFolder.Id == folderLink.SourceId);
        node.AddSubFolder(target);
      }
    }

    /// <summary>
    /// For each database folder, creates one item per needle action, then per substitute, then per
    /// plain item, adding each to the flat list and to its folder.
    /// </summary>
    private void LoadDataBaseKnittingElements()
    {
      foreach (var folder in this.Folders.OfType<DataBaseKnittingElementFolderViewModel>())
      {
        foreach (var fatNeedleAction in folder.FatFolder.NeedleActions)
        {
          var item = new DataBaseKnittingElementItemViewMode(folder, fatNeedleAction);
          this.AddElement(item);
          folder.AddElement(item);
        }

        foreach (var fatSubstitute in folder.FatFolder.Substitutes)
        {
          var item = new DataBaseSubstituteKnittingElementItemViewModel(folder, fatSubstitute);
          this.AddElement(item);
          folder.AddElement(item);
        }

        foreach (var fatKnittingElement in folder.FatFolder.Items)
        {
          var item = new DataBaseKnittingElementItemViewMode(folder, fatKnittingElement);
          this.AddElement(item);
          folder.AddElement(item);
        }
      }
    }

    /// <summary>
    /// Must follow LoadDataBaseKnittingElements: each link resolves its source by id among the
    /// DataBaseKnittingElementItemViewMode items already created, and First throws if the source is
    /// not among them.
    /// </summary>
    private void LoadDataBaseKnittingElementsLinks()
    {
      foreach (var folder in this.Folders.OfType<DataBaseKnittingElementFolderViewModel>())
      {
        foreach (var fatNeedleAction in folder.FatFolder.NeedleActionLinks)
        {
          var source = this.Elements.OfType<DataBaseKnittingElementItemViewMode>().First(itm => itm.FatElement.Id == fatNeedleAction.SourceId);
          var item = new DataBaseLinkKnittingElementItemViewModel(folder, fatNeedleAction, source);
          this.AddElement(item);
          folder.AddElement(item);
        }

        foreach (var fatKnittingElement in folder.FatFolder.ItemLinks)
        {
          var source = this.Elements.OfType<DataBaseKnittingElementItemViewMode>().First(itm => itm.FatElement.Id == fatKnittingElement.SourceId);
          var item = new DataBaseLinkKnittingElementItemViewModel(folder, fatKnittingElement, source);
          this.AddElement(item);
          folder.AddElement(item);
        }
      }
    }

    private void LoadKnittingElementAllocations()
    {
      // The root is fetched by the fixed database root id; the as-cast turns a result that is not
      // a folder into null.
      var rootFolder = this.KnittingElementAllocationTable.GetFatElement(IoConstants.DbRootId) as IFatFolder;

      this.LoadDataBaseFolder(rootFolder);
      this.LoadDataBaseFolderLinks(rootFolder);

      this.LoadDataBaseKnittingElements();
      this.LoadDataBaseKnittingElementsLinks();

      // The subscription is made only after the initial load, so the handler works on a fully
      // built tree.
      this.KnittingElementAllocationTable.KedbDataChanged += this.OnKnittingElementAllocationTableChanged;
    }

    private void LoadLocalKnittingElements()
    {
      // Snapshot of the presenter's hosts, taken before the rebuild starts.
      var elements = this.KnittingElementsDataPresenter.KnittingElementHosts.ToList();
      // ToList copies the local items first because RemoveElement changes the collection being
      // enumerated; the removed items are also cleaned up.
      this.Elements.OfType<LocalKnittingElementItemViewModel>().ToList().ForEach(itm => { this.RemoveElement(itm); itm.Cleanup(); });
      // Undefined is skipped here; it is refilled below from the union of the typed folders.
      foreach (var folderAndType in IoConstants.LocalSubFolderIds.Where(itm => itm.Key != KnittingElementTypes.Undefined))
      {
        var folderId = folderAndType.Value;
        var folderSubType = folderAndType.Key;
        var subTypeKnittingElements = elements.Where(itm => itm.KnittingElement.KnittingElementType == folderSubType);
        var localKnittingElementFolderViewModel = (KnittingElementFolderViewModel)this.Folders.First(itm => itm.Id == folderId);
        localKnittingElementFolderViewModel.ClearElements();
        foreach (var knittingElementHost in subTypeKnittingElements)
        {
          var newElementItem = new LocalKnittingElementItemViewModel(this, localKnittingElementFolderViewModel, knittingElementHost);
          localKnittingElementFolderViewModel.AddElement(newElementItem);
          this.AddElement(newElementItem);
        }
      }

      // The Undefined folder is found through its id in LocalSubFolderIds, cleared, and then given
      // every item of the typed folders; for example, two items of one type and one of another
      // leave it holding three.
      var undefinedFolder = (KnittingElementFolderViewModel)this.Folders.First(folder => folder.Id == IoConstants.LocalSubFolderIds.First(itm => itm.Key == KnittingElementTypes.Undefined).Value);
      undefinedFolder.ClearElements();

      foreach (var localKnittingElement in this.Folders.OfType<LocalKnittingElementFolderViewModel>()
        .Where(itm => itm.KnittingElementTypes.HasValue && itm.KnittingElementTypes.Value != KnittingElementTypes.Undefined))
      {
        localKnittingElement.Elements.ForEach(itm => undefinedFolder.AddElement(itm));
      }
    }

    private void AddElement(IKnittingElementItemViewModel newItem)
    {
      // Taking the same lock that WPF was given lets bindings read the list while the add is
      // marshalled to the UI thread.
      lock (this.elementsLockObject)
      {
        Factory.AddSyncToUiThread(this.elements, newItem);
      }
    }

    private void AddFolder(IKnittingElementFolderViewModel newItem)
    {
      lock (this.foldersLockObject)
      {
        Factory.AddSyncToUiThread(this.folders, newItem);
      }
    }

    private void RemoveElement(IKnittingElementItemViewModel oldItem)
    {
      lock (this.elementsLockObject)
      {
        Factory.RemoveSyncToUiThread(this.elements, oldItem);
      }
    }

    private void RemoveFolder(IKnittingElementFolderViewModel oldItem)
    {
      lock (this.foldersLockObject)
      {
        Factory.RemoveSyncToUiThread(this.folders, oldItem);
      }
    }

    public ReadOnlyObservableCollection<IKnittingElementItemViewModel> Elements { get; }

    public ReadOnlyObservableCollection<IKnittingElementFolderViewModel> Folders { get; }

    public IKnittingElementAllocationTable KnittingElementAllocationTable { get; set; }

    public event EventHandler<System.EventArgs<IKnittingElementItemViewModel, MetaDataChangedEvent>> ItemChanged;

    private void OnItemChanged(System.EventArgs<IKnittingElementItemViewModel, MetaDataChangedEvent> e)
    {
      this.ItemChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Called by local items when their metadata changes; it raises ItemChanged with the item and
    /// the message.
    /// </summary>
    internal void MetaDataChanged(LocalKnittingElementItemViewModel changedItem, MetaDataChangedEvent changeMessage)
    {
      this.OnItemChanged(new System.EventArgs<IKnittingElementItemViewModel, MetaDataChangedEvent>(changedItem, changeMessage));
    }

    protected override void SetBaseInformation()
    {
      this.IconResource = "KnittingElement16";
      // The display name is looked up in the translation table, so OnLanguageChanged can refresh
      // it.
      this.DisplayName = this.Translation["ShowKeViewRibbonCommandTooltipHeader"].ToString();
    }

    /// <summary>
    /// For each message, the folder whose id equals the source id is asked to refresh its
    /// language-dependent text.
    /// </summary>
    private void OnKeDbDataChanged(object sender, KeDbDataMultiChangedMessage keDbDataMultiChangedMessage)
    {
      foreach (var keDbDataChangedMessage in keDbDataMultiChangedMessage.Messages)
      {
        var oldFolder = this.Folders.FirstOrDefault(itm => itm.Id == keDbDataChangedMessage.IdSource);
        var newFolder = this.Folders.OfType<DataBaseKnittingElementFolderViewModel>().FirstOrDefault(itm => itm.Id == keDbDataChangedMessage.IdTarget);

        if (oldFolder != null)
        {
          oldFolder.OnLanguageChanged();
        }
      }
    }

    /// <summary>
    /// Acts only on M1 substitutes that still exist in the table. It deletes the entry from the
    /// table, then removes the item from its parent folder and from the flat list. The cast throws
    /// if the parent is not a database folder.
    /// </summary>
    public void RemoveM1Substitute(IKnittingElementItemViewModel knittingElementItemViewModel)
    {
      if (knittingElementItemViewModel.IsM1Substitute)
      {
        var elementFromDb = this.KnittingElementAllocationTable.GetFatElement(knittingElementItemViewModel.KeyOrId.Id);
        if (elementFromDb != null)
        {
          this.KnittingElementAllocationTable.Delete(knittingElementItemViewModel.KeyOrId.Id);
          ((DataBaseKnittingElementFolderViewModel)knittingElementItemViewModel.ParentFolder)?.RemoveElement(knittingElementItemViewModel);
          this.RemoveElement(knittingElementItemViewModel);
        }
      }
    }

    /// <summary>
    /// The work runs on the UI thread. When no dispatcher is set, or the caller already has access,
    /// the messages are processed directly; otherwise the method re-invokes itself synchronously
    /// through the dispatcher.
    /// </summary>
    private void OnKnittingElementAllocationTableChanged(object sender, KeDbDataMultiChangedMessage changeMultiMessage)
    {
      if (ApplicationSettings.UIDispatcher == null || ApplicationSettings.UIDispatcher.CheckAccess())
      {
        foreach (var changedMessage in changeMultiMessage.Messages)
        {
          // A database folder and a database item are matched by either the source or the target
          // id. Only when a folder matches and no item does are new substitute items created for
          // that folder.
          var oldFolder = this.Folders.OfType<DataBaseKnittingElementFolderViewModel>().FirstOrDefault(itm => itm.Id == changedMessage.IdSource || itm.Id == changedMessage.IdTarget);
          var oldElement = this.Elements.OfType<DataBaseKnittingElementItemViewMode>().FirstOrDefault(itm => itm.FatElement.Id == changedMessage.IdSource || itm.FatElement.Id == changedMessage.IdTarget);

          if (oldFolder != null && oldElement == null)
          {
            foreach (var fatChild in oldFolder.FatFolder.Childrens)
            {
              // Skips children that already have an element with the same id in this folder, and
              // children that are not substitutes.
              if (!oldFolder.Elements.All(itm => itm.KeyOrId.Id != fatChild.Id) || !(fatChild is IFatSubstitute))
              {
                continue;
              }

              var fatSubstitute = fatChild as IFatSubstitute;
              var subst = new DataBaseSubstituteKnittingElementItemViewModel(oldFolder, fatSubstitute);
              this.AddElement(subst);
              oldFolder.AddElement(subst);
            }
          }
        }
      }
      else
      {
        ApplicationSettings.UIDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => this.OnKnittingElementAllocationTableChanged(sender, changeMultiMessage)));
      }
    }
  }
}
