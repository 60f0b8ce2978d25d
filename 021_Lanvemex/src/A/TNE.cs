using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNE.J(business) is business.MeasurementBusiness. GradingPropertiesBusiness.cs
	/// UpdateUserInputUnit calls on it the one member taking the shape data that re-parses every
	/// formula in the current unit system (UpdateCalculation).
	/// </summary>
	internal static class TNE
	{
		public static IMeasurementBusiness J(PatternBusiness business)
		{
			return business.MeasurementBusiness;
		}
	}
}
