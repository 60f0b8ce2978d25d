using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IReplaceStartDialog

    /// <summary>
    /// Dialog for replacing the start of a design region.
    /// </summary>
    [Guid("9099A18F-E14C-44FE-8141-D9E3EAA71BFE")]
    public interface IReplaceStartDialog : IDialog, IMVVMAvailable, ICleanup
	{
		/// <summary>
		/// Returns whether initialisation succeeded; a false result means the dialog should not be
		/// shown.
		/// </summary>
		bool Init();

		/// <summary>
		/// Whether no replace start was found (nothing given to <see cref="SetFound"/>).
		/// </summary>
		bool NoReplaceStart { get; }

		/// <summary>
		/// Which replace starts the dialog tells of as found.
		/// </summary>
		void SetFound(NoReplaceStartFound found);

		IDesignRegionViewModel CurrentRegion
		{
			get;
			set;
		}
	}
    #endregion Interface IReplaceStartDialog

    /// <summary>
    /// The replace starts found for a region's knitting techniques (unset: none).
    /// </summary>
    public enum NoReplaceStartFound
    {
        BothFound = 1,
    }
}
