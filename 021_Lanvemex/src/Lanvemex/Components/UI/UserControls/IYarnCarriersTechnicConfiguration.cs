/*
 * Hands yarn carriers data to a technic configuration control through a write-only property.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Runtime.InteropServices;

    [Guid ("9C119ED3-F55D-4530-8BF3-760FD1636081")]
    public interface IYarnCarriersTechnicConfiguration
    {
        IYarnCarriersData YarnCarriersControlData { set; }
    }
}
