/*
 * Exposes the possible machines as a read-only list of items.
 */
using System.Collections.ObjectModel;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcList : IDataContract
    {
        ReadOnlyCollection<IMcListItem> PossibleDalranixMachines { get; }
    }
}
