/*
 * Declares a Yci table control that exposes its view model read-only and also carries the ICleanup
 * contract.
 */
using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Tables
{
    [System.Runtime.InteropServices.Guid("D7B5CF4E-B7F5-4417-B4F5-F6056E382E50")]
    public interface IYciTableControl : ICleanup
    {
        IYciTableViewModel ViewModel { get; }
    }
}
