/*
 * Dialog contract carrying five read-write strings for a folder: its image, an empty folder image,
 * its name, FolderNameEN and an Id.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("DD0197C6-AA1B-4177-95EC-7F237BFB6A8C")]
    public interface IFolderPropertiesDialog : IDialog, ICleanup
    {
        string FolderImage { get; set; }
        string EmptyFolderImage { get; set; }
        string FolderName { get; set; }
        string FolderNameEN { get; set; }
        string Id { get; set; }
    }
}
