/*
 * Declares a control that accepts entries through a generic AddHistory whose type argument must
 * implement IModificationHistoryItem.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("FFF394EA-E913-4269-B624-F6D47ED31E66")]
    public interface IModificationHistoryControl : ICleanup
    {
        void AddHistory<T>(T value) where T : IModificationHistoryItem;
    }
}
