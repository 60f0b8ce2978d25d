using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JDF.J(business, point) is business.GetDimensionings(point):
	/// SingleShapeBusiness.ShapeUpdate.cs walks the dimensionings of the grading point it adjusts (TIE.J(JDF.J(CRE.J(aub),
	/// gradingPoint))), the business's one member giving them, as NZE does for SingleShapeBusiness.DependentGradingPoints.cs.
	/// </summary>
	internal static class JDF
	{
		public static IList<ITableItemDimensioningViewModel> J(IGradingPointBusiness business, ITableItemGradingPointViewModel point)
		{
			return business.GetDimensionings(point);
		}
	}
}
