/*
 * Declares a Ydi table control that exposes its view model read-only and also carries the ICleanup
 * contract.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    [System.Runtime.InteropServices.Guid("18AC861E-9198-4A99-BBCD-5D7979C65D9C")]
    public interface IYdiTableControl : ICleanup
    {
        IYdiTableViewModel ViewModel { get; }
    }
}
