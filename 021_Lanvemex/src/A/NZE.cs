using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NZE.J(business, point) is business.GetDimensionings(point):
	/// SingleShapeBusiness.DependentGradingPoints.cs and FabricPieceBusiness.ImageCopy.cs walk the dimensionings of a grading point (the business's one member
	/// giving them).
	/// </summary>
	internal static class NZE
	{
		public static IList<ITableItemDimensioningViewModel> J(IGradingPointBusiness business, ITableItemGradingPointViewModel point)
		{
			return business.GetDimensionings(point);
		}
	}
}
