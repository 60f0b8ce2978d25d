using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeGradingPropertiesDialog

    /// <summary>
    /// Dialog that shows the properties of the active grading shape.
    /// </summary>
    [Guid("3EFF095B-9DA7-4161-8302-1B93472D3200")]
    public interface IShapeGradingPropertiesDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IShapeGradingPropertiesDialog
}
