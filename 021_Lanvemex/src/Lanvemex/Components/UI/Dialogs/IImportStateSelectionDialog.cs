/*
 * Dialog contract holding an array of state strings and the selected state, both read-write.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("901F7720-CB45-417C-84AC-46D5B16EDEDA")]
    public interface IImportStateSelectionDialog : IDialog, ICleanup
    {
        string SelectedState { get; set; }
        string[] States { get; set; }
    }
}
