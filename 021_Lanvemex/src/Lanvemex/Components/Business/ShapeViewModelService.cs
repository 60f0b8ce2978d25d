using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The yarn consumption of a single shape as the size business totals it per size, written
    /// from its calls: a shape knits its stitches (its width times its height) with its piece's
    /// pattern yarn.
    /// </summary>
    internal sealed class ShapeViewModelService
    {
        /// <summary>
        /// The stitches the shape knits: its width times its height.
        /// </summary>
        public int GetYarnConsumption(ISingleShapeViewModel singleShape)
        {
            return singleShape.Width * singleShape.Height;
        }

        /// <summary>
        /// The shape's consumption by yarn: all its stitches with its piece's pattern yarn.
        /// </summary>
        public IDictionary<Key16, double> GetPatternElementYarnConsumptions(ISingleShapeViewModel singleShape)
        {
            return new Dictionary<Key16, double> { { singleShape.FabricPieceViewModel.YarnPatternKey, GetYarnConsumption(singleShape) } };
        }
    }
}
