using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IZE.J(business, point, force) is business.Remove(point, force):
	/// SingleShapeBusiness.cs calls it on each grading point of a shape element it removes, over a copy of their list
	/// ("removing a point cannot disturb the iteration"); of the business's members taking a point and
	/// a bool and answering a bool (Mirror, Unmirror, Remove), the removal.
	/// </summary>
	internal static class IZE
	{
		public static bool J(IGradingPointBusiness business, ITableItemGradingPointViewModel point, bool force)
		{
			return business.Remove(point, force);
		}
	}
}
