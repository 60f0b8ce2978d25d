using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SPS.J(source, masterShapeLine) is
	/// source.GetMirroredOverOriginShapeLine(masterShapeLine). Its call (SingleShapeBusiness.DependentGradingPoints.cs) passes a SingleShapeBusiness and
	/// take an ITableItemShapeLineViewModel; no other member of that type fits every call's argument
	/// and result types.
	/// </summary>
	internal static class SPS
	{
		public static ITableItemShapeLineViewModel J(ISingleShapeBusiness source, ITableItemShapeLineViewModel masterShapeLine)
		{
			return source.GetMirroredOverOriginShapeLine(masterShapeLine);
		}
	}
}
