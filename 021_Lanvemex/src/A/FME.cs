using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FME.J(source) is source.DefaultShapeLineValues. Its 3 calls
	/// (SingleShapeBusiness.cs, GradingPropertiesBusiness.cs) pass an object and take an IDefaultShapeLineValues; no other member of that
	/// type fits every call's argument and result types.
	/// </summary>
	internal static class FME
	{
		public static IDefaultShapeLineValues J(IGradingPropertiesDataViewModel source)
		{
			return source.DefaultShapeLineValues;
		}
	}
}
