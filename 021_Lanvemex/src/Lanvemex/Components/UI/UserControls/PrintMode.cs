namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Chooses the layout that printing uses, or shows a preview.
    /// </summary>
    public enum PrintMode
    {
        CustomerLayout,
        DefaultLayout,
        PrintPreview
    }
}
