namespace Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel
{
    /// <summary>
    /// Gives the accuracy a fabric piece's outline is shown with on the specification sheet.
    /// </summary>
    internal static class AccuracyProvider
    {
        /// <summary>
        /// The accuracy of the fabric piece view model (ITableItemFabricPieceViewModel.Accuracy);
        /// the sheet shows the outline with the piece's own accuracy.
        /// </summary>
        public static int GetFabricPieceViewModelAccuracy(ushort accuracy)
        {
            return accuracy;
        }
    }
}
