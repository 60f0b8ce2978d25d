/*
 * Controller for shape grading descriptions: it exposes a read-only WPF view, is filled from a
 * shape data view model through Init, and joins the cleanup contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    [Guid ("913E366B-B706-4303-B376-6333E7FF1BF1")]
    public interface IShapeGradingDescriptionController : ICleanup
    {
        FrameworkElement View { get; }

        void Init (IShapeDataViewModel shapeDataViewModel);
    }
}
