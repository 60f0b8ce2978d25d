/*
 * Contract for a dialog that shows the properties of one shape element; Init supplies the
 * element's view model, and nothing beyond that and the shared dialog interfaces is declared.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeElementPropertiesDialog

	[Guid("AB840F09-4A42-4E39-AB34-64A5403C9009")]
	public interface IShapeElementPropertiesDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(IShapeElementViewModel shapeElementViewModel);

		#endregion Methods
	}

	#endregion Interface IShapeElementPropertiesDialog
}
