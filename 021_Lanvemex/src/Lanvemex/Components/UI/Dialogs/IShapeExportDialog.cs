/*
 * Contract for a dialog that exports shape data; Init passes the shape data, and no result is
 * exposed through this interface.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeExportDialog

    [Guid("0FBBE42D-AD4F-4B95-AAC8-579214FCA0FA")]
	public interface IShapeExportDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Methods

		void Init(IShapeData shapeData);

		#endregion Methods
	}

	#endregion Interface IShapeExportDialog
}
