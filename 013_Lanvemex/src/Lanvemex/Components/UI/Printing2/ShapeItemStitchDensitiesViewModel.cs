using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// The stitch densities of one shape as its printed card shows them
    /// (ShapeItemStitchDensityCardViewModel): the shape's name and its stitch densities.
    /// </summary>
    internal sealed class ShapeItemStitchDensitiesViewModel
    {
        private readonly string name;
        private readonly List<ITableItemStitchDensityViewModel> tableItems;

        public ShapeItemStitchDensitiesViewModel(string name, IEnumerable<ITableItemStitchDensityViewModel> stitchDensities)
        {
            this.name = name;
            tableItems = stitchDensities.ToList();
        }

        public string Name
        {
            get { return name; }
        }

        public IEnumerable<ITableItemStitchDensityViewModel> TableItems
        {
            get { return tableItems; }
        }
    }
}
