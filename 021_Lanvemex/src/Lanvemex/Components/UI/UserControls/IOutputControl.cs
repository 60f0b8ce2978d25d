/*
 * Declares an output control marked with the Singleton attribute, whose only operation besides
 * cleanup is RefreshList.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("E334DB95-A106-4571-84B5-3102DDA167C1")]
    [Lanvemex.Singleton]
    public interface IOutputControl : ICleanup
    {
        void RefreshList();
    }
}
