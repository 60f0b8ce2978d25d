using System.Windows.Controls;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The rich text box of a print page's texts and table cells; its own type lets the page tell
    /// its text boxes from other focused elements.
    /// </summary>
    internal class PrintRichTextBox : RichTextBox
    {
    }
}
