/*
 * Backs a WPF dialog for editing a folder's name, EN name, id and two image paths, one for the
 * folder and one for the empty folder. Each public property forwards to the view model, so the
 * dialog keeps no state of its own. The two click handlers open a file picker that offers only png
 * files and write the chosen path into the view model, where bindings pick it up. All of this
 * requires the base view model to be a FolderPropertiesDialogViewModel.
 */
namespace Lanvemex.Components.UI.Dialogs
{
  using Lanvemex.Translation;
  using System.Windows;
  using Microsoft.Win32;

  /// <summary>
  /// Interaction logic for FolderPropertiesDialog.xaml
  /// </summary>
  public partial class FolderPropertiesDialog : DialogBase, IFolderPropertiesDialog
  {
    #region constructor
    public FolderPropertiesDialog()
    {
      InitializeComponent();
    }
    #endregion
    #region IFolderPropertiesDialog
    public FolderPropertiesDialogViewModel ViewModel
    {
      get
      {
        // The as-cast yields null when the base view model is unset or of another type, and each
        // forwarding property below dereferences the result.
        return base.ViewModel as FolderPropertiesDialogViewModel;
      }
    }

    public string EmptyFolderImage 
    {
      get
      {
        return this.ViewModel.EmptyFolderImage;
      }
      set
      {
        this.ViewModel.EmptyFolderImage = value;
      }
    }

    public string FolderImage 
    {
      get
      {
        return this.ViewModel.FolderImage;
      }
      set
      {
        this.ViewModel.FolderImage = value;
      }
    }

    public string FolderName 
    {
      get
      {
        return this.ViewModel.FolderName;
      }
      set
      {
        this.ViewModel.FolderName = value;
      }
    }

    public string FolderNameEN 
    {
      get
      {
        return this.ViewModel.FolderNameEN;
      }
      set
      {
        this.ViewModel.FolderNameEN = value;
      }
    }

    public string Id 
    {
      get
      {
        return this.ViewModel.Id;
      }
      set
      {
        this.ViewModel.Id = value;
      }
    }
    #endregion
    #region private methode
    private void BrowseForFolderImage_Click(object sender, RoutedEventArgs e)
    {
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.DefaultExt = ".png";
      dialog.CheckFileExists = true;
      dialog.CheckPathExists = true;
      dialog.ValidateNames = true;
      // The label comes from the translation entry keyed Properties_Pictures, followed by the png
      // pattern.
      dialog.Filter = TranslationManager.Translation["Properties_Pictures"].ToString() + " (*.png)|*.png||";
      dialog.Multiselect = false;

      // Cancelling returns false, which leaves the existing image path untouched.
      if (dialog.ShowDialog().Value)
      {
        // Going through the view model setter raises the change notification, so the bound UI
        // shows the new path.
        this.ViewModel.FolderImage = dialog.FileName;
      }
    }
    #endregion
    #region private methode
    /// <summary>
    /// Mirrors the folder image handler but stores the result as the empty-folder image.
    /// </summary>
    private void BrowseForEmptyFolderImage_Click(object sender, RoutedEventArgs e)
    {
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.DefaultExt = ".png";
      dialog.CheckFileExists = true;
      dialog.CheckPathExists = true;
      dialog.ValidateNames = true;
      dialog.Filter = TranslationManager.Translation["Properties_Pictures"].ToString() + " (*.png)|*.png||";
      dialog.Multiselect = false;

      if (dialog.ShowDialog().Value)
      {
        this.ViewModel.EmptyFolderImage = dialog.FileName;
      }
    }
    #endregion
  }
}
