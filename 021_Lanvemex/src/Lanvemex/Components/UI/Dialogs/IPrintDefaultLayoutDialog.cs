using System.Windows;
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPrintDefaultLayoutDialog

    /// <summary>
    /// Dialog that edits the default print layouts; callers set its owner and show it as a window.
    /// </summary>
    [Guid("9C0D8B43-3D74-4959-9308-A7162A68C559")]
    public interface IPrintDefaultLayoutDialog : IDialog, IMVVMAvailable, ICleanup
	{
        #region Properties

        /// <summary>
        /// The window that owns the dialog.
        /// </summary>
        Window Owner
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the dialog modally and returns when it closes.
        /// </summary>
        bool? ShowDialog();

        #endregion Methods
	}

	#endregion Interface IPrintDefaultLayoutDialog
}
