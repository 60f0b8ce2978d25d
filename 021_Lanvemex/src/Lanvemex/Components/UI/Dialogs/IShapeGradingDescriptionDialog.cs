using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeGradingDescriptionDialog

    /// <summary>
    /// Dialog that shows the description of the active grading shape.
    /// </summary>
    [Guid("A43A14D0-0222-4425-BD0A-3E46DC0E524F")]
    public interface IShapeGradingDescriptionDialog : IDialog, IMVVMAvailable, ICleanup
	{
	}

	#endregion Interface IShapeGradingDescriptionDialog
}
