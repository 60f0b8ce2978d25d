using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;

namespace Lanvemex.Components.UI.Tables
{
    public partial class YarnToColorAssignmentTableControl : TableControlBase, IYarnToColorAssignmentTableControl
    {
        /// <summary>
        /// Columns and rows come from the view model, which takes the table of the open shape; it is
        /// handed the grid whose selection its commands read.
        /// </summary>
        public YarnToColorAssignmentTableControl()
        {
            var viewModel = new YarnToColorAssignmentTableViewModel();
            this.DataContext = viewModel;
            this.InitializeComponent();
            viewModel.YarnDefinitionTable = this.DataGrid;
        }
    }
}
