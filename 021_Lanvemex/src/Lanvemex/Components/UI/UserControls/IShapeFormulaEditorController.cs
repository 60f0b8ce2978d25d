/*
 * Declares a formula editor controller with three Init overloads, which take a formula item, a
 * dimensioning item or shape data. It exposes the current expression and a
 * CanCommitFormulaExpression flag alongside CommitFormulaExpression, which returns a boolean.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("0D944A8F-12CF-4D56-A71F-986B1CF6C91B")]
    public interface IShapeFormulaEditorController : ICleanup
    {
        bool CanCommitFormulaExpression { get; }

        string FormulaExpression { get; }

        FrameworkElement View { get; }

        bool CommitFormulaExpression();

        void Init(ITableItemFormulaViewModel tableItemFormulaViewModel);

        void Init(ITableItemDimensioningViewModel tableItemDimensioningViewModel);

        void Init(IShapeDataViewModel shapeDataViewModel);
    }
}
