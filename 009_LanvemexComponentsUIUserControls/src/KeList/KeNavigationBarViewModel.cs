namespace Lanvemex.Components.UI.UserControls.KeList
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Windows;
  using System.Windows.Data;
  using System.Windows.Input;
  using ActiproSoftware.Windows.Controls.Ribbon.Input;
  using JetBrains.Annotations;
  using Microsoft.WindowsAPICodePack.Dialogs;
  using Lanvemex.Components.Business;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.IO.KnittingElements;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.KnittingElement;
  using Lanvemex.Components.Data.PatternData.Pattern;
  using Lanvemex.Components.Data.PatternData.State;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.Infrastructure;
  using Lanvemex.Components.UI.BasicControls.Controls;
  using Lanvemex.Components.UI.Dialogs;
  using Lanvemex.Components.UI.MainWindow;
  using Lanvemex.Components.UI.Services;
  using Lanvemex.Components.ViewModelFactory;
  using Lanvemex.ExtensionMethods;
  using Lanvemex.IO;

  /// <summary>The ViewModel of the navigation bar which contains all the thumbnails inside the KeNavigationbar</summary>
  public class KeNavigationBarViewModel : ViewModelBase
  {
    #region Fields
    /// <summary>The copies including their counting</summary>
    private readonly Dictionary<Guid, int> copies = new Dictionary<Guid, int>();

    /// <summary>The global status of the application</summary>
    private readonly IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();

    /// <summary>An object pending access to <see cref="thumbsInPattern">thumbsInPattern</see>.</summary>
    private readonly object collectionLock = new object();

    /// <summary>The thumbnails in pattern</summary>
    private readonly ObservableCollection<KeThumbnailViewModelItem> thumbsInPattern = new ObservableCollection<KeThumbnailViewModelItem>();

    /// <summary>A list of open property dialogs.</summary>
    private readonly Dictionary<IKnittingElementData, IPropertyDialog> propertyDialogs = new Dictionary<IKnittingElementData, IPropertyDialog>();

    /// <summary>The groups of the NavigationBar</summary>
    private IList<KeNavigationItem> groups;

    /// <summary>Indicates whether the GlobalStatus was modified by this viewModel</summary>
    private bool isGsModifiedFromThis;

    /// <summary>Indicates if the groupbox should show the path information</summary>
    private bool showPathInfo = true;

    /// <summary>Indicates if the groupbox should show the thumbnail preview</summary>
    private bool showPreview = true;

    /// <summary>The selected group</summary>
    private KeNavigationItem selectedGroup;

    /// <summary>The selected thumbnail</summary>
    private KeThumbnailViewModelItem selectedThumbnail;

    /// <summary>The small variant of the thumbnails should be shown</summary>
    private bool showSmallVariant;

    /// <summary>Specifies the sortproperty of the ThumbnailsOfSelectedGroupView</summary>
    private enum SortProperty
    {
      /// <summary>Sorted by LastModifyDateTime</summary>
      LastModifyDateTime,

      /// <summary>Sorted by Name</summary>
      Name
    }
    #endregion

    #region Properties

    /// <summary>Gets the specifies the sortproperty of the ThumbnailsOfSelectedGroupView</summary>
    private SortProperty SortDescriptionProperty { get; set; }

    /// <summary>Gets the ActionCommand to change the color</summary>
    public ActionCommand<KeThumbnailViewModelItem> ChangeColorCommand { get; }

    /// <summary>Gets the ActionCommand to copy a knitting element to the clipboard</summary>
    public ActionCommand CopyCommand { get; }

    /// <summary>Gets the ActionCommand to Delete the selected knitting element</summary>
    // ReSharper disable once UnusedMember.Global
    public ActionCommand DeleteCommand { get; }

    /// <summary>Gets or sets the groups in the navigatio bar</summary>
    public IList<KeNavigationItem> Groups
    {
      get
      {
        return this.groups;
      }

      set
      {
        this.groups = value;
        this.OnAutoPropertyChanged(nameof(this.Groups));
      }
    }

    /// <summary>Gets the ActionCommand to import a knitting element from files</summary>
    public ActionCommand ImportKnittingElementFromFileCommand { get; }

    /// <summary>Gets the command to create a new knitting element</summary>
    public ActionCommand NewLocalKnittingElementCommand { get; }

    /// <summary>Gets a value indicating whether the favorites bar is displayed</summary>
    public bool IsFavorites { get; }

    /// <summary>Gets a value indicating whether the ToolTip shall be visible.</summary>
    public bool IsToolTipVisible => this.ShowPathInfo || this.ShowPreview;

    /// <summary>Gets the knitting element view model of the pattern view model</summary>
    public IKnittingElementViewModel KnittingElementViewModel { get; }

    /// <summary>Gets the ActionCommand to open the knitting element in the KE-editor</summary>
    public ActionCommand OpenKeCommand { get; }

    /// <summary>Gets the ActionCommand to open the property of the selected knitting element</summary>
    public ActionCommand OpenPropertyCommand { get; }

    /// <summary>Gets the ActionCommand to order the thumbnails by the last edit time</summary>
    public ActionRibbonCommand OrderByEditTimeCommand { get; }

    /// <summary>Gets the ActionCommand to order the thumbnails by their name</summary>
    public ActionRibbonCommand OrderByNameCommand { get; }

    /// <summary>Gets the ActionCommand to paste a knitting element from the clipboard</summary>
    public ActionCommand PasteCommand { get; }

    /// <summary>Gets the ActionCommand to remove all the not used knitting elements</summary>
    public ActionCommand RemoveNotUsedCommand { get; }

    /// <summary>Gets the ActionCommand to save the selected knitting element to a file</summary>
    public ActionCommand<KeThumbnailViewModelItem> SaveCommand { get; }

    /// <summary>Gets the ActionCommand to select all thumbnails in the current selected group</summary>
    public ActionCommand SelectAllCommand { get; }

    /// <summary>Gets or sets the selected group</summary>
    public KeNavigationItem SelectedGroup
    {
      get
      {
        return this.selectedGroup;
      }

      set
      {
        this.selectedGroup = value;
        this.OnGroupChanged();
        this.OnAutoPropertyChanged(nameof(this.SelectedGroup));
      }
    }

    /// <summary>Gets or sets the selected thumbnail</summary>
    public KeThumbnailViewModelItem SelectedThumbnail
    {
      get
      {
        return this.selectedThumbnail;
      }

      set
      {
        // Setting the same thumbnail again does not write to the global status again.
        if (this.selectedThumbnail == value)
        {
          return;
        }

        this.selectedThumbnail = value;
        this.SetSelectionInGlobalStatus();
        this.OnAutoPropertyChanged(nameof(this.SelectedThumbnail));
      }
    }

    /// <summary>Gets or sets a value indicating whether the group path shall be shown in the lower part of a thumbnail.</summary>
    [UsedImplicitly]
    public bool ShowPathInfo
    {
      get
      {
        return this.showPathInfo;
      }

      set
      {
        if (this.ShowPathInfo == value)
        {
          return;
        }

        this.showPathInfo = value;
        this.OnAutoPropertyChanged(nameof(this.ShowPathInfo));
        this.OnPropertyChanged(() => this.IsToolTipVisible);
      }
    }

    /// <summary>Gets the ActionCommand to show or to hide the group path in the lower part of a thumbnail</summary>
    [UsedImplicitly]
    public ActionCommand ShowPathInfoCommand { get; }

    /// <summary>Gets or sets a value indicating whether the thumbnail preview shell be shown.</summary>
    [UsedImplicitly]
    public bool ShowPreview
    {
      get
      {
        return this.showPreview;
      }

      set
      {
        if (this.ShowPreview == value)
        {
          return;
        }

        this.showPreview = value;
        this.OnAutoPropertyChanged(nameof(this.ShowPreview));
        this.OnPropertyChanged(() => this.IsToolTipVisible);
      }
    }

    /// <summary>Gets the ActionCommand to show or to hide the ToolTipPreview in the lower part of a thumbnail</summary>
    [UsedImplicitly]
    public ActionCommand ShowPreviewCommand { get; }

    /// <summary>Gets or sets a value indicating whether the smaller thumbnails shall be displayed.</summary>
    public bool ShowSmallVariant
    {
      get
      {
        return this.showSmallVariant;
      }

      set
      {
        if (this.ShowSmallVariant == value)
        {
          return;
        }

        this.showSmallVariant = value;

        // The small-variant setting is stored separately for the favourites bar and the standard
        // bar.
        if (this.IsFavorites)
        {
          DependencyInjectionFactory.GetInstance<IInterProcessData>().SetKnittingElementToolWindowFavoritIsSmallVariant(value);
        }
        else
        {
          DependencyInjectionFactory.GetInstance<IInterProcessData>().SetKnittingElementToolWindowIsSmallVariant(value);
        }

        this.OnAutoPropertyChanged(nameof(this.ShowSmallVariant));
      }
    }

    /// <summary>Gets the StartRenameCommand</summary>
    public ActionCommand<KeThumbnailViewModelItem> StartRenameCommand { get; }

    /// <summary>Gets the SwitchViewCommand</summary>
    public ActionCommand SwitchViewCommand { get; }

    /// <summary>Gets the filtered list of thumbnails from the selected group.</summary>
    /// <value>The thumbnails of selected group view.</value>
    public ListCollectionView ThumbnailsOfSelectedGroupView { get; }

    /// <summary>Gets the command for showing a RowRangeMark toolwindow.</summary>
    /// <value>The command for showing a RowRangeMark toolwindow.</value>
    public ActionRibbonCommand<KeThumbnailViewModelItem> ShowRowRangeMarksToolWindowCommand { get; }
    #endregion

    #region Eventhandlers
    /// <summary>The event handler if the collection view changed</summary>
    /// <param name="o">The object to filter</param>
    /// <returns>True when the the Thumbnail is visible</returns>
    [UsedImplicitly]
    protected static bool CollectionViewFilter(object o)
    {
      KeThumbnailViewModelItem item = o as KeThumbnailViewModelItem;
      return item != null && item.IsVisible;
    }
    #endregion

    #region Functions

    /// <summary>Initializes a new instance of the <see cref="KeNavigationBarViewModel"/> class.</summary>
    /// <param name="isFavorites">False if the KeNavigationbar is shown in the stanard context, otherwise true.</param>
    public KeNavigationBarViewModel(bool isFavorites)
    {
      // This must run before the ListCollectionView is created, so that the view and the changes
      // made in OnElementsChanged use the same lock.
      BindingOperations.EnableCollectionSynchronization(this.thumbsInPattern, this.collectionLock);

      // Read tool window options from InterProcessData
      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      // A missing or unknown stored value falls back to sorting by last modify time. The parse
      // ignores case.
      if (!Enum.TryParse(interProcessData.GetKnittingElementToolWindowSortDescription(), true, out SortProperty sortProperty))
      {
        this.SortDescriptionProperty = KeNavigationBarViewModel.SortProperty.LastModifyDateTime;
      }
      else
      {
        this.SortDescriptionProperty = sortProperty;
      }

      this.showSmallVariant = interProcessData.GetKnittingElementToolWindowIsSmallVariant();
      if (isFavorites)
      {
        // The favourites bar keeps its own small-variant and sort settings. These override the
        // standard ones read above only when they are present and valid.
        this.showSmallVariant = interProcessData.GetKnittingElementToolWindowFavoritIsSmallVariant();
        if (Enum.TryParse(interProcessData.GetKnittingElementToolWindowFavoritSortDescription(), true, out sortProperty))
        {
          this.SortDescriptionProperty = sortProperty;
        }
      }

      // KeViewModel
      this.KnittingElementViewModel = ViewModelFactory.ViewModel.Factory.GetKnittingElementViewModel();

      this.IsFavorites = isFavorites;

      this.ThumbnailsOfSelectedGroupView = new ListCollectionView(this.thumbsInPattern);

      // First sort.
      switch (this.SortDescriptionProperty)
      {
        case SortProperty.LastModifyDateTime:
          // The expression is used only to get a property name, so selectedThumbnail being null
          // here is harmless.
          this.ThumbnailsOfSelectedGroupView.SortDescriptions.Add(new SortDescription(Property.NameOf<DateTime>(() => this.selectedThumbnail.LastModifyDateTime), ListSortDirection.Ascending));
          break;

        case SortProperty.Name:
          this.ThumbnailsOfSelectedGroupView.SortDescriptions.Add(new SortDescription(Property.NameOf<string>(() => this.selectedThumbnail.KnittingElementItemViewModel.Name), ListSortDirection.Ascending));
          break;
      }

      // Filtering is set up only when live filtering is supported. Otherwise IsVisible has no
      // effect on the view.
      if (this.ThumbnailsOfSelectedGroupView.CanChangeLiveFiltering)
      {
        this.ThumbnailsOfSelectedGroupView.LiveFilteringProperties.Add(Property.NameOf<bool>(() => this.selectedThumbnail.IsVisible));
        this.ThumbnailsOfSelectedGroupView.Filter = CollectionViewFilter;
        this.ThumbnailsOfSelectedGroupView.IsLiveFiltering = true;
      }

      // Set Commands
      this.OrderByNameCommand = new ActionRibbonCommand(this.OnOrderByNameCommandExecute, this.OnOrderByNameCommandCanExecute) { LabelTranslationKey = "KnittingElementListControl_OrderBy_Name", };
      this.OrderByEditTimeCommand = new ActionRibbonCommand(this.OnOrderByEditTimeCommandExecute, this.OnOrderByEditTimeCommandCanExecute) { LabelTranslationKey = "KnittingElementListControl_OrderBy_LastEdit", };
      this.ShowPreviewCommand = new ActionCommand(this.OnShowPreviewCommandExecute, this.ShowPreviewCommandCanExecute);
      this.ShowPathInfoCommand = new ActionCommand(this.OnShowPathInfoCommandExecute, this.ShowPathInfoCommandCanExecute);
      this.ChangeColorCommand = new ActionCommand<KeThumbnailViewModelItem>(this.OnChangeColorExecute);
      this.SwitchViewCommand = new ActionCommand(this.OnSwitchViewCommandExecute);
      this.RemoveNotUsedCommand = new ActionCommand(this.OnRemoveNotUsedCommandExecute, this.CanExecuteRemoveUnused);
      this.OpenKeCommand = new ActionCommand(this.OnKnittingElementActivated);
      this.ImportKnittingElementFromFileCommand = new ActionCommand(this.OnImportKnittingElementFromFileCommandExecute);
      this.NewLocalKnittingElementCommand = new ActionCommand(this.OnNewLocalKnittingElementCommandExecute);
      this.CopyCommand = new ActionCommand(this.OnCopyCommandExecute);
      this.PasteCommand = new ActionCommand(this.OnPasteCommandExecute, this.OnPasteCommandCanExecute);
      this.DeleteCommand = new ActionCommand(this.OnDeleteCommandExecute, this.OnDeleteCommandCanExecute);
      this.SaveCommand = new ActionCommand<KeThumbnailViewModelItem>(this.OnSaveCommandExecute);
      this.OpenPropertyCommand = new ActionCommand(this.OnOpenPropertyCommandExecute, this.OnOpenPropertyeCommandCanExecute);
      this.StartRenameCommand = new ActionCommand<KeThumbnailViewModelItem>(this.OnStartRenameCommandExecute, this.OnStartRenameCommandCanExecute);
      this.SelectAllCommand = new ActionCommand(this.OnSelectAllCommandExecute);
      this.ShowRowRangeMarksToolWindowCommand = new ActionRibbonCommand<KeThumbnailViewModelItem>(this.OnShowRowRangeMarksToolWindowCommandExecute, this.OnShowRowRangeMarksToolWindowCommandCanExecute);
      LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.ShowTableRowRangeMark, this.ShowRowRangeMarksToolWindowCommand);

      // Fill normal group information and select the first group
      this.InitializeGroups();
      // The first call sets visibility for an empty list. The second call, after the thumbnails
      // are filled, applies the filter for the selected group.
      this.OnGroupChanged();

      // Fill KnittingElements
      this.InitKnittingElementGroups();
      this.OnGroupChanged();

      // Event handlers for reacting on selection changes
      this.globalStatus.DrawingAttributesChanged += this.OnGlobalStatusDrawingAttributesChanged;
      this.globalStatus.ResetOccured += this.OnGlobalStatusOnResetOccured;
    }

    /// <summary>Cleans up the ViewModel.</summary>
    public override void Cleanup()
    {
      // Unsubscribe from all local KnittingElementFolderViewModel
      this.Groups.ForEach(itm => itm.Cleanup());

      // CollectionChanged
      this.Groups.ForEach(itm => itm.KnittingElementFolderViewModel.Elements.RemoveCollectionChanged(this.OnElementsChanged));

      // Event handlers for reacting on selection changes
      this.globalStatus.DrawingAttributesChanged -= this.OnGlobalStatusDrawingAttributesChanged;
      this.globalStatus.ResetOccured -= this.OnGlobalStatusOnResetOccured;

      base.Cleanup();
    }

    /// <summary>Drops an element out of a drag and drop event to the current selected group</summary>
    /// <param name="e">The event args out of the drag and drop</param>
    public void DropElementToGroup(DragEventArgs e)
    {
      // Get the FatElements
      var fatElements = this.GetFatElementsFromDroppedData(e);
      // A null result means the drop carried no element that can be resolved.
      if (fatElements == null)
      {
        return;
      }

      foreach (IFatElementBase fatElementBase in fatElements)
      {
        var keData = this.GetKnittingElementDataForFatElement(e, fatElementBase);
        if (keData == null)
        {
          continue;
        }

        this.LocalizeKeAndSwitchGroup(keData);
      }
    }

    /// <summary>Localizes a KnittingElement and set the SelectedGroup to the KnittingElement group</summary>
    /// <param name="keData">The KnittingElementData to localize</param>
    public void LocalizeKeAndSwitchGroup([NotNull] IKnittingElementData keData)
    {
      var presenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IKnittingElementsDataPresenter;
      DependencyInjectionFactory.GetInstance<ILocalizer>().LocalizeKnittingElement(keData, presenter);
      this.SwitchSelectedGroup(keData);
    }

    /// <summary>Handles the Mouse-double-click logic.</summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
    public void OnDoubleClickHandler(object sender, MouseButtonEventArgs e)
    {
      if ((e.OriginalSource as FrameworkElement)?.DataContext is KeThumbnailViewModelItem)
      {
        this.OnKnittingElementActivated();
      }
    }

    /// <summary>Handles the Mouse-Down logic.</summary>
    /// <param name="sender">The sender object.</param>
    /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
    public void OnMouseDownHandler(object sender, MouseButtonEventArgs e)
    {
      if (e.ChangedButton != MouseButton.Left)
      {
        return;
      }

      var noDragSelectionListBox = sender as NoDragSelectionListBox;
      var frameworkElement = e.OriginalSource as FrameworkElement;

      if (noDragSelectionListBox == null || frameworkElement == null || frameworkElement.DataContext is KeThumbnailViewModelItem)
      {
        return;
      }

      this.ResetGlobalStatus();
    }

    /// <summary>Handles the traffic of KeyDown Event.</summary>
    /// <param name="sender">Any sender.</param>
    /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
    public void OnKeyDownHandler(object sender, KeyEventArgs e)
    {
      var senderFrameworkElement = sender as FrameworkElement;
      // Keys are handled only when the event comes from the element panel grid, so typing in the
      // rename box or in other controls is not taken as a command.
      if (senderFrameworkElement?.Name.Equals("ElementPanelGrid") != true)
      {
        return;
      }

      switch (e.Key)
      {
        // The O key is caught here but does nothing.
        case Key.O:
          break;

        case Key.Delete:
          // In the favourites bar, delete, rename, copy and paste by keyboard are blocked even
          // when the command could run.
          if (this.OnDeleteCommandCanExecute(null) && !this.IsFavorites)
          {
            this.OnDeleteCommandExecute();
          }

          break;

        case Key.F2:
          if (this.OnStartRenameCommandCanExecute(this.selectedThumbnail) && !this.IsFavorites)
          {
            this.OnStartRenameCommandExecute(this.selectedThumbnail);
          }

          break;

        case Key.A:
          if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl))
          {
            this.OnSelectAllCommandExecute();
          }

          break;

        case Key.C:
          if ((e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl)) && !this.IsFavorites)
          {
            this.OnCopyCommandExecute();
          }

          break;

        case Key.V:
          if ((e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl)) && this.OnPasteCommandCanExecute(null) && !this.IsFavorites)
          {
            this.OnPasteCommandExecute();
          }

          break;
      }
    }

    /// <summary>Resets the global status</summary>
    public void ResetGlobalStatus()
    {
      this.globalStatus.Reset();
    }

    /// <summary>Gets the <see cref="IList{IFatElementBase}"/> On the given drag drop data.</summary>
    /// <param name="e">Containing the DragEventArgs.</param>
    /// <returns>Returns a <see cref="IList{IFatElementBase}"/> On the given drag drop data.</returns>
    internal IList<IFatElementBase> GetFatElementsFromDroppedData(DragEventArgs e)
    {
      var fatElementStringCollection = e.Data.GetData(DataSource.DataBase.ToString()) as List<string>;

      IList<IFatElementBase> fatElements = new List<IFatElementBase>();

      var allocationTable = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();

      if (fatElementStringCollection != null)
      {
        foreach (var fatElemString in fatElementStringCollection)
        {
          // An entry without an id is skipped. Guids that cannot be found in the allocation table
          // are dropped without any message.
          if (DragAndDropData.Parse(fatElemString).Id == null)
          {
            continue;
          }

          if (DragAndDropData.Parse(fatElemString).Id is Guid fatElemGuid)
          {
            var fatElement = allocationTable.GetFatElement(fatElemGuid);
            if (fatElement != null)
            {
              fatElements.Add(fatElement);
            }
          }
        }
      }

      // An empty result becomes null so callers need only one check.
      return fatElements.Any() ? fatElements : null;
    }

    /// <summary>Gets the <see cref="IKnittingElementData"/> on the dropped knitting element.</summary>
    /// <param name="e">Containing the DragEventArgs.</param>
    /// <returns>Returns the <see cref="IKnittingElementData"/> on the dropped knitting element.</returns>
    internal IKnittingElementData GetKnittingElementDataFromDroppedKnittingElement(DragEventArgs e)
    {
      IKnittingElementData knittingElementData = null;
      if (e.Data.GetData(DragAndDropFormat.KnittingElementData.ToString()) is string)
      {
        knittingElementData = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
        knittingElementData.ReadString((string)e.Data.GetData(DragAndDropFormat.KnittingElementData.ToString()));
      }

      return knittingElementData;
    }

    /// <summary>Gets the <see cref="IKnittingElementData"/> on the dropped knitting element link.</summary>
    /// <param name="elem">Containing the fat element.</param>
    /// <returns>Returns the <see cref="IKnittingElementData"/> on the dropped knitting element link.</returns>
    internal IKnittingElementData GetKnittingElementDataFromDroppedKnittingElementLink(IFatElementBase elem)
    {
      IKnittingElementData knittingElementData = null;

      if (elem is IFatKnittingElement fatKnittingElement)
      {
        knittingElementData = fatKnittingElement.KnittingElementData;
      }
      else if ((elem as IFatLink)?.SourceFatElement is IFatKnittingElement fatKnittingElementSource)
      {
        // Must be a link of a sliders in a pattern
        knittingElementData = fatKnittingElementSource.KnittingElementData;
      }

      return knittingElementData;
    }

    /// <summary>The OnGlobalStatusOnResetOccured handler.</summary>
    /// <param name="sender">Contains the Sender.</param>
    /// <param name="eventArgs">Contains the EventArgs.</param>
    internal void OnGlobalStatusOnResetOccured(object sender, EventArgs eventArgs)
    {
      this.ClearSelection();
    }

    /// <summary>Opens the knitting element in the KnittingElementEditor.</summary>
    internal void OnKnittingElementActivated()
    {
      foreach (KeThumbnailViewModelItem item in this.thumbsInPattern.Where(itm => itm.IsSelected))
      {
        // Localize, in case of Ke comes from global file->copy paste unlocalized
        if (this.IsFavorites && !item.KnittingElementItemViewModel.KnittingElement.IsLocalized)
        {
          DependencyInjectionFactory.GetInstance<ILocalizer>().LocalizeKnittingElement(item.KnittingElementItemViewModel.KnittingElement, DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IPatternData);
        }

        /*
         * Check whether the filter dialog should be opened initially when opening the
         * Element Editor. The dialog should be visible when the opened knitting element
         * is at level row. However, if this knitting element is already opened inside the
         * Element Editor and gets modified, we don't want the editor to pop into our face.
         * Therefore we open the dialog initially only when opening from the KeNaviBar.
         */
        bool doOpenWithFilterOption = false;
        // Only start elements open the editor with the filter dialog, and their filter options are
        // written to inter-process data first.
        if (item.KnittingElementItemViewModel.KnittingElementType == KnittingElementTypes.StartElement)
        {
          doOpenWithFilterOption = true;

          // Get filter options for level row knitting element.
          this.SetKnittingElementFilterOptions(item.KnittingElementItemViewModel.KnittingElementHost);
        }

        var keToEdit = item.KnittingElementItemViewModel.KnittingElement;

        // Close the property dialog if open to prevent editing a knitting element twice.
        if (this.propertyDialogs.ContainsKey(keToEdit))
        {
          // A property dialog that is open for the same element is closed so the element is not
          // edited in two places.
          this.propertyDialogs[keToEdit].Close();
        }

        // Clone the knitting element to make sure all used elements are also cloned.
        var keToOpen = item.KnittingElementItemViewModel.KnittingElement.LanvemexClone();
        keToOpen.Presenter = item.KnittingElementItemViewModel.KnittingElement.Presenter;

        // Reset modify flag to open it unmodified
        ((ITopLevelDataPresenter)keToOpen).ResetModify();

        DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.OpenView(new OpenSymbolViewParameter {
          StateData = keToOpen.StateData,
          DoOpenWithFilterOption = doOpenWithFilterOption,
        });
      }

      // The global status is reset after opening, which also clears the thumbnail selection
      // through ResetOccured.
      this.ResetGlobalStatus();
    }
    #endregion

    #region InitializeVMFunctions

    /// <summary>Gets the <see cref="IKnittingElementData"/> for a dropped fat element.</summary>
    /// <param name="e">Containing the DragEventArgs.</param>
    /// <param name="element">The dropped fat element.</param>
    /// <returns>Returns the <see cref="IKnittingElementData"/> of the dropped fat element, or null.</returns>
    protected IKnittingElementData GetKnittingElementDataForFatElement(DragEventArgs e, IFatElementBase element)
    {
      IKnittingElementData knittingElementData = null;
      switch (element.ElementType)
      {
        case DragAndDropFormat.KnittingElementData:
          knittingElementData = this.GetKnittingElementDataFromDroppedKnittingElement(e);
          break;

        case DragAndDropFormat.KnittingElementDBLink:
        case DragAndDropFormat.PatternLink:
          knittingElementData = this.GetKnittingElementDataFromDroppedKnittingElementLink(element);
          break;
      }

      return knittingElementData;
    }

    /// <summary>Sorts the <see cref="KeNavigationBarViewModel.Groups"/>.</summary>
    protected void InitializeGroups()
    {
      if (!this.IsFavorites)
      {
        // The All group is listed last and is the default selection. Each First call throws if the
        // knitting element view model has no folder with that id.
        this.Groups = new List<KeNavigationItem>
        {
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.DrawingModule])) { IconResource = "DrawingModule16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.JacquardElement])) { IconResource = "JacquardModule16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.ColorArrangement])) { IconResource = "ColorArrangement16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.ModuleArrangement])) { IconResource = "KaCdSubContextRowBar16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.BackgroundLeft])) { IconResource = "Shape16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.BackgroundRight])) { IconResource = "Shape16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.FrameLeft])) { IconResource = "Shape16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.FrameRight])) { IconResource = "Shape16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.StitchPattern])) { IconResource = "Shape16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.TechnicModule])) { IconResource = "TechnicModule16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.StartElement])) { IconResource = "StartElement16", },
          new KeNavigationItem(this.KnittingElementViewModel.Folders.First(itm => itm.Id == IoConstants.LocalSubFolderIds[KnittingElementTypes.Undefined])) { IconResource = "AllElements16", IsSelected = true, },
        };

        this.selectedGroup = this.Groups.Last();
      }
      else
      {
        this.Groups = new List<KeNavigationItem>();
        // The favourites bar shows one group for each subfolder of the favourites folder. If that
        // folder is missing, the list is empty and no group is selected.
        var favoriteFolderVm = this.KnittingElementViewModel.Folders.FirstOrDefault(itm => itm.Id == IoConstants.FavoriteAllNeedlesFolderId);
        if (favoriteFolderVm != null)
        {
          foreach (var folderVm in favoriteFolderVm.SubFolders)
          {
            this.Groups.Add(new KeNavigationItem(folderVm) { IconResource = "Folder16" });
          }
        }

        this.selectedGroup = this.Groups.FirstOrDefault();
      }
    }

    #endregion InitializeVMFunctions

    #region ProtectedVMFunctions

    /// <summary>Execute if the group changed</summary>
    protected void OnGroupChanged()
    {
      if (this.selectedGroup != null)
      {
        // In the favourites bar every group is a subfolder, so visibility is always matched by
        // parent folder and never by the All type.
        if (!this.IsFavorites && this.GetKnittingElementTypeOfKeNavigationItem(this.SelectedGroup) == KnittingElementTypes.Undefined)
        {
          this.thumbsInPattern.ForEach(itm => itm.IsVisible = true);
        }
        else
        {
          foreach (var thumbnail in this.thumbsInPattern)
          {
            thumbnail.IsVisible = thumbnail.KnittingElementItemViewModel.ParentFolder == this.SelectedGroup.KnittingElementFolderViewModel;
          }
        }
      }
    }
    #endregion

    #region PrivateVmFunctions

    /// <summary>Gets a value indicating whether CanExecuteRemoveUnused.</summary>
    /// <param name="obj">The object.</param>
    /// <returns>True if the RemoveUnused command can be executed</returns>
    private bool CanExecuteRemoveUnused(object obj)
    {
      return this.thumbsInPattern.Count > 0;
    }

    /// <summary>Clears and (de-)selects all items</summary>
    private void ClearSelection()
    {
      this.SelectedThumbnail = null;
      foreach (KeThumbnailViewModelItem thumbnail in this.thumbsInPattern)
      {
        thumbnail.IsSelected = false;
      }
    }

    /// <summary>Gets the thumbnails of the current group</summary>
    /// <returns>Returns the thumbnails of the current group</returns>
    private IEnumerable<KeThumbnailViewModelItem> GetCurrentGroupThumbnails()
    {
      var type = this.GetKnittingElementTypeOfKeNavigationItem(this.selectedGroup);
      // Here thumbnails are matched by element type, not by parent folder as in OnGroupChanged. A
      // group whose folder id is not a local subfolder id maps to the enum default.
      return type != KnittingElementTypes.Undefined ? this.thumbsInPattern.Where(thumbnail => thumbnail.KnittingElementItemViewModel.KnittingElementType == type) : this.thumbsInPattern;
    }

    /// <summary>Gets the knitting element type to a given group</summary>
    /// <param name="item">The given group</param>
    /// <returns>Returns the knitting element type to a given group</returns>
    private KnittingElementTypes GetKnittingElementTypeOfKeNavigationItem(KeNavigationItem item)
    {
      // An unknown folder id makes FirstOrDefault return the default pair, whose Key is the
      // default enum value.
      return IoConstants.LocalSubFolderIds.FirstOrDefault(itm => itm.Value == item.KnittingElementFolderViewModel.Id).Key;
    }

    /// <summary>Gets the thumbnail for knitting element data.</summary>
    /// <param name="elementData">The element data.</param>
    /// <returns>Returns the thumbnail for knitting element data.</returns>
    private KeThumbnailViewModelItem GetThumbnailForKeData(IRegionizedKnittingElementData elementData)
    {
      return this.thumbsInPattern.FirstOrDefault(x => x.KnittingElementItemViewModel.KeyOrId.Id == elementData.MetaData.Id);
    }

    /// <summary>Initializes the knitting element groups.</summary>
    private void InitKnittingElementGroups()
    {
      if (this.KnittingElementViewModel != null)
      {
        // Dispose old items to stop listening on state changes
        this.thumbsInPattern.ForEach(itm => itm.Cleanup());

        this.thumbsInPattern.Clear();

        foreach (KeNavigationItem navigationItem in this.Groups)
        {
          // CollectionChanged
          navigationItem.KnittingElementFolderViewModel.Elements.AddCollectionChanged(this.OnElementsChanged);

          foreach (IKnittingElementItemViewModel knittingElementItemViewModel in navigationItem.KnittingElementFolderViewModel.Elements)
          {
            // An element that is listed in more than one folder, such as All and its own kind,
            // gets only one thumbnail.
            if (this.thumbsInPattern.All(itm => itm.KnittingElementItemViewModel != knittingElementItemViewModel))
            {
              KeThumbnailViewModelItem thumbnail = new KeThumbnailViewModelItem(this, knittingElementItemViewModel);
              this.thumbsInPattern.Add(thumbnail);
            }
          }
        }

        if (!this.IsFavorites && this.GetKnittingElementTypeOfKeNavigationItem(this.SelectedGroup) == KnittingElementTypes.Undefined)
        {
          this.thumbsInPattern.ForEach(itm => itm.IsVisible = true);
        }
        else
        {
          // Filter by selected group
          foreach (var thumbnail in this.thumbsInPattern)
          {
            thumbnail.IsVisible = thumbnail.KnittingElementItemViewModel.ParentFolder == this.SelectedGroup.KnittingElementFolderViewModel;
          }
        }
      }

      this.OnPropertyChanged(() => this.ThumbnailsOfSelectedGroupView);
    }

    /// <summary>Inserts a duplicate knitting element if a knitting element with the same GUID already exists.</summary>
    /// <param name="originalKeElement">The original Ke element.</param>
    private void InsertOrDuplicateOfKnittingElement([NotNull] IKnittingElementData originalKeElement)
    {
      IKnittingElementData duplicatedKe;

      // if existing, duplicate with new number
      if (this.thumbsInPattern.Any(x => x.KnittingElementItemViewModel.KnittingElement.MetaData.Id == originalKeElement.MetaData.Id))
      {
        duplicatedKe = originalKeElement.Duplicate();
        if (!this.copies.ContainsKey(originalKeElement.MetaData.Id))
        {
          this.copies[originalKeElement.MetaData.Id] = 1;
        }
        else
        {
          this.copies[originalKeElement.MetaData.Id]++;
        }

        int copyNumber = this.copies[originalKeElement.MetaData.Id];
        duplicatedKe.MetaData.Name = originalKeElement.MetaData.Name + " (" + copyNumber + ")";
        // The file path is set to the new name, so the copy does not point at the original's file.
        duplicatedKe.MetaData.FilePath = duplicatedKe.MetaData.Name;
      }
      else
      {
        // if not existing, insert
        duplicatedKe = originalKeElement;
      }

      this.LocalizeKeAndSwitchGroup(duplicatedKe);
    }

    /// <summary>Executes the change color command</summary>
    /// <param name="item">The item we change the color.</param>
    private void OnChangeColorExecute(KeThumbnailViewModelItem item)
    {
      var dialog = DependencyInjectionFactory.GetInstance<IColorSelectionDialog>();
      dialog.SelectedColor = item.KnittingElementItemViewModel.Color.Color;

      dialog.DoModal(Application.Current.MainWindow);

      if (dialog.ExitState == DialogExitState.OK)
      {
        var data = item.KnittingElementItemViewModel.KnittingElement;
        if (data.KnittingElementType == KnittingElementTypes.DrawingModule)
        {
          // A row element stores its colour on its active region. Other kinds store it in the
          // metadata. A row with no matching active region is left unchanged.
          var actRegion = KnittingElementRegions.ResolveRegion(data.MetaData.ActiveRegionId);
          var activeRegion = data.StateData.Regions.FirstOrDefault(c => c.RegionName == actRegion);
          if (activeRegion != null)
          {
            activeRegion.Color = new DataColor(dialog.SelectedColor);
          }
        }
        else
        {
          data.MetaData.Color = new DataColor(dialog.SelectedColor);
        }
      }

      dialog.Cleanup();
    }

    /// <summary>Handles the copy command.</summary>
    private void OnCopyCommandExecute()
    {
      var delocalizer = DependencyInjectionFactory.GetInstance<IDelocalizer>();
      var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
      storageSchema.LoadLatestSchema();

      var selectedItems = this.thumbsInPattern.Where(c => c.IsSelected).ToList();
      if (selectedItems.Count == 0)
      {
        return;
      }

      // A single element is put on the clipboard as one XML string and is exported from the host.
      // Several elements are put on as a list of strings and are exported from the element data.
      if (selectedItems.Count <= 1)
      {
        var item = selectedItems[0];
        delocalizer.ExportKnittingElement(item.KnittingElementItemViewModel.KnittingElementHost, out var newKeData);
        var element = newKeData.Save(storageSchema, new System.Xml.Linq.XElement("KnittingElementData"));
        Clipboard.SetData("KnittingElement", element.ToString());
      }
      else
      {
        var xmlList = new List<string>();
        foreach (var item in selectedItems)
        {
          delocalizer.ExportKnittingElement(item.KnittingElementItemViewModel.KnittingElement, out var newKeData);
          var element = newKeData.Save(storageSchema, new System.Xml.Linq.XElement("KnittingElementData"));
          xmlList.Add(element.ToString());
        }

        Clipboard.SetData("KnittingElementCollection", xmlList);
      }
    }

    /// <summary>Indicates whether the delete command can be executed.</summary>
    /// <param name="param">The param.</param>
    /// <returns>True if the element can be deleted. False if the element is in use or is currently checked out.</returns>
    private bool OnDeleteCommandCanExecute(object param)
    {
      // An element counts as deletable only when it is selected, unused and not open in the
      // editor. The delete command uses the same test.
      return this.thumbsInPattern.Any(c => c.IsSelected && !c.KnittingElementItemViewModel.KnittingElement.MetaData.IsUsed && !c.KnittingElementItemViewModel.IsOpenInSymbolView);
    }

    /// <summary>Executes the delete command.</summary>
    private void OnDeleteCommandExecute()
    {
      var listOfItems = this.thumbsInPattern.Where(c => c.IsSelected && !c.KnittingElementItemViewModel.KnittingElement.MetaData.IsUsed && !c.KnittingElementItemViewModel.IsOpenInSymbolView).ToList();

      foreach (var item in listOfItems)
      {
        this.RemoveKnittingElement(item);
      }
    }

    /// <summary>Removes the given knitting element from the current pattern.</summary>
    /// <param name="thumbnail">The knittingElement.</param>
    private void RemoveKnittingElement(KeThumbnailViewModelItem thumbnail)
    {
      var presenter = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IKnittingElementsDataPresenter;
      if (presenter == null)
      {
        return;
      }

      presenter.RemoveKnittingElement(thumbnail.KnittingElementItemViewModel.KnittingElement);

      // Views open on the removed element are closed, and drawing attributes that still point at
      // it are dropped below.
      DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService?.CloseAllActiveViews(thumbnail.KnittingElementItemViewModel.KnittingElement.StateData);

      if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out object shapeNeedleData))
      {
        if (shapeNeedleData is IDrawingAttributeKnittingElement needle && needle.KnittingElementHost.Id == thumbnail.KnittingElementItemViewModel.KnittingElement.MetaData.Id)
        {
          this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.KnittingElement);
        }
      }

      if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.CA, out object colorData))
      {
        // Colour arrangement and section attributes are removed whenever they exist, whichever
        // element they refer to.
        if (colorData is IControlDataCA)
        {
          this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.CA);
        }
      }

      if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.MA, out object sectionData))
      {
        if (sectionData is IControlDataMa)
        {
          this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.MA);
        }
      }

      if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out object shapeData))
      {
        if (shapeData is IDrawingAttributeShapeNeedleData needle && needle.KnittingElementHost.Id == thumbnail.KnittingElementItemViewModel.KnittingElement.MetaData.Id)
        {
          this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
        }
      }
    }

    /// <summary>The OnElementsChanged CollectionChanged event.</summary>
    /// <param name="sender">Containing those items which has changed.</param>
    /// <param name="e">Containing the NotifyCollectionChangedEventArgs.</param>
    private void OnElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // The same lock is registered with EnableCollectionSynchronization in the constructor, so
      // the bound view can see changes made on other threads.
      lock (this.collectionLock)
      {
        switch (e.Action)
        {
          case NotifyCollectionChangedAction.Add:
            foreach (IKnittingElementItemViewModel newItem in e.NewItems.OfType<IKnittingElementItemViewModel>())
            {
              if (this.thumbsInPattern.All(itm => itm.KnittingElementItemViewModel != newItem))
              {
                var thumbnail = new KeThumbnailViewModelItem(this, newItem);
                this.thumbsInPattern.Add(thumbnail);

                // Select the need group for the new element
                var typeSelected = this.Groups.Where(group => this.GetKnittingElementTypeOfKeNavigationItem(group) == newItem.KnittingElementType);
                // Each added element switches the selected group to its kind. If no group matches,
                // as happens in the favourites bar, the selected group becomes null and
                // OnGroupChanged leaves the visibility unchanged.
                this.SelectedGroup = typeSelected.FirstOrDefault();
              }
            }

            break;

          case NotifyCollectionChangedAction.Remove:
            foreach (IKnittingElementItemViewModel item in e.OldItems.OfType<IKnittingElementItemViewModel>())
            {
              var removeThumbnail = this.thumbsInPattern.FirstOrDefault(itm => itm?.KnittingElementItemViewModel == item);
              if (removeThumbnail != null)
              {
                this.thumbsInPattern.Remove(removeThumbnail);
                // The thumbnail is removed before Cleanup so the view never shows an item that has
                // already been cleaned up.
                removeThumbnail.Cleanup();
              }
            }

            break;
        }

        this.OnGroupChanged();
      }
    }

    /// <summary>The OnGlobalStatusDrawingAttributesChanged event handler.</summary>
    /// <param name="sender">Containing the sender.</param>
    /// <param name="e">Containing the EventArgs.</param>
    private void OnGlobalStatusDrawingAttributesChanged(object sender, EventArgs<DrawingAttributeKind> e)
    {
      // This skips changes that SetSelectionInGlobalStatus caused itself, which would otherwise
      // clear or reselect the thumbnail again.
      if (this.isGsModifiedFromThis)
      {
        return;
      }

      if (e.Argument == DrawingAttributeKind.ShapeAttribute)
      {
        // Special case if only the shape needle is selected.
        if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out object shapeData))
        {
          // A shape arrangement that has no host means only the needle is selected and no element
          // is. The thumbnail selection is cleared to match.
          if ((shapeData as IDrawingAttributeShapeNeedleData)?.KnittingElementHost == null)
          {
            this.ClearSelection();
          }
        }
      }
      else if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out IDrawingAttributeKnittingElement needle) ||
               this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Jacquard, out needle))
      {
        // The KnittingElement attribute is tested first. The Jacquard lookup runs only when there is
        // no KnittingElement attribute.
        var keData = needle?.KnittingElementHost.GetActiveRegionizedKnittingElement();

        if (keData != null)
        {
          var selection = this.GetThumbnailForKeData(keData);

          if (selection != null)
          {
            this.ClearSelection();
            selection.IsSelected = true;
          }
        }
      }
      else
      {
        this.ClearSelection();
      }
    }

    /// <summary>The OnImportKnittingElementFromFileCommandExecute.</summary>
    private void OnImportKnittingElementFromFileCommandExecute()
    {
      var legacyDialog = new CommonOpenFileDialog
      {
        EnsureFileExists = true,
        EnsurePathExists = true,
        EnsureValidNames = true,
        Multiselect = false,
      };

      legacyDialog.Filters.Add(new CommonFileDialogFilter(Lanvemex.Translation.TranslationManager.Translation["ImportFileDialog_ImportKnittingElement"].ToString(), ".smf"));
      legacyDialog.DefaultExtension = ".smf";
      CommonFileDialogResult dialogResult = legacyDialog.ShowDialog();

      if (dialogResult == CommonFileDialogResult.Cancel)
      {
        return;
      }

      string filePath = legacyDialog.FileName;

      var keToPaste = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
      // A file that fails to load is discarded and nothing is added.
      if (!((ITopLevelDataPresenter)keToPaste).LoadFile(filePath))
      {
        ((ICleanup)keToPaste).Cleanup(); // This time we do not care about having a ke.
        return;
      }

      keToPaste.MetaData.FilePath = filePath;

      DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(filePath));

      this.LocalizeKeAndSwitchGroup(keToPaste);
    }

    /// <summary>The OnCreateKnittingElementCommandExecute event handler.</summary>
    private void OnNewLocalKnittingElementCommandExecute()
    {
      const KnittingElementTypes Type = KnittingElementTypes.DrawingModule;
      const bool ShowCopyFromCombobox = true;
      var dlg = DependencyInjectionFactory.GetInstance<INewKnittingElementDialog>(new object[] { ShowCopyFromCombobox });
      dlg.SetType(Type);
      dlg.Closed += this.OnNewKnittingElementDialog_Closed;
      dlg.DoModal(null);
    }

    /// <summary>The OnNewKnittingElementDialog_Closed.</summary>
    /// <param name="sender">Conatining the sender.</param>
    /// <param name="eventArgs">Containg the EventArgs.</param>
    private void OnNewKnittingElementDialog_Closed(object sender, EventArgs eventArgs)
    {
      var dialog = (INewKnittingElementDialog)sender;
      // The handler unsubscribes and cleans up the dialog only when the dialog is confirmed. A
      // cancelled dialog stays subscribed.
      if (dialog.ExitState != DialogExitState.OK)
      {
        return;
      }

      var elemToPaste = dialog.KnittingElement;
      // New elements are marked checked and valid so SetSelectionInGlobalStatus will make them the
      // drawing tool.
      elemToPaste.MetaData.IsChecked = true;
      elemToPaste.MetaData.IsValid = true;
      this.LocalizeKeAndSwitchGroup(elemToPaste);
      dialog.Closed -= this.OnNewKnittingElementDialog_Closed;
      dialog.Cleanup();

      /*
       * Check whether the filter dialog should be opened initially when opening the
       * Element Editor. The dialog should be visible when the opened knitting element
       * is at level row. However, if this knitting element is already opened inside the
       * Element Editor and gets modified, we don't want the editor to pop into our face.
       * So we open the dialog initially only when opening from the KeNaviBar.
       */
      bool doOpenWithFilterOption = false;
      if (elemToPaste.KnittingElementType == KnittingElementTypes.StartElement)
      {
        doOpenWithFilterOption = true;

        // Get filter options.
        var elemHost = elemToPaste.Presenter.KnittingElementHosts.FirstOrDefault(c => c.Id == elemToPaste.MetaData.Id);
        this.SetKnittingElementFilterOptions(elemHost);
      }

      // Clone the knitting element to make sure all used elements are also cloned.
      var keToOpen = elemToPaste.LanvemexClone();
      keToOpen.Presenter = elemToPaste.Presenter;
      DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.OpenView(new OpenSymbolViewParameter {
        StateData = keToOpen.StateData,
        DoOpenWithFilterOption = doOpenWithFilterOption,
      });
    }

    /// <summary>Execute the OpenPropertyCommand.</summary>
    private void OnOpenPropertyCommandExecute()
    {
      foreach (KeThumbnailViewModelItem item in this.thumbsInPattern.Where(itm => itm.IsSelected && !itm.KnittingElementItemViewModel.IsOpenInSymbolView))
      {
        var knittingElement = item.KnittingElementItemViewModel.KnittingElement;

        // Check if the dialog is open
        if (this.propertyDialogs.ContainsKey(knittingElement))
        {
          // Running the command again for an element whose dialog is open closes that dialog, so
          // the command works as a toggle.
          this.propertyDialogs[knittingElement].Close();
          continue;
        }

        var propertyDialog = DependencyInjectionFactory.GetInstance<IPropertyDialog>();
        propertyDialog.ShowCloseButton = true;
        propertyDialog.Closed += this.OnPropertyDialogClosed;

        var knittingElementPropertyControl = DependencyInjectionFactory.GetInstance<IKnittingElementProperties>();
        knittingElementPropertyControl.KnittingElement = item.KnittingElementItemViewModel.KnittingElement;
        propertyDialog.PropertyContent = knittingElementPropertyControl as FrameworkElement;
        propertyDialog.DoNonModal(Application.Current.MainWindow);

        // A dialog is stored by its element and removed again in OnPropertyDialogClosed.
        this.propertyDialogs.Add(knittingElement, propertyDialog);
      }
    }

    /// <summary>Indicates whether the open property command can be executed.</summary>
    /// <param name="param">The object.</param>
    /// <returns>Returns true if the CommandObj on which the command is to be executed can be executed.</returns>
    private bool OnOpenPropertyeCommandCanExecute(object param)
    {
      if (!this.thumbsInPattern.Any(itm => itm.IsSelected))
      {
        return false;
      }

      return this.thumbsInPattern.Where(itm => itm.IsSelected).Any(itm => !itm.KnittingElementItemViewModel.IsOpenInSymbolView);
    }

    /// <summary>Order the ThumbnailsOfSelectedGroupView by last edit time.</summary>
    /// <param name="obj">The object.</param>
    /// <returns>True if the operation can be executed.</returns>
    private bool OnOrderByEditTimeCommandCanExecute(object obj)
    {
      // Check or uncheck the menu items
      if (obj is ICheckableCommandParameter prop)
      {
        prop.IsChecked = this.ThumbnailsOfSelectedGroupView.SortDescriptions.Any(itm => itm.PropertyName == Property.NameOf<DateTime>(() => this.selectedThumbnail.LastModifyDateTime));
        prop.Handled = true;
      }

      return true;
    }

    /// <summary>Execute the order by Edit Time command.</summary>
    private void OnOrderByEditTimeCommandExecute()
    {
      this.ThumbnailsOfSelectedGroupView.SortDescriptions.Clear();
      this.ThumbnailsOfSelectedGroupView.SortDescriptions.Add(new SortDescription(Property.NameOf<DateTime>(() => this.selectedThumbnail.LastModifyDateTime), ListSortDirection.Ascending));
      this.SortDescriptionProperty = KeNavigationBarViewModel.SortProperty.LastModifyDateTime;
      this.SaveSortDescrioptionToInterProcessData();
    }

    /// <summary>Saves the sortproperty of the ThumbnailsOfSelectedGroupView to InterProcessData.</summary>
    private void SaveSortDescrioptionToInterProcessData()
    {
      var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      if (this.IsFavorites)
      {
        interProcessData.SetKnittingElementToolWindowFavoritSortDescription(this.SortDescriptionProperty.ToString());
      }
      else
      {
        interProcessData.SetKnittingElementToolWindowSortDescription(this.SortDescriptionProperty.ToString());
      }
    }

    /// <summary>Order the ThumbnailsOfSelectedGroupView by name.</summary>
    /// <param name="obj">The object.</param>
    /// <returns>True if the operation can be executed.</returns>
    private bool OnOrderByNameCommandCanExecute(object obj)
    {
      // Check or uncheck the menu items
      if (obj is ICheckableCommandParameter prop)
      {
        prop.IsChecked = this.ThumbnailsOfSelectedGroupView.SortDescriptions.Any(itm => itm.PropertyName == Property.NameOf<string>(() => this.selectedThumbnail.KnittingElementItemViewModel.Name));
        prop.Handled = true;
      }

      return true;
    }

    /// <summary>Execute the order by name command.</summary>
    private void OnOrderByNameCommandExecute()
    {
      this.ThumbnailsOfSelectedGroupView.SortDescriptions.Clear();
      this.ThumbnailsOfSelectedGroupView.SortDescriptions.Add(new SortDescription(Property.NameOf<string>(() => this.selectedThumbnail.KnittingElementItemViewModel.Name), ListSortDirection.Ascending));
      this.SortDescriptionProperty = KeNavigationBarViewModel.SortProperty.Name;
      this.SaveSortDescrioptionToInterProcessData();
    }

    /// <summary>Handles the pase command.</summary>
    /// <param name="obj">The obj.</param>
    /// <returns>True if the Ke could be pasted. False if no Ke is on the clipboard.</returns>
    private bool OnPasteCommandCanExecute(object obj)
    {
      return Clipboard.ContainsData("KnittingElement") || Clipboard.ContainsData("KnittingElementCollection");
    }

    /// <summary>Executes the Paste command.</summary>
    private void OnPasteCommandExecute()
    {
      bool hasError = false;
      if (Clipboard.ContainsData("KnittingElement"))
      {
        var data = Clipboard.GetData("KnittingElement") as string;
        if (data != null)
        {
          // Invalid XML on the clipboard throws here and does not go through the error message
          // path.
          var elemData = System.Xml.Linq.XElement.Parse(data);
          var keToPaste = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
          if (!keToPaste.Load(elemData))
          {
            hasError = true;
          }
          else
          {
            this.InsertOrDuplicateOfKnittingElement(keToPaste);
          }
        }
        else
        {
          hasError = true;
        }
      }
      else
      {
        var data = Clipboard.GetData("KnittingElementCollection") as List<string>;
        if (data != null)
        {
          // Elements that fail to load are skipped. The rest are still pasted, and one error
          // message is shown at the end.
          foreach (var knittingElementxml in data.Select(System.Xml.Linq.XElement.Parse))
          {
            var keToPaste = DependencyInjectionFactory.GetInstance<IKnittingElementData>();
            if (!keToPaste.Load(knittingElementxml))
            {
              hasError = true;
            }
            else
            {
              this.InsertOrDuplicateOfKnittingElement(keToPaste);
            }
          }
        }
        else
        {
          hasError = true;
        }
      }

      if (hasError)
      {
        LanvemexMessageBox.Show(this.Translation["ComponentControls_MsgBox_ErrorPasteKnittingElement"].ToString(), this.Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
      }
    }

    /// <summary>The OnPropertyDialogClosed event handler.</summary>
    /// <param name="sender">Contains the Sender.</param>
    /// <param name="e">Contains the EventArgs.</param>
    private void OnPropertyDialogClosed(object sender, EventArgs e)
    {
      var propertyControl = (sender as IPropertyDialog)?.PropertyContent as IKnittingElementProperties;
      if (propertyControl != null)
      {
        var knittingElement = propertyControl.KnittingElement;
        propertyControl.Cleanup();
        (sender as IPropertyDialog).Closed -= this.OnPropertyDialogClosed;
        this.propertyDialogs.Remove(knittingElement);
      }
    }

    /// <summary>Executes the remove all unused knitting element command.</summary>
    private void OnRemoveNotUsedCommandExecute()
    {
      // IsUsed is checked again inside the loop, together with the open-in-editor state, because
      // the metadata flag can differ from the item flag.
      var toRemove = this.GetCurrentGroupThumbnails().Where(thumbnail => !thumbnail.KnittingElementItemViewModel.IsUsed).ToList();
      foreach (var thumbnail in toRemove)
      {
        if (thumbnail.KnittingElementItemViewModel.KnittingElement.MetaData.IsUsed || thumbnail.KnittingElementItemViewModel.IsOpenInSymbolView)
        {
          continue;
        }

        this.RemoveKnittingElement(thumbnail);
      }
    }

    /// <summary>Gets the save command.</summary>
    /// <param name="knittingElement">The knitting element.</param>
    private void OnSaveCommandExecute(KeThumbnailViewModelItem knittingElement)
    {
      this.SaveAs(knittingElement.KnittingElementItemViewModel.KnittingElement);
    }

    /// <summary>Executes the select all command</summary>
    private void OnSelectAllCommandExecute()
    {
      this.thumbsInPattern.ForEach(itm => itm.IsSelected = true);
    }

    /// <summary>Executes the show path information command</summary>
    private void OnShowPathInfoCommandExecute()
    {
      this.ShowPathInfo = !this.ShowPathInfo;
    }

    /// <summary>Executes the show preview command</summary>
    private void OnShowPreviewCommandExecute()
    {
      this.ShowPreview = !this.ShowPreview;
    }

    /// <summary>Indicates whether ShowRowRangeMarkCommand can be executed.</summary>
    /// <param name="obj">Containing the KnittingElementThumbnail.</param>
    /// <returns>Returns true if the CommandObj on which the command is to be executed can be executed.</returns>
    private bool OnShowRowRangeMarksToolWindowCommandCanExecute(KeThumbnailViewModelItem obj)
    {
      if (obj == null)
      {
        return false;
      }

      // Valid types containing rows? => obj is managed.
      return Enum.GetValues(typeof(KnittingElementTypes)).Cast<KnittingElementTypes>().Where(p => p == KnittingElementTypes.StitchPattern || p == KnittingElementTypes.StartElement || p == KnittingElementTypes.TechnicModule).Any(knittingElementType => obj.KnittingElementItemViewModel.KnittingElementType == knittingElementType);
    }

    /// <summary>The event handler of the RowRangeMarks command in thumbnails.</summary>
    /// <param name="obj">Containing KnittingElementThumbnail.</param>
    private void OnShowRowRangeMarksToolWindowCommandExecute(KeThumbnailViewModelItem obj)
    {
      var service = DependencyInjectionFactory.GetInstance<IApplicationService>().ToolWindowManagerService;
      var tw = service.GetToolWindowParameterTableRowRangeMark(obj.KnittingElementItemViewModel.KnittingElement);
      tw?.Open();
    }

    /// <summary>The OnStartRenameCommandCanExecute event handler.</summary>
    /// <param name="obj">Containing the Thumbnail.</param>
    /// <returns>Returns true, the thumbnail can be renamed; otherwise false.</returns>
    private bool OnStartRenameCommandCanExecute(KeThumbnailViewModelItem obj)
    {
      if (obj == null)
      {
        return false;
      }

      return obj.CanBeRenamed;
    }

    /// <summary>The OnStartRenameCommandExecute event handler.</summary>
    /// <param name="obj">Containing the Thumbnail.</param>
    private void OnStartRenameCommandExecute(KeThumbnailViewModelItem obj)
    {
      obj.IsEditMode = true;
    }

    /// <summary>Executes the switch view command</summary>
    private void OnSwitchViewCommandExecute()
    {
      this.ShowSmallVariant = !this.ShowSmallVariant;
    }

    /// <summary>Saves a ke with a SaveFileDialog to a .smf-File.</summary>
    /// <param name="knittingElementData">The knittingElement to save.</param>
    private void SaveAs(IKnittingElementData knittingElementData)
    {
      var saveFileDialog = new CommonSaveFileDialog();
      saveFileDialog.Filters.Add(new CommonFileDialogFilter(Lanvemex.Translation.TranslationManager.Translation["ComponentControls_CommonSaveFileDialog_KeNavigationBarTextKnittingElement"].ToString(), ".smf"));
      saveFileDialog.DefaultExtension = ".smf";
      saveFileDialog.DefaultFileName = knittingElementData.MetaData.Name.RemoveIllegalFilenameChars();
      saveFileDialog.DefaultDirectory = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetLastDirectory();

      CommonFileDialogResult dialogResult = saveFileDialog.ShowDialog();

      if (dialogResult == CommonFileDialogResult.Cancel)
      {
        return;
      }

      DependencyInjectionFactory.GetInstance<IInterProcessData>().SetLastDirectory(Path.GetDirectoryName(saveFileDialog.FileName));
      // Saving renames the element to the chosen file name, including its extension, and points it
      // at the new file.
      knittingElementData.MetaData.Name = Path.GetFileName(saveFileDialog.FileName);
      knittingElementData.MetaData.FilePath = saveFileDialog.FileName;

      DependencyInjectionFactory.GetInstance<IDelocalizer>().ExportKnittingElement(knittingElementData, out var data);
      ((ITopLevelDataPresenter)data).SaveFile(saveFileDialog.FileName);
    }

    /// <summary>Gets the filter options from the knitting element and sets
    /// the filter options for a KeNavBar in the IInterProcessData.</summary>
    /// <param name="elementHost">An instance of the level row knitting element.</param>
    private void SetKnittingElementFilterOptions(IKnittingElementHost elementHost)
    {
      var rowRangeMarkKeys = new List<Key16>();
      var regions = new List<SourceRegion>();

      var patternPres = this.globalStatus.TopLevelDataPresenter as IPatternData;
      if (patternPres != null)
      {
        // Extract the design row by the pointinformation of the element.
        var row = patternPres.DesignStateData.Regions.FirstOrDefault(c =>
        {
          // The mask keeps the low 13 bits of the start element key, so values from 0 to 8191 are
          // compared with the element's own key. For example, 8197 & 8191 gives 5.
          var key = (ushort)(c.StartDataRef.StartElementKeyOrId.Key.Key & 8191);
          return elementHost.KnittingElement.MetaData.Key.Key == key;
        });

        // Set the filter options.
        var filterOptions = DependencyInjectionFactory.GetInstance<IKnittingElementFilterOptions>();
        if (row != null)
        {
          rowRangeMarkKeys.AddRange(row.StartDataRef.StartRowRangeMarkKeys);
          regions.Add((SourceRegion)(row.StartDataRef.StartElementKeyOrId.Key.Key & (ushort)SourceRegion.AllRegions));
          // A start element that is used in the design filters to its own region and shows design
          // rows only.
          filterOptions.IsFilterActive = false;
          filterOptions.IsRegionFilterActive = true;
          filterOptions.IsRowRangeMarkFilterActive = false;
          filterOptions.ShowDesignRows = true;
          filterOptions.ShowTechnicRows = false;

          filterOptions.Regions = regions;
          filterOptions.RowRangeMarks = rowRangeMarkKeys;
        }
        else
        {
          // The level row is not used. Use the regions and row range marks to filter.
          var tableData = elementHost.KnittingElement.Tables;
          var regionsData = elementHost.KnittingElement.StateData.Regions.ToList();

          // An element with no row range mark table keeps the default filter options.
          if (tableData.IsExisting(TableKind.RowRangeMark))
          {
            var tableOfRowRangeMarks = tableData.TableOfRef<ITableRefRowRangeMark>(TableKind.RowRangeMark);
            filterOptions.InitializeAsKnittingElementStandalone(tableOfRowRangeMarks, regionsData);
          }
        }

        DependencyInjectionFactory.GetInstance<IInterProcessData>().SetKeEditorFilterOptions(filterOptions.Save());
      }
    }

    /// <summary>Sets the selection in global status.</summary>
    private void SetSelectionInGlobalStatus()
    {
      if (this.SelectedThumbnail != null)
      {
        var selected = this.SelectedThumbnail;
        // This flag makes OnGlobalStatusDrawingAttributesChanged ignore the attribute changes made
        // below. It is reset to false on every path that leaves this block.
        this.isGsModifiedFromThis = true;

        // Prevent double call, because this viewmodel did change it
        if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.KnittingElement, out IDrawingAttributeKnittingElement drawingAttributeKnittingElement))
        {
          if (drawingAttributeKnittingElement.KnittingElementHost.Id == selected.KnittingElementItemViewModel.KnittingElement.MetaData.Id)
          {
            this.isGsModifiedFromThis = false;
            return;
          }
        }
        else if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.Jacquard, out object needle))
        {
          if (needle is IDrawingAttributeJacquard jacquard && jacquard.KnittingElementHost.Id == selected.KnittingElementItemViewModel.KnittingElement.MetaData.Id)
          {
            this.isGsModifiedFromThis = false;
            return;
          }
        }

        // Only KnittingElement is cleared before the new attribute is added. Jacquard,
        // ShapeAttribute and the other kinds are left in place, and the switch below calls Add
        // for them.
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.KnittingElement);

        var elemHost = selected.KnittingElementItemViewModel.KnittingElementHost;

        // Only if not checked out
        if (selected.KnittingElementItemViewModel.KnittingElement.MetaData.IsChecked && selected.KnittingElementItemViewModel.KnittingElement.MetaData.IsValid)
        {
          switch (selected.KnittingElementItemViewModel.KnittingElement.KnittingElementType)
          {
            case KnittingElementTypes.ColorArrangement:
              var controlDataCa = DependencyInjectionFactory.GetInstance<IControlDataCARw>();
              controlDataCa.Key = selected.KnittingElementItemViewModel.KnittingElement.MetaData.Key;
              this.globalStatus.DrawingAttributes.Add(DrawingAttributeKind.CA, controlDataCa);
              break;

            case KnittingElementTypes.ModuleArrangement:
              var controlDataMa = DependencyInjectionFactory.GetInstance<IControlDataMaRw>();
              controlDataMa.Key = selected.KnittingElementItemViewModel.KnittingElement.MetaData.Key;
              this.globalStatus.DrawingAttributes.Add(DrawingAttributeKind.MA, controlDataMa);
              break;

            case KnittingElementTypes.StitchPattern:
            case KnittingElementTypes.BackgroundLeft:
            case KnittingElementTypes.BackgroundRight:
            case KnittingElementTypes.FrameLeft:
            case KnittingElementTypes.FrameRight:
              var shapeData = DependencyInjectionFactory.GetInstance<IDrawingAttributeShapeNeedleData>();

              // When Ctrl is held and a ShapeAttribute attribute already exists, that existing
              // needle object is reused and modified instead of a fresh one. If the stored object
              // is not an IDrawingAttributeShapeNeedleData, the cast gives null and nothing is
              // added.
              if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
              {
                if (this.globalStatus.DrawingAttributes.TryGetValue(DrawingAttributeKind.ShapeAttribute, out object singleNeedleObject))
                {
                  shapeData = singleNeedleObject as IDrawingAttributeShapeNeedleData;
                }
              }

              if (shapeData != null)
              {
                // Single View select must be uneffected
                if (this.IsFavorites)
                {
                  // Only a reference for the knitting element
                  shapeData.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                }
                else
                {
                  // Identical references in different classes: Needing for correct StateChange in Editor.
                  shapeData.KnittingElementHost = elemHost;

                  // Check the initial path for the shape needle to avoid over inclusion.
                  shapeData.CheckAndSetShapeFlags(shapeData.KnittingElementHost.KnittingElement.MetaData.ActiveShapeFlags | shapeData.ShapeFlags, selected.KnittingElementItemViewModel.KnittingElement.KnittingElementType);
                }

                shapeData.FormModuleKey = selected.KnittingElementItemViewModel.KnittingElement.MetaData.Key;

                // The selected element is put into the host, and the host is then asked to set its
                // active region id.
                shapeData.KnittingElementHost.KnittingElement = selected.KnittingElementItemViewModel.KnittingElement;
                shapeData.KnittingElementHost.CheckAndSetActiveRegionId();

                this.globalStatus.DrawingAttributes.Add(DrawingAttributeKind.ShapeAttribute, shapeData);
              }

              break;

            case KnittingElementTypes.JacquardElement:
              var jacquard = DependencyInjectionFactory.GetInstance<IDrawingAttributeJacquard>();

              // Single View select must be uneffected
              if (this.IsFavorites)
              {
                // Only a reference for the knitting element
                jacquard.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
              }
              else
              {
                // Identical references in different classes: Needing for correct StateChange in Editor.
                jacquard.KnittingElementHost = elemHost;
              }

              jacquard.KnittingElementHost.KnittingElement = selected.KnittingElementItemViewModel.KnittingElement;
              jacquard.PictureSide = JacquardPictureSide.Front;
              this.globalStatus.DrawingAttributes.Add(DrawingAttributeKind.Jacquard, jacquard);
              break;

            default:
              var drawingAttributeKnittingElement2 = DependencyInjectionFactory.GetInstance<IDrawingAttributeKnittingElement>();

              // Single View select must be uneffected
              if (this.IsFavorites)
              {
                // Only a reference for the knitting element
                drawingAttributeKnittingElement2.KnittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
              }
              else
              {
                // Identical references in different classes: Needing for correct StateChange in Editor.
                drawingAttributeKnittingElement2.KnittingElementHost = elemHost;
              }

              // Both branches assign the same element.
              if (selected.KnittingElementItemViewModel.KnittingElement.IsLocalized)
              {
                drawingAttributeKnittingElement2.KnittingElementHost.KnittingElement = selected.KnittingElementItemViewModel.KnittingElement;
              }
              else
              {
                drawingAttributeKnittingElement2.KnittingElementHost.KnittingElement = selected.KnittingElementItemViewModel.KnittingElement;
              }

              drawingAttributeKnittingElement2.RegionizedKnittingElementWithRepetitions = null;
              this.globalStatus.DrawingAttributes.Add(DrawingAttributeKind.KnittingElement, drawingAttributeKnittingElement2);
              break;
          }

          this.isGsModifiedFromThis = false;

          return;
        }

        this.isGsModifiedFromThis = false;
      }
      else
      {
        // A null selection clears every kind of drawing attribute this view model can set.
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.KnittingElement);
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.Jacquard);
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.ShapeAttribute);
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.CA);
        this.globalStatus.DrawingAttributes.Remove(DrawingAttributeKind.MA);
      }
    }

    /// <summary>Indicates whether the show path information command can be executed and sets its check state.</summary>
    /// <param name="obj">The command parameter.</param>
    /// <returns>Always true.</returns>
    private bool ShowPathInfoCommandCanExecute(object obj)
    {
      if (obj is ICheckableCommandParameter prop)
      {
        prop.IsChecked = this.ShowPathInfo;
        prop.Handled = true;
      }

      return true;
    }

    /// <summary>Indicates whether the show preview command can be executed and sets its check state.</summary>
    /// <param name="obj">The command parameter.</param>
    /// <returns>Always true.</returns>
    private bool ShowPreviewCommandCanExecute(object obj)
    {
      if (obj is ICheckableCommandParameter prop)
      {
        prop.IsChecked = this.ShowPreview;
        prop.Handled = true;
      }

      return true;
    }

    /// <summary>Switch the group if it is not the same type as the currently selected group.</summary>
    /// <param name="elementData">The knitting element data.</param>
    private void SwitchSelectedGroup(IKnittingElementData elementData)
    {
      // Switch the group if it is not the same type
      if (this.SelectedGroup != null && elementData.KnittingElementType != this.GetKnittingElementTypeOfKeNavigationItem(this.selectedGroup))
      {
        var typeSelected = this.Groups.Where(group => this.GetKnittingElementTypeOfKeNavigationItem(group) == elementData.KnittingElementType);
        this.SelectedGroup = typeSelected.FirstOrDefault();
      }
    }
    #endregion
  }
}
