/*
 * Declares two contracts. The first is a shape element properties controller built on the view
 * controller base and initialised with a shape element. The second is a formula editor that holds
 * a settable formula item and has a commit call returning a boolean.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;

    [System.Runtime.InteropServices.Guid("67670BC5-EA6A-4E00-A4AC-624ECCD4CA53")]
    public interface IShapeElementPropertiesController : IViewControllerBase, ICleanup
    {
        void Init(IShapeElementViewModel shapeElementViewModel);
    }

    public interface IShapeFormularEditor : ICleanup
    {
        ITableItemFormulaViewModel FormulaItem { get; set; }

        bool CommitFormulaExpression();
    }
}
