using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The view model of one area (header, marker or footer) of a shape size's print layout
    /// (PrintController): the area's print items, the ratio and part they are drawn in, the area's
    /// size in the designer, its shape and size, its controller, its resource name and the fabric
    /// piece codes offered in the marker area.
    /// </summary>
    internal sealed class PrintControlViewModel : BindingBase
    {
        private readonly IPrintItems printItems;
        private readonly double sizeRatio;
        private readonly PrintMode printMode;
        private readonly List<ITableItemFabricPieceViewModel> fabricPieces = new List<ITableItemFabricPieceViewModel>();

        public PrintControlViewModel(IPrintItems printItems, double sizeRatio, PrintMode printmode)
        {
            this.printItems = printItems;
            this.sizeRatio = sizeRatio;
            printMode = printmode;
        }

        public IPrintItems PrintItems
        {
            get { return printItems; }
        }

        public double SizeRatio
        {
            get { return sizeRatio; }
        }

        public PrintMode PrintMode
        {
            get { return printMode; }
        }

        public Size PrintItemsDesignerSize { get; set; }

        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        public IShapeSizeItemViewModel ShapeSizeItemViewModel { get; set; }

        public PrintControllerBase PrintController { get; set; }

        public string Resource { get; set; }

        /// <summary>
        /// The fabric pieces whose codes the area offers.
        /// </summary>
        public IEnumerable<ITableItemFabricPieceViewModel> FabricPieces
        {
            get { return fabricPieces; }
        }

        public void AddFabricPieceCodes(IEnumerable<ITableItemFabricPieceViewModel> tableItemFabricPieceViewModels)
        {
            if (tableItemFabricPieceViewModels != null)
            {
                fabricPieces.AddRange(tableItemFabricPieceViewModels.Where(item => !fabricPieces.Contains(item)));
            }
        }
    }
}
