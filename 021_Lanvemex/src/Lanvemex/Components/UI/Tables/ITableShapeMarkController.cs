using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Fixed identity for the shape-mark table contract, kept stable for lookup by Guid.
    /// </summary>
    [System.Runtime.InteropServices.Guid("BC94B631-769C-4D8E-A8E3-5F6F9C4FED5D")]
    public interface ITableShapeMarkController : ICleanup
    {
        FrameworkElement View { get; }
        /// <summary>
        /// isTelrozoMode picks the mode the marks are edited in; the line given is the parent of the
        /// marks.
        /// </summary>
        void Init(IShapeDataViewModel shapeDataViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel, bool isTelrozoMode);
        /// <summary>
        /// Rebinds the marks to another parent line after Init.
        /// </summary>
        void SetParentShapeLine(ITableItemShapeLineViewModel tableItemShapeLineViewModel);
    }
}
