/*
 * Contract for a second start page dialog that has the same string startup time span and also
 * carries read-write shape data.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IStartPageDialogTelrozo

    [Guid("641C839A-8058-48B5-AC30-61C13FB1D3DF")]
    public interface IStartPageDialogTelrozo : IDialog, IMVVMAvailable, ICleanup
	{
		string StartupTimeSpan
		{
			get;
			set;
		}

		IShapeData ShapeData
		{
			get;
			set;
		}
	}

	#endregion Interface IStartPageDialogTelrozo
}
