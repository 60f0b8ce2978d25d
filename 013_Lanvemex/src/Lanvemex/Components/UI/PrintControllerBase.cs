using System;
using System.Windows;
using Lanvemex.Components.UI.Printing;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The base of the print layout controllers (PrintController, the layout of one shape size):
    /// the shape and size it prints, the drawing size, the ratio the layout areas are drawn at, the
    /// view models of the header, marker and footer areas, and the restore command.
    /// </summary>
    internal abstract class PrintControllerBase : BindingBase
    {
        /// <summary>
        /// The ratio the areas' print items are drawn at: 1, as the layout pages draw them.
        /// </summary>
        protected double printRatio = 1d;

        /// <summary>
        /// Gives the restore command each time it is read: the command that restores the
        /// default layout.
        /// </summary>
        protected Func<ActionRibbonCommand> _restoreLayoutActionRibbonCommand = () => PrintingCommands.RestoreDefaultLayout;

        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        public IShapeSizeItemViewModel ShapeSizeItemViewModel { get; set; }

        public Size DrawingSize { get; set; }

        public PrintControlViewModel HeaderPrintControlViewModel { get; set; }

        public PrintControlViewModel MarkerPrintControlViewModel { get; set; }

        public PrintControlViewModel FootLinePrintControlViewModel { get; set; }

        protected void Notify(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
