/*
 * Dialog contract that adds a read-write single shape to the shared dialog and cleanup members.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("5476391C-7207-4A8B-8405-5362AB64CC16")]
    public interface IAnchorPointsDialog : IDialog, ICleanup
    {
        ISingleShape SingleShape { get; set; }
    }
}
