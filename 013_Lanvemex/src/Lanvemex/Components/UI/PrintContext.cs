namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The context a layout page's panels are drawn in; <see cref="IsPrinting"/> tells the print
    /// items whether they are drawn for the printer (or an XPS file) rather than for the editor.
    /// </summary>
    internal sealed class PrintContext
    {
        public static bool IsPrinting { get; set; }
    }
}
