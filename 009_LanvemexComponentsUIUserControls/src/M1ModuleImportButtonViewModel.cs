/*
 * Backs a ribbon button that imports a module or folder reference from the clipboard into the
 * folder it is bound to. Setting FolderId looks up the target folder in the allocation table. The
 * command's can-execute check inspects the clipboard formats and stores its result in IsValidUi.
 * Execute reads the clipboard entry and adds it when the folder has no entry with the same
 * reference id. Otherwise it asks before copying the data onto the existing entry, and then raises
 * M1ModuleImported.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using JetBrains.Annotations;
  using Lanvemex.Components.Data.IO.KnittingElements;
  using Lanvemex.Components.Business;
  using Lanvemex.ExtensionMethods;

  public class M1ModuleImportButtonViewModel : ViewModelBase
  {
    private ActionRibbonCommand importModuleFromClipboardCommand;
    private bool isValidUi;
    private bool canAddM1Folder;
    private Guid folderId;

    [CanBeNull]
    public IFatFolder FatFolder { get; set; }

    public ActionRibbonCommand ImportModuleFromClipboardCommand
    {
      get
      {
        // The command is built on the first read and cached, so every later read returns the same
        // instance with its 16x16 image.
        return this.importModuleFromClipboardCommand ??
          (this.importModuleFromClipboardCommand = new ActionRibbonCommand(this.OnImportModuleFromClipboardCommandExecute,
            this.OnImportModuleFromClipboardCommandCanExecute, true)
          {
            ImageSourceSmall = Lanvemex.ImageLibrary.LoadVectorGraphic("M1ImportModuleClipboard16", false).CreateBitmap(16, 16)
          });
      }
    }

    public bool IsValidUi
    {
      get => isValidUi;
      // The setter is private and is only driven by the can-execute check; it raises a change only
      // when the value really differs.
      private set
      {
        if (this.IsValidUi == value) return;
        this.isValidUi = value;
        this.OnAutoPropertyChanged(nameof(this.IsValidUi));
      }
    }

    public bool CanAddM1Folder
    {
      get => canAddM1Folder;
      // Unlike IsValidUi, this raises a change on every assignment, even an unchanged one; the
      // can-execute check uses it to gate folder-reference clipboard data.
      set
      {
        this.canAddM1Folder = value;
        this.OnAutoPropertyChanged(nameof(this.CanAddM1Folder));
      }
    }

    /// <summary>
    /// für PropertyBinding
    /// </summary>
    public Guid FolderId
    {
      get => this.folderId;
      set
      {
        // When a folder is already set and its Id equals the new value, the call returns early and
        // the folderId field is not updated either.
        if (this.FatFolder?.Id == value && this.FatFolder != null)
        {
          return;
        }
        this.folderId = value;
        // folderId is stored before the lookup; FatFolder is replaced only when the found element
        // is a folder, otherwise the previous folder stays.
        if (!(DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(value) is IFatFolder fatFolder)) return;
        this.FatFolder = fatFolder;
      }
    }

    public void ToolTipOpening(object sender, ToolTipEventArgs e)
    {
      // The clipboard is read again each time the tooltip opens; when nothing importable is there,
      // the tooltip is left as it was.
      var fatSubstitute = DependencyInjectionFactory.GetInstance<IImportKeFromClipboard>().ImportKnittingElementDefinitionFromClipboard();
      if (fatSubstitute == null) return;
      if (!(sender is FrameworkElement tempElement)) return;

      // A folder name is preferred over a knitting element name when both are present.
      if (fatSubstitute.FolderInfo != null)
      {
        tempElement.ToolTip = fatSubstitute.FolderInfo.Name;
      }
      else if (fatSubstitute.KnittingElementInfo != null)
      {
        tempElement.ToolTip = fatSubstitute.KnittingElementInfo.Name;
      }
    }

    private bool CanAddSubstitute(IFatSubstitute fatEntry)
    {
      // The result is false without a target folder, true when the folder is empty or holds no
      // substitutes, and otherwise true only when no child shares the entry's reference id.
      if (this.FatFolder == null) return false;
      if (this.FatFolder.IsEmpty) return true;
      var currentItems = this.FatFolder.Childrens.OfType<IFatSubstitute>().ToList();
      if (!currentItems.Any()) return true;
      var fatSubstitute = this.GetReferenceSubstitute(fatEntry);
      return (fatSubstitute == null);
    }

    private IFatSubstitute GetReferenceSubstitute(IFatSubstitute fatSubstitute)
    {
      IFatSubstitute fatEntryRef = null;
      // The entry must carry a knitting element or a folder, because the reference id is taken
      // from one of the two; matching only looks at children of the same kind.
      bool isKnittingElement = (fatSubstitute.KnittingElementInfo != null);
      Guid reference = isKnittingElement ? fatSubstitute.KnittingElementInfo.ReferenceId : fatSubstitute.FolderInfo.ReferenceId;
      if (this.FatFolder != null)
      {
        var currentItems = this.FatFolder.Childrens.OfType<IFatSubstitute>().ToList();
        var folders = currentItems.Where(itm => itm.FolderInfo != null);
        var knittingElements = currentItems.Where(itm => itm.KnittingElementInfo != null);
        if (isKnittingElement)
        {
          fatEntryRef = knittingElements.FirstOrDefault(itm => itm.KnittingElementInfo.ReferenceId == reference);
        }
        else
        {
          fatEntryRef = folders.FirstOrDefault(itm => itm.FolderInfo.ReferenceId == reference);
        }

      }
      return fatEntryRef;
    }

    private bool OnImportModuleFromClipboardCommandCanExecute(object obj)
    {
      // Im Ctor von M1Module(Folder) wird eine neue Fatfolder-Instanz erstellt, aber noch nicht in die FAT eingetragen (passiert beim Properify)
      // und deshalb ist in diesem Moment der FatFolder ungültig.
      
      if (Clipboard.ContainsData("ModuleToTELROZO") && this.FatFolder != null)
      {
        // Module data enables the button whenever a folder is set, but directory data also
        // requires CanAddM1Folder.
        this.IsValidUi = true;
      }
      else if (Clipboard.ContainsData("DirectoryToTELROZO") && this.FatFolder != null)
      {
        this.IsValidUi = this.CanAddM1Folder;
      }
      else
      {
        this.IsValidUi = false;
      }
      return this.IsValidUi;

    }

    private void OnImportModuleFromClipboardCommandExecute()
    {
      bool isAdded = false;
      var fatEntryToAdd = DependencyInjectionFactory.GetInstance<IImportKeFromClipboard>().ImportKnittingElementDefinitionFromClipboard();
      if (fatEntryToAdd == null) return;
      IFatSubstitute fatEntryAdded = null;
      // New entries are added directly; an entry whose reference id already exists goes to the
      // overwrite branch below.
      if (this.CanAddSubstitute(fatEntryToAdd))
      {
        // A folder reference with an empty ReferenceId is rejected with a message and nothing is
        // added.
        if (fatEntryToAdd.FolderInfo != null && fatEntryToAdd.FolderInfo.ReferenceId == Guid.Empty)
        {
          LanvemexMessageBox.Show("M1 Verzeichnisverweis konnte nicht importiert werden, exportierte Daten sind unvollständig.", "M1 Modul Import", MessageBoxButton.OK, MessageBoxImage.Hand);
          return;
        }

        this.FatFolder?.AddSubstitute(fatEntryToAdd);
        fatEntryAdded = fatEntryToAdd;
        isAdded = true;
      }
      else
      {
        var message = Lanvemex.Translation.TranslationManager.Translation["M1ModuleImport_OverrideDialog_Text"].ToString();
        var header = Lanvemex.Translation.TranslationManager.Translation["M1ModuleImport_OverrideDialog_Header"].ToString();
        if (LanvemexMessageBox.Show(message, header, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
        {
          // After confirmation the clipboard data is copied onto the existing entry, so that
          // instance keeps its place in the folder and is the one reported by the event.
          var referenceExistingSubstitute = this.GetReferenceSubstitute(fatEntryToAdd);
          if (referenceExistingSubstitute != null)
          {
            fatEntryToAdd.CopyTo(referenceExistingSubstitute);
            fatEntryAdded = referenceExistingSubstitute;
            isAdded = true;
          }
        }
      }

      // Cancelling the dialog, or finding no matching entry, leaves isAdded false so no event is
      // raised.
      if (isAdded)
      {
        this.M1ModuleImported?.Invoke(this, fatEntryAdded);
      }
    }


    /// <summary>
    /// The event argument is the substitute that now sits in the folder, either the new one or the
    /// overwritten existing one.
    /// </summary>
    public event EventHandler<IFatSubstitute> M1ModuleImported;
  }
}
