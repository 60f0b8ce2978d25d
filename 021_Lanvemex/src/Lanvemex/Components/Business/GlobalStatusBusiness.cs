using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The pattern business's part over the global status: after marks are removed, the global
    /// status's selection of line dependent marks is refreshed to the marks given.
    /// </summary>
    internal sealed class GlobalStatusBusiness
    {
        public void Refresh(IEnumerable<ITableItemShapeMarkViewModel> shapeMarks)
        {
            DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.SelectedLineDependentShapeMarkViewModels.SelectedItems = shapeMarks;
        }
    }
}
