namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The data context of a print page: the page number text that its page number placeholder
    /// shows (kept as set).
    /// </summary>
    internal class PrintPageViewModel
    {
        public string PageNumberText { get; set; }
    }
}
