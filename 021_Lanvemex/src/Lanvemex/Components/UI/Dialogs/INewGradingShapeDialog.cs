/*
 * Contract for a dialog that creates a grading shape; Init hands in shape data and a flag for use
 * as an adjust shape type, and the ShapeData getter reads the shape data back.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewGradingShapeDialog

    [Guid("1210fd43-fb53-4ddb-bad7-1c9af27b2330")]
    public interface INewGradingShapeDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		IShapeData ShapeData
		{
			get;
		}

		#endregion Properties

		#region Methods

        void Init(IShapeData shapeData, bool useAsAdjustShapeType);

		#endregion Methods
	}

	#endregion Interface INewGradingShapeDialog
}
