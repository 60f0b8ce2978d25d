namespace Lanvemex.Components.UI.Printing2.SpecificationSheetViewModel
{
    /// <summary>
    /// The specification sheet the fabric pieces and their tables are laid out on.
    /// </summary>
    internal static class Sheet
    {
        /// <summary>
        /// How an element is slid on the sheet, reported with the two amounts of the move by
        /// <see cref="FabricPieceOutlineInteractionCanvas.Event"/>.
        /// </summary>
        internal enum SlideMode
        {
        }
    }
}
