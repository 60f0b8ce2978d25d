/*
 * Contract for a dialog that creates a knitting element; SetType passes the element type, and the
 * KnittingElement getter is the only way to read the element back through this interface.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewKnittingElementDialog

    [Guid("97599C0F-6782-4684-A24A-F3EDC29AB8F5")]
    public interface INewKnittingElementDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		IKnittingElementData KnittingElement
		{
			get;
		}


		#endregion //Properties

		#region Methods

		void SetType(KnittingElementTypes type);


		#endregion //Methods
	}

	#endregion Interface INewKnittingElementDialog
}
