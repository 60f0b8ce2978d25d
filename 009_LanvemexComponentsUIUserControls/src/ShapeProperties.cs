/*
 * Code-behind that exposes its DataContext as a ShapePropertiesViewModel. When ShapeData is set,
 * it hands the data to the view model and refills the modification history control from the
 * shape's metadata.
 */
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Services;
using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    public partial class ShapeProperties : IShapeProperties
    {
        public ShapePropertiesViewModel ViewModel
        {
            // The cast throws InvalidCastException if DataContext holds another type.
            get { return (ShapePropertiesViewModel)DataContext; }
        }

        public ShapeProperties()
        {
            InitializeComponent();
        }

        public IShapeData ShapeData
        {
            get { return ViewModel.ShapeData; }
            set
            {
                ViewModel.ShapeData = value;
                // The history of the shape shown before is dropped, so only the new one's is listed.
                ModificationControl.Cleanup();
                ModificationControl.DataContext = new ModificationHistoryControlViewModel();

                foreach (var historyItem in value.MetaData.ModificationHistory)
                {
                    ModificationControl.AddHistory<IShapeModificationHistoryItem>(historyItem);
                }
            }
        }

        public void Update()
        {
        }
    }
}
