using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTE.J(business) is business.SingleShapeBusiness, the single
	/// shape business (CFV) of the pattern business. GradingPropertiesBusiness.cs refreshes each single shape through it
	/// with the five-argument shape update (UpdateShapeLine, CFV.ShapeUpdate's J) and converts its step
	/// sublines (ConvertStepSublines, CFV.StepSublinesAndCopies's J of that form); CFV.cs and CFV.GradingPointMoves.cs call it on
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
