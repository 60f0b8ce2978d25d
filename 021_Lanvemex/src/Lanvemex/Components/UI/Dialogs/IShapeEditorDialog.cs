/*
 * Contract for a shape editor dialog; its read-write Data property both hands in and reads back
 * the single shape being edited, and no Init method is declared.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeEditorDialog

    [Guid("8EA704BF-F13B-4F6C-876D-8B8E2328FAC7")]
    public interface IShapeEditorDialog : IDialog, IMVVMAvailable, ICleanup
	{
        #region Properties

        ISingleShape Data
        {
            get;
            set;
        }

        #endregion Properties
	}

	#endregion Interface IShapeEditorDialog
}
