/*
 * Exposes a read-only collection of ActionRibbonCommand entries from an implementer.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Interfaces
{
    internal interface IActionRibbonCommands
    {
        IReadOnlyCollection<ActionRibbonCommand> ActionRibbonCommands { get; }
    }
}
