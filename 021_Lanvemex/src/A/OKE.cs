using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OKE.J(owner) is owner.MeasurementBusiness. SingleShapeBusiness.DependentGradingPoints.cs asks it,
	/// for two points and an axis, whether one point depends on the other there
	/// (CheckNewDimensioningForCycleDependency, the measurement business's one such check) before it
	/// drags the points of a symmetry pair along.
	/// </summary>
	internal static class OKE
	{
		public static IMeasurementBusiness J(PatternBusiness owner)
		{
			return owner.MeasurementBusiness;
		}
	}
}
