using System.Collections.ObjectModel;
using System.Windows;

namespace A
{
    /// <summary>
    /// The column layout of a print table: named <c>settingsControl</c> in PrintSetupControl's XAML
    /// (absent) and handed to the print setup by Attach (FAC.ZA), and read by the row panel GHC,
    /// which places its cells by the layout's columns, scroll offset, frozen columns and their
    /// area, and takes its total width.
    /// </summary>
    internal interface IHC
    {
        ObservableCollection<OHC> Columns { get; }

        double HorizontalOffset { get; }

        int FrozenColumnCount { get; }

        Rect Viewport { get; }

        double TotalWidth { get; }
    }
}
