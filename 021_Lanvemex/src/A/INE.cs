using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: INE.J(ref parameter, value) sets parameter.DimensioningOffsetInView: FabricPieceBusiness.ImageCopy.cs gives it the concrete
	/// dimensioning's Offset (QNE), the parameter's one double? of the view.
	/// </summary>
	internal static class INE
	{
		public static void J(ref NewDimensioningParameter parameter, double? offset)
		{
			parameter.DimensioningOffsetInView = offset;
		}
	}
}
