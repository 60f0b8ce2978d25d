using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Dalranix.DSS
{
    /// <summary>How a knitting element key was resolved.</summary>
    internal enum KnittingElementResolveResult
    {
        Resolved,
        Failed
    }

    /// <summary>
    /// Finds the knitting element of a key in the elements of a state's pattern (the jacquard
    /// transition design resolves the elements its jacquard keys name through it).
    /// </summary>
    [Guid("7D3A52C1-4E8B-4F6A-9C21-5B0E8F3D1A64")]
    internal sealed class KnittingElementResolver
    {
        /// <summary>The state whose pattern holds the elements.</summary>
        public IStateDataBase StateData { get; set; }

        /// <summary>
        /// The element of the key, from the given elements or, where none are given, from the
        /// state's pattern: failed where there are no elements to look in; the element is null
        /// where they hold none of the key.
        /// </summary>
        public KnittingElementResolveResult Resolve(FKey16 key, out IKnittingElementData element, IKnittingElementsDataPresenter presenter)
        {
            element = null;
            presenter ??= StateData?.FindPatternData();
            if (presenter == null)
            {
                return KnittingElementResolveResult.Failed;
            }

            element = presenter.GetKnittingElementHost(key)?.KnittingElement;
            return KnittingElementResolveResult.Resolved;
        }
    }
}
