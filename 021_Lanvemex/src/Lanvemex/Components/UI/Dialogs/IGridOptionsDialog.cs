/*
 * Grid options contract in which the main, intermediate and helping lines each get a read-write
 * DataColor and a step of type short.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("300B0215-AFF3-4024-B958-39C03A889C63")]
    public interface IGridOptionsDialog : IDialog, ICleanup
    {
        DataColor MainLineColor { get; set; }
        DataColor IntermediateLineColor { get; set; }
        DataColor HelpingLineColor { get; set; }
        short MainLineStep { get; set; }
        short IntermediateLineStep { get; set; }
        short HelpingLineStep { get; set; }
    }
}
