/*
 * Coordinates a breadcrumb folder navigator with a knitting element combo box and exposes the
 * result as one UnionKeyOrId. The constructor creates both children and subscribes to their change
 * events. Breadcrumb folder changes are turned into a combo FolderId and KeyOrId, while combo
 * changes refresh the thumbnail, and both paths end in OnSelectionChanged, which raises
 * SelectionChanged. Two flags are shared between the KeyOrId setter and the handlers:
 * blockSelectionChanged suppresses SelectionChanged while the breadcrumb is moved from code, and
 * doNotOpenComboBox keeps that move from opening the drop-down.
 */
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using JetBrains.Annotations;

namespace Lanvemex.Components.UI.UserControls
{
 public class KnittingElementSelectorViewModel : ViewModelBase
 {
  public event EventHandler<UnionKeyOrId?> SelectionChanged;
  private readonly KnittingElementBreadcrumbViewModel knittingElementBreadcrumbViewModel;
  private readonly KnittingElementComboBoxController knittingElementComboBoxController;
  /// <summary>
  /// True only while the KeyOrId setter moves the breadcrumb; while it is set, OnSelectionChanged
  /// raises nothing.
  /// </summary>
  private bool blockSelectionChanged;
  private bool isBreadcrumbVisible = true;
  /// <summary>
  /// Set by the KeyOrId setter so that a folder change it causes does not open the drop-down;
  /// OnSelectedFolderChanged clears it once it has been honoured, and the setter clears it again
  /// afterwards.
  /// </summary>
  private bool doNotOpenComboBox;

  public KnittingElementSelectorViewModel()
  {
   this.OpenKeExplorerCommand = new ActionCommand(this.OnOpenKeExplorerCommandExecute);
   this.knittingElementBreadcrumbViewModel = new KnittingElementBreadcrumbViewModel();
   this.KnittingElementBreadcrumbViewModel.SelectedFolderChanged += this.OnSelectedFolderChanged;
   this.knittingElementComboBoxController = new KnittingElementComboBoxController();
   // Init runs before the handler is attached, so any change it makes does not reach
   // OnSelectedKeChanged.
   this.KnittingElementComboBoxController.Init();
   this.KnittingElementComboBoxController.SelectedKnittingElementChanged += this.OnSelectedKeChanged;
  }

  public IList<KnittingElementSubTypes> AllowedKnittingElementSubTypes
  {
   get
   {
    return this.KnittingElementComboBoxController.Configuration.AllowedKnittingElementSubTypes;
   }
   set
   {
    this.KnittingElementComboBoxController.Configuration.AllowedKnittingElementSubTypes = value;
   }
  }

  public IList<KnittingElementTypes> AllowedKnittingElementTypes
  {
   get
   {
    return this.KnittingElementComboBoxController.Configuration.AllowedKnittingElementTypes;
   }
   set
   {
    this.KnittingElementComboBoxController.Configuration.AllowedKnittingElementTypes = value;
   }
  }

  /// <summary>
  /// Set <c>true</c> to let the M1 folder appears.
  /// </summary>
  public bool CanAddM1Folder
  {
   get
   {
    return this.KnittingElementComboBoxController.CanAddM1Folder;
   }
   set
   {
    this.KnittingElementComboBoxController.CanAddM1Folder = value;
   }
  }

  public Guid CurrentFolderId
  {
   get
   {
    // Takes the last slash-separated segment as the Guid: for a path of two Guids joined by '/',
    // the second Guid is returned. A trailing slash or a last segment that is not a Guid makes the
    // Guid constructor throw a FormatException.
    return new Guid(this.CurrentFolderPath.Split('/').Last());
   }
  }

  /// <summary>
  /// The path to the currently shown path on the ui.
  /// 
  /// Lately this has been appended guids in a chain, seperated by slashes.
  /// </summary>
  public string CurrentFolderPath
  {
   get { return this.KnittingElementBreadcrumbViewModel.CurrentFolderPath; }
   set { this.KnittingElementBreadcrumbViewModel.CurrentFolderPath = value; }
  }

  public Brush CurrentThumbnail
  {
   get
   {
    // With no selected element the brush is transparent, never null.
    if (this.KnittingElementComboBoxController != null
        && this.SelectedKnittingElement != null)
    {
     return new ImageBrush(this.SelectedKnittingElement.KnittingElementItemViewModel.ThumbnailImage);
    }
    return new SolidColorBrush(Colors.Transparent);
   }
  }

  /// <summary>
  /// The ID of the folder that is selected\shown on ComboBox.
  /// </summary>
  public Guid FolderId
  {
   get
   {
    return this.knittingElementComboBoxController.FolderId;
   }
   set
   {
    // The combo is updated first, then the breadcrumb is moved to the same folder so both show it.
    this.knittingElementComboBoxController.FolderId = value;
    this.knittingElementBreadcrumbViewModel.DisplayFolder((UnionKeyOrId)value);
   }
  }
  public bool IsBreadcrumbVisible
  {
   get
   {
    return this.isBreadcrumbVisible;
   }
   set
   {
    this.isBreadcrumbVisible = value;
    OnAutoPropertyChanged();
   }
  }

  public bool IsKnittingElementFromDataBase
  {
   // A null selection counts as not coming from the database.
   get { return this.KeyOrId?.IsId ?? false; }
  }

  /// <summary>
  /// The seleced knittingelement as expressed in the internal persistence.
  /// </summary>
  public UnionKeyOrId? KeyOrId
  {
   get
   {
    return this.KnittingElementComboBoxController.KeyOrId;
   }
   set
   {
    // An equal value returns early, so no flag changes and no thumbnail notification is raised.
    if (this.KeyOrId != value)
    {
     this.blockSelectionChanged = true;
     this.doNotOpenComboBox = true;
     // Only the breadcrumb follows the new value here. An Id is shown directly as a folder. A key
     // is resolved to its view model and shown by its metadata Id only when that element is
     // firmware; any other key leaves the breadcrumb where it is.
     if (value != null)
     {
      if (value.Value.IsId)
      {
       this.knittingElementBreadcrumbViewModel.DisplayFolder(value.Value);
      }
      else
      {
       var vm = ViewModel.Factory.GetKnittingElementViewModel().GetKnittingElementViewModel(value.Value);
       if (vm != null
           && vm.IsFirmware)
       {
        this.knittingElementBreadcrumbViewModel.DisplayFolder((UnionKeyOrId)vm.KnittingElement.MetaData.Id);
       }
      }
     }
     // The block is lifted before the combo gets the value, so the combo assignment can still lead
     // to SelectionChanged, while doNotOpenComboBox stays set until after it.
     this.blockSelectionChanged = false;
     this.KnittingElementComboBoxController.KeyOrId = value;
     this.doNotOpenComboBox = false;

     this.OnPropertyChanged(() => this.CurrentThumbnail);
    }
   }
  }

  public KnittingElementBreadcrumbViewModel KnittingElementBreadcrumbViewModel
  {
   get
   {
    return this.knittingElementBreadcrumbViewModel;
   }
  }

  public KnittingElementComboBoxController KnittingElementComboBoxController
  {
   get
   {
    return this.knittingElementComboBoxController;
   }
  }

  /// <summary>
  /// The last database folder that as selected *inside*
  /// the current folder navigation state, or the last folder.
  /// </summary>
  public Guid LastDataBaseFolder
  {
   get
   {
    return this.KnittingElementBreadcrumbViewModel.LastDataBaseFolder;
   }
   set
   {
    this.KnittingElementBreadcrumbViewModel.LastDataBaseFolder = value;
   }
  }

  public string LastDataBaseFolderString
  {
   get { return this.KnittingElementBreadcrumbViewModel.LastDataBaseFolderString; }
   set { this.KnittingElementBreadcrumbViewModel.LastDataBaseFolderString = value; }
  }

  public ActionCommand OpenKeExplorerCommand { get; private set; }

  [CanBeNull]
  public IKnittingElementSelectionItemViewModel SelectedKnittingElement
  {
   get { return this.KnittingElementComboBoxController.SelectedKnittingElement; }
  }

  public Guid VisibleRootId
  {
   get
   {
    return this.KnittingElementBreadcrumbViewModel.VisibleRootId;
   }
   set
   {
    this.KnittingElementBreadcrumbViewModel.VisibleRootId = value;
    // The root is written to both children so the breadcrumb and the combo's directory changes use
    // the same root.
    this.KnittingElementComboBoxController.Configuration.ChangeDirectoryVisibleRootId = value;
   }
  }
  #region Configuration

  public bool IsAutomaticAllowed
  {
   get => this.KnittingElementComboBoxController.Configuration.IsAutomaticAllowed;
   set => this.KnittingElementComboBoxController.Configuration.IsAutomaticAllowed = value;
  }

  #endregion

  public override void Cleanup()
  {
   base.Cleanup();
   // Both handlers are detached before the children clean up, so their events no longer call back
   // into this instance.
   if (this.KnittingElementBreadcrumbViewModel != null)
   {
    this.KnittingElementBreadcrumbViewModel.SelectedFolderChanged -= this.OnSelectedFolderChanged;
    this.KnittingElementBreadcrumbViewModel.Cleanup();
   }

   if (this.KnittingElementComboBoxController != null)
   {
    this.KnittingElementComboBoxController.SelectedKnittingElementChanged -= this.OnSelectedKeChanged;
    this.KnittingElementComboBoxController.Cleanup();
   }
  }

  /// <summary>
  /// If the child viewmodel does its stuff, we will not care here.
  /// </summary>
  public void LoadFolder()
  {
   // Acts only when a selection exists and is empty; combo and breadcrumb then both fall back to
   // LastDataBaseFolder. A null selection is left as it is.
   if (this.KeyOrId != null)
   {
    if (this.KeyOrId.Value.IsEmpty)
    {
     this.knittingElementComboBoxController.KeyOrId = (UnionKeyOrId)this.LastDataBaseFolder;
     this.knittingElementBreadcrumbViewModel.DisplayFolder((UnionKeyOrId)this.LastDataBaseFolder);
    }
   }
  }

  public void OnViewLoaded()
  {
   this.OnAllPropertiesChanged();
  }

  private void OnOpenKeExplorerCommandExecute()
  {
   var kooi = this.KnittingElementComboBoxController.KeyOrId;
   // A non-empty selection opens the explorer on the element's Id; otherwise it opens on the
   // combo's current folder.
   if (kooi != null
       && !kooi.Value.IsEmpty)
   {
    ProcessStarter.StartKeExplorer(kooi.Value.IsEmpty ? string.Empty : kooi.Value.Id.ToString());
   }
   else
   {
    ProcessStarter.StartKeExplorer(this.knittingElementComboBoxController.FolderId.ToString());
   }
  }

  /// <summary>
  /// The selected folder item has been changed by the breadcrumb ui.
  /// Let's change the combo.
  /// </summary>
  private void OnSelectedFolderChanged(object sender, [CanBeNull] FolderItem folderItem)
  {
   // Three cases. An item with a FatFolder points the combo at that folder. One with only a
   // KnittingElementType points it at the local subfolder Id for that type. A null item, or one
   // with neither, resets the selection to Guid.Empty. Each case calls OnSelectionChanged once.
   var resetKnittingElement = true;
   if (folderItem != null)
   {
    if (folderItem.FatFolder != null)
    {
     resetKnittingElement = false;
     var fatFolder = folderItem.FatFolder;
     // The selection is cleared before the folder changes, so the combo enters the new folder
     // without the old element.
     this.knittingElementComboBoxController.KeyOrId = null;
     this.KnittingElementComboBoxController.FolderId = fatFolder.Id;

     var firstElement = this.knittingElementComboBoxController.KnittingElementItems.FirstOrDefault();
     if (firstElement != null)
     {
      if (this.KnittingElementComboBoxController.KeyOrId != null
          && !this.KnittingElementComboBoxController.KeyOrId.Value.IsKey)
      {
       this.KnittingElementComboBoxController.KeyOrId = firstElement.KeyOrId;
      }
     }
     this.OnSelectionChanged();
    }
    else if (folderItem.KnittingElementType != null)
    {
     resetKnittingElement = false;

     var kType = folderItem.KnittingElementType.Value;
     this.KnittingElementComboBoxController.KeyOrId = (UnionKeyOrId)IoConstants.LocalSubFolderIds[kType];
     this.OnSelectionChanged();
    }
   }
   if (resetKnittingElement)
   {
    this.KnittingElementComboBoxController.KeyOrId = (UnionKeyOrId)Guid.Empty;
    this.OnSelectionChanged();
   }

   // The drop-down opens only when the folder has items and the change did not come through the
   // KeyOrId setter; in that case the flag is consumed here instead.
   if (this.KnittingElementComboBoxController.KnittingElementItems.Any())
   {
    if (!this.doNotOpenComboBox)
    {
     this.KnittingElementComboBoxController.IsDropDownOpen = true;
    }
    else
    {
     this.doNotOpenComboBox = false;
    }
   }
   this.OnPropertyChanged(() => this.CurrentThumbnail);
  }

  /// <summary>
  /// The value of the currently visible knittingelement combo has been changed.
  /// </summary>
  private void OnSelectedKeChanged(object sender, EventArgs e)
  {
   // The thumbnail is refreshed before listeners hear of the new KeyOrId.
   this.OnPropertyChanged(() => this.CurrentThumbnail);
   this.OnSelectionChanged();
  }

  private void OnSelectionChanged()
  {
   // With no subscribers or an active block nothing is raised; the argument is the combo's
   // KeyOrId, which may be null.
   if (this.SelectionChanged != null
       && !this.blockSelectionChanged)
   {
    this.SelectionChanged(this, this.KnittingElementComboBoxController.KeyOrId);
   }
  }
 }
}
