using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EHF.J(business, shape, points, dx, dy, ignore, ignoreUpdate,
	/// moveInsideGroup) is business.MoveGradingPoints(shape, points, dx, dy, ignore, ignoreUpdate,
	/// moveInsideGroup): SingleShapeBusiness.cs moves an element's points by an offset, the single shape business's one
	/// member that moves points by an offset in cm with these two flags.
	/// </summary>
	internal static class EHF
	{
		public static void J(ISingleShapeBusiness business, ISingleShapeViewModel shape, IList<ITableItemGradingPointViewModel> points, double deltaInCmX, double deltaInCmY, ITableItemGradingPointViewModel ignore, bool ignoreUpdate, bool moveInsideGroup)
		{
			business.MoveGradingPoints(shape, points, deltaInCmX, deltaInCmY, ignore, ignoreUpdate, moveInsideGroup);
		}
	}
}
