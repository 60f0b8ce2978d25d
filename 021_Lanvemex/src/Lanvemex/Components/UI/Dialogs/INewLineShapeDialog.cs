/*
 * Contract for a dialog that creates a line shape; it takes no input of its own and hands the
 * result back through the read-only Shape property.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewLineShapeDialog

    [Guid("4F2AC7A0-5F22-48E8-876E-FBBCF2308EE6")]
    public interface INewLineShapeDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		IShapeData Shape
		{
			get;
		}

		#endregion Properties
	}

	#endregion Interface INewLineShapeDialog
}
