/*
 * Singleton that turns a key event and its sender into a HotkeyActions value.
 */
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace Lanvemex.Components.UI
{
    [Guid("530CF0E9-E26E-4D34-80F5-C5F0373CFD7A")]
    [Lanvemex.Singleton]
    public interface IHotkeyConfiguration
    {
        HotkeyActions GetHotKey(object sender, KeyEventArgs e);
    }
}
