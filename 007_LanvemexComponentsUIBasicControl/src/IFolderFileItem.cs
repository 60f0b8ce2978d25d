/*
 * Interface for items that expose a settable folder or file name.
 */
using Lanvemex.Components.Business;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public interface IFolderFileItem
    {
        string FolderOrFileName { get; set; }
    }
}
