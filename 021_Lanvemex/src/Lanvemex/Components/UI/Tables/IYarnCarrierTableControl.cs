/*
 * Declares a yarn carrier table control that exposes its view model read-only and also carries the
 * ICleanup contract.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    [System.Runtime.InteropServices.Guid("E3FDCA3C-CE19-46CB-B819-AB77656D1EC4")]
    public interface IYarnCarrierTableControl : ICleanup
    {
        IYarnCarrierTableViewModel ViewModel { get; }
    }
}
