/*
 * Dialog contract holding a read-write WPF color plus a read-write flag saying whether the alpha
 * channel may be changed.
 */
using System.Runtime.InteropServices;
using System.Windows.Media;

using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("1CB14F79-4F96-43C9-9CC9-657FCA0DDBA8")]
    public interface IColorSelectionDialog : IDialog, ICleanup
    {
        Color SelectedColor { get; set; }
        bool CanChangeAlpha { get; set; }
    }
}
