using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTE.J(business) is business.SingleShapeBusiness, the single
	/// shape business (SingleShapeBusiness) of the pattern business. GradingPropertiesBusiness.cs refreshes each single shape through it
	/// with the five-argument shape update (UpdateShapeLine, SingleShapeBusiness.ShapeUpdate's J) and converts its step
	/// sublines (ConvertStepSublines, SingleShapeBusiness.StepSublinesAndCopies's J of that form); SingleShapeBusiness.cs and SingleShapeBusiness.GradingPointMoves.cs call it on
	/// their own pattern business.
	/// </summary>
	internal static class VTE
	{
		public static ISingleShapeBusiness J(PatternBusiness business)
		{
			return business.SingleShapeBusiness;
		}
	}
}
