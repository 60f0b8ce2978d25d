/*
 * Exposes two read-only flags that mark a value as a group head or a group item.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    public interface IShowingRangeHeader
    {
        bool IsGroupHeadValue { get; }

        bool IsGroupItemValue { get; }
    }
}
