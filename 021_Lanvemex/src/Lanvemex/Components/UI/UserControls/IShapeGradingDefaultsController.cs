/*
 * Declares a grading defaults controller with two Init overloads, one for default shape line
 * values and one for grading properties data, plus a WPF element as its view.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("C1E6090B-6E25-4E52-8B1E-44D4AEA40BDA")]
    public interface IShapeGradingDefaultsController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(IDefaultShapeLineValuesViewModel shapeLineDefaultsViewModel);
        void Init(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel);
    }
}
