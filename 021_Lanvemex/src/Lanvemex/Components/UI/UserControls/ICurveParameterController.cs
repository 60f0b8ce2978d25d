namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("5FF44610-4551-4F5A-9190-7485E902BCD1")]
    public interface ICurveParameterController : ICleanup
    {
        FrameworkElement View { get; }

        /// <summary>
        /// isTelrozo picks the editing mode; the line gives the curve, the shape its context.
        /// </summary>
        void Init(bool isTelrozo, ITableItemShapeLineViewModel tableItemShapeLineViewModel, ISingleShapeViewModel singleShapeViewModel);

        /// <summary>
        /// Switches to another line without changing mode or shape.
        /// </summary>
        void UseTableItemShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel);
    }
}
