/*
 * Contract for a dialog that shows the file properties of a shape; Shape is read-write, so the
 * caller assigns the shape data and can read the same property afterwards.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IShapeFilePropertiesDialog

    [Guid("B9561446-D992-4D51-AB20-20D26491E9E2")]
    public interface IShapeFilePropertiesDialog : IDialog, IMVVMAvailable, ICleanup
	{
        #region Properties

        IShapeData Shape
        {
            get;
            set;
        }

        #endregion Properties
	}

	#endregion Interface IShapeFilePropertiesDialog
}
