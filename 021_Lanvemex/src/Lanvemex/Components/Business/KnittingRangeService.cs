using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Values a new knitting range placement takes from its fabric piece.
    /// </summary>
    internal sealed class KnittingRangeService
    {
        /// <summary>
        /// The default placement length: one row of the fabric piece's pattern density (the stitch
        /// densities count rows per reference length).
        /// </summary>
        public double GetDefaultLength(ITableItemFabricPieceViewModel fabricPiece)
        {
            return fabricPiece.ShapeDataViewModel.ShapeData.Grading.GradingProperties.StitchDensityTo / fabricPiece.StitchDensityPatternViewModel.Rows;
        }
    }
}
