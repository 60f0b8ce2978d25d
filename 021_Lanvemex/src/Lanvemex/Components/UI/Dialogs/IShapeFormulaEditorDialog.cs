/*
 * Contract for a formula editor dialog with one Init overload per kind of view model it edits: a
 * formula table item, a dimensioning table item or a whole shape.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeFormulaEditorDialog

    [Guid("A903D73D-7C53-450E-960B-B565C7444E0F")]
    public interface IShapeFormulaEditorDialog : IDialog, IMVVMAvailable, ICleanup
	{
        #region Methods

        /// <summary>
        /// All three overloads take interface types, so a bare null argument is ambiguous and needs
        /// a cast to pick one.
        /// </summary>
        void Init(ITableItemFormulaViewModel tableItemFormulaViewModel);

        void Init(ITableItemDimensioningViewModel tableItemDimensioningViewModel);

        void Init(IShapeDataViewModel shapeDataViewModel);
        
        #endregion Methods
	}

	#endregion Interface IShapeFormulaEditorDialog
}
