/*
 * Contract for a dialog that adds an element to a shape; the single shape is write-only, so the
 * caller hands it in and cannot read it back through this interface.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewShapeElementDialog

    [Guid("03BEFE3E-E5FE-4E9D-82AA-FC06065B4817")]
    public interface INewShapeElementDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		ISingleShape SingleShape
		{
			set;
		}

		#endregion Properties
	}

	#endregion Interface INewShapeElementDialog
}
