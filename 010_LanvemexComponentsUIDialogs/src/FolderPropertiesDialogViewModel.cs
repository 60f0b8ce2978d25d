/*
 * Holds the editable folder properties as five strings, and each setter stores the value and then
 * raises a change notification under the property's name. There is no equality check, so every
 * assignment notifies, even one that assigns the same value again. OK is accepted unconditionally.
 */
namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Links this dialog to its help topic.
  /// </summary>
  [HelpTopic(HelpTopicId.FolderPropertiesDialog)]
  public class FolderPropertiesDialogViewModel : DialogViewModelBase
  {
    #region private variables
    private string emptyFolderImage;
    private string folderImage;
    private string folderName;
    private string folderNameEn;
    private string id;
    #endregion

    #region public property
    public string EmptyFolderImage
    {
      get { return this.emptyFolderImage; }
      set
      {
        this.emptyFolderImage = value; 
        // The string passed must match the property name exactly, or bindings will not refresh.
        this.OnAutoPropertyChanged("EmptyFolderImage");
      }
    }

    public string FolderImage
    {
      get { return this.folderImage; }
      set
      {
        this.folderImage = value;
        this.OnAutoPropertyChanged("FolderImage");
      }
    }

    public string FolderName
    {
      get { return this.folderName; }
      set
      {
        this.folderName = value; 
        this.OnAutoPropertyChanged("FolderName");
      }
    }

    public string FolderNameEN
    {
      get { return this.folderNameEn; }
      set
      {
        this.folderNameEn = value; 
        this.OnAutoPropertyChanged("FolderNameEN");
      }
    }

    public string Id
    {
      get { return this.id; }
      set
      {
        this.id = value; 
        this.OnAutoPropertyChanged("Id");
      }
    }
    #endregion

    #region protected methode/DialogViewModelBase
    /// <summary>
    /// Returning true accepts the dialog with no validation of the name, id or image paths.
    /// </summary>
    protected override bool OnOk()
    {
      return true;
    }
    #endregion
  }
}
