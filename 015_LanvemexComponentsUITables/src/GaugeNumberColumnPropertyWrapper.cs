/*
 * Extends the grid's number column description with a GaugeElement reference and an IsNpValue
 * flag, so a number column can carry gauge context alongside its usual settings.
 */
using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.UI.Tables
{
    public class GaugeNumberColumnPropertyWrapper : BasicControls.Controls.DataGrid.NumberColumnPropertyWrapper
    {
        public GaugeNumberColumnPropertyWrapper(System.Enum columnIdentification) : base(columnIdentification)
        {
        }

        public GaugeElement GaugeElement { get; set; }

        public bool IsNpValue { get; set; }
    }
}
