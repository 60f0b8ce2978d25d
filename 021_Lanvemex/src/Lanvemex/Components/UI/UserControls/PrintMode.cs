namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Chooses the layout that printing uses, or shows a preview.
    /// </summary>
    public enum PrintMode
    {
        CustomerLayout,
        DefaultLayout,
        PrintPreview,
        // The parts of a layout page that a print panel shows.
        Header = 3,
        Body = 4,
        Footer = 5,
        // The print label's printer mode (LabelControl).
        IOPrinter = 6,
        // The page editor's mode for a shape size's own layout (PrintPage).
        SizeTable = 7
    }
}
