/*
 * Declares a widening distance controller. Init takes the single shape and a shape line, Update
 * passes a different shape line later, and View exposes a WPF element.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("46DBD8F4-6C1B-4AF0-98D2-2D053164D053")]
    public interface IMultiStepWideningDistanceController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineViewModel);
        void Update(ITableItemShapeLineViewModel shapeLineViewModel);
    }
}
