/*
 * Gives a tandem Ylr control its yarn carriers data; the property is write-only.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Runtime.InteropServices;

    [Guid ("DDEACEE3-3DEF-4E5B-9656-7C8A49FA9094")]
    public interface ITandemYlr
    {
        IYarnCarriersData TandemYlrControlData { set; }
    }
}
