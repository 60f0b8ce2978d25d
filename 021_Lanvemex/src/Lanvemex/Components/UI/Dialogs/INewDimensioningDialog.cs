/*
 * Contract for a dialog that creates a dimensioning between two grading points. Init passes the
 * start and end point view models, the orientation, and whether an existing dimensioning may be
 * deleted from it.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewDimensioningDialog

	[Guid("4E92DB74-BC96-40C7-AF30-6C99CCCF5321")]
	public interface INewDimensioningDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool isHorizontal, bool canDeleteExistingDimensioning);

		#endregion Methods
	}

	#endregion Interface INewDimensioningDialog
}
