/*
 * A folder placeholder implementing IFolderFileItem whose only data is a name; assigning a
 * different name raises change notification, while assigning the current name does nothing.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class DummyFolderItem : BindingBase, IFolderFileItem
    {
        private string folderName;

        public string FolderOrFileName
        {
            get
            {
                return this.folderName;
            }

            set
            {
                if (this.folderName != value)
                {
                    this.folderName = value;
                    this.OnPropertyChanged("FolderOrFileName");
                }
            }
        }
    }
}
