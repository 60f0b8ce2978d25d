using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZME.J(curveParameter, ribType) sets curveParameter.RibType.
	/// GradingPropertiesBusiness.cs sets the default rib type on each shape line's main line curve parameter (SME), as
	/// its comment says.
	/// </summary>
	internal static class ZME
	{
		public static void J(ICurveParameterRefViewModel curveParameter, RibType ribType)
		{
			curveParameter.RibType = ribType;
		}
	}
}
