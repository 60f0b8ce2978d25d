/*
 * Contract for a dialog that edits the distances of a multi-step widening on one shape line of a
 * single shape.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IMultiStepWideningDistancesDialog

    [Guid("65F99492-C94E-4A4B-BAE1-D03DAE01EEC8")]
    public interface IMultiStepWideningDistancesDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineTableItemViewModel);

        /// <summary>
        /// Update takes only a shape-line item; the single-shape view model is passed only through
        /// Init, so Init is the call that binds the dialog to its shape.
        /// </summary>
        void Update(ITableItemShapeLineViewModel shapeLineTableItemViewModel);

		#endregion Methods
	}

	#endregion Interface IMultiStepWideningDistancesDialog
}
