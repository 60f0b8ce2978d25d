using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GNE.J(ref parameter, flag) sets parameter.IsDimensioningHorizontal: FabricPieceBusiness.ImageCopy.cs gives it the copied
	/// dimensioning's IsHorizontal (WZE) or a constant, the one bool of the parameter set with the points.
	/// </summary>
	internal static class GNE
	{
		public static void J(ref NewDimensioningParameter parameter, bool isHorizontal)
		{
			parameter.IsDimensioningHorizontal = isHorizontal;
		}
	}
}
