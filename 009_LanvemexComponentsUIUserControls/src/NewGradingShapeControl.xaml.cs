/*
 * Hosts a grading-shape editor whose state lives in a view model that Init creates and stores as
 * the DataContext. ShapeData and ApplyData forward to that view model, so Init must run before
 * either of them. Cleanup uses a null-conditional call, so it does nothing when no view model was
 * ever set.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using System.CodeDom.Compiler;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Interaction logic for NewGradingShapeControl.xaml
    /// </summary>
    public partial class NewGradingShapeControl : UserControl, INewGradingShapeControl, ICleanup
    {
        public NewGradingShapeControl()
        {
            this.InitializeComponent();
        }

        public NewGradingShapeControlViewModel NewGradingShapeControlViewModel
        {
            get
            {
                // The as cast yields null when the DataContext is unset or of another type, which
                // is the case Cleanup guards against.
                return this.DataContext as NewGradingShapeControlViewModel;
            }
        }
        
        public void Cleanup()
        {
            this.NewGradingShapeControlViewModel?.Cleanup();
        }

        public void Init(IShapeData shapeData, bool useAsAdjustShapeType)
        {
            this.DataContext = new NewGradingShapeControlViewModel(shapeData, useAsAdjustShapeType);
        }

        public IShapeData ShapeData
        {
            get
            {
                return this.NewGradingShapeControlViewModel.ShapeData;
            }
        }

        public bool ApplyData()
        {
            return this.NewGradingShapeControlViewModel.ApplyData();
        }

    }
}
