/*
 * Declares a service marked with the Singleton attribute that returns a tooltip string for a given
 * SymbolId.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    [Lanvemex.Singleton]
    [System.Runtime.InteropServices.Guid("B0436139-77F7-455F-A2F1-691D1D381092")]
    public interface IKnittingElementSymbolsAccess
    {
        string GetSymbolTooltip(SymbolId id);
    }
}
