/*
 * Contract for a dialog that edits stitch density as a height and a width, both held as doubles.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IStitchDensityDialog

	[Guid("61F66095-66B0-442A-A890-ED2D031B368F")]
	public interface IStitchDensityDialog : IDialog, IMVVMAvailable, ICleanup
	{
		double DensityHeight
		{
			get;
			set;
		}

		double DensityWidth
		{
			get;
			set;
		}

        /// <summary>
        /// Unit flag for the two density values; true means inch.
        /// </summary>
        bool IsInch
        {
            get;
            set;
        }
	}

	#endregion Interface IStitchDensityDialog
}
