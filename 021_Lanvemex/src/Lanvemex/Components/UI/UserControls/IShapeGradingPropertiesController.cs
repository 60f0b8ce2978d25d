/*
 * Controller for shape grading properties: it exposes a read-only WPF view, is filled from a shape
 * data view model through Init, and joins the cleanup contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;

    [Guid ("14AF600C-B63B-4EA9-BB02-43B36872E048")]
    public interface IShapeGradingPropertiesController : ICleanup
    {
        FrameworkElement View { get; }

        void Init (IShapeDataViewModel shapeDataViewModel);
    }
}
