namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    /// <summary>
    /// This Guid differs from the shape mark controller Guid only in the last digit, so copying
    /// either one must keep them distinct.
    /// </summary>
    [Guid ("B586FD91-CC2C-461C-8347-397F643A4FF3")]
    public interface IShapeLineAttributeController
    {
        FrameworkElement View { get; }

        /// <summary>
        /// The flag chooses the TELROZO variant; pass the same value that the surrounding screen uses.
        /// </summary>
        void Init (IShapeDataViewModel shapeDataViewModel, bool isTelrozo);

        /// <summary>
        /// Raised when the user switches tabs; the argument names the tab rather than giving a raw
        /// index.
        /// </summary>
        event EventHandler<EventArgs<ShapeLineAttributeCurrentTab>> SelectedTabIndexChanged;
    }
}
