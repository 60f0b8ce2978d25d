using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HGE.J(owner) is owner.ElementDefaults: SingleShapeBusiness.cs takes a new base
	/// element's rotation from it (QQF), the hub's defaults of new shape elements.
	/// </summary>
	internal static class HGE
	{
		public static IShapeElementDefaults J(PatternBusiness owner)
		{
			return owner.ElementDefaults;
		}
	}
}
