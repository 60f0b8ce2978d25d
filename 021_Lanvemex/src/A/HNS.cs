using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNS.J(properties) is properties.IsHandKnittingMethod. SingleShapeBusiness.ShapeUpdate.cs
	/// takes the grading's stored bool as the position adjustment flag and, after a reset, builds
	/// the shape again where it holds; the other bool, IsInputInCm, is LJF.
	/// </summary>
	internal static class HNS
	{
		public static bool J(IGradingPropertiesDataViewModel properties)
		{
			return properties.IsHandKnittingMethod;
		}
	}
}
