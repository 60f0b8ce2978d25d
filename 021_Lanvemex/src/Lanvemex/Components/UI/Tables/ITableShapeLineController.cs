/*
 * Declares the shape line table controller, which does not extend ICleanup. One Init overload
 * starts from a shape element, the other from a specific shape line view model.
 * SetParentShapeElement passes a different element later. SelectedShapeLineChanged carries an
 * ITableItemShapeLineViewModel in its event arguments.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("0FDBF900-BF40-4D9E-90DD-8EF32384BA55")]
    public interface ITableShapeLineController
    {
        void Init(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel, IShapeElementViewModel shapeElementViewModel);
        void Init(IShapeDataViewModel shapeDataViewModel, ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel);
        void SetParentShapeElement(IShapeElementViewModel shapeElementViewModel);
        FrameworkElement View { get; }
        event System.EventHandler<System.EventArgs<ITableItemShapeLineViewModel>> SelectedShapeLineChanged;
    }
}
