using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UNE.J(ref parameter, point) sets parameter.EndGradingPointViewModel: FabricPieceBusiness.ImageCopy.cs gives it the
	/// copied dimensioning's end point (or the piece's centre point), after ONE gives the start point.
	/// </summary>
	internal static class UNE
	{
		public static void J(ref NewDimensioningParameter parameter, ITableItemGradingPointViewModel end)
		{
			parameter.EndGradingPointViewModel = end;
		}
	}
}
