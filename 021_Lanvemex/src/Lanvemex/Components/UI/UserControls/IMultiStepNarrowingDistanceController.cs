/*
 * Declares a narrowing distance controller. Init takes the single shape and a shape line, Update
 * passes a different shape line later, and View exposes a WPF element.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("40DC3D15-4DC5-4CD4-9E89-E1C5B9871095")]
    public interface IMultiStepNarrowingDistanceController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineViewModel);
        void Update(ITableItemShapeLineViewModel shapeLineViewModel);
    }
}
