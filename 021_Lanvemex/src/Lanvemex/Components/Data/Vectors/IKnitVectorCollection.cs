/*
 * Declares a collection of vector symbols, with a fixed COM Guid, that gives all of them as an
 * array through All or one by SymbolId.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.Vectors
{
    /// <remarks>
    /// This interface is NOT XTerminal-relevant.
    /// </remarks>
    [Guid("0D30CB36-F508-48EA-B13D-9AFED6C30BD5")]
    public interface IKnitVectorCollection
    {
        IVectorItem[] All { get; }
        IVectorItem GetSymbol(SymbolId ix);
    }
}
