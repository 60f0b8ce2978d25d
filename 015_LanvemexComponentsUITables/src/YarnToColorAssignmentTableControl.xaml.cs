using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

namespace Lanvemex.Components.UI.Tables
{
    public partial class YarnToColorAssignmentTableControl : TableControlBase, IYarnToColorAssignmentTableControl
    {
        /// <summary>
        /// Columns and behavior come from the view model through TableControlBase.
        /// </summary>
        public YarnToColorAssignmentTableControl()
        {
            this.InitializeComponent();
        }
    }
}
