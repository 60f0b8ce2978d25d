using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ONE.J(ref parameter, point) sets parameter.StartGradingPointViewModel: FabricPieceBusiness.ImageCopy.cs gives it the
	/// copied dimensioning's start point (or its mirror image), before UNE gives the end point.
	/// </summary>
	internal static class ONE
	{
		public static void J(ref NewDimensioningParameter parameter, ITableItemGradingPointViewModel start)
		{
			parameter.StartGradingPointViewModel = start;
		}
	}
}
