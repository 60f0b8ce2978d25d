using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NBF.J(source, value) is source.ErrorState = value. Its 3 calls
	/// (SingleShapeBusiness.DirectionAndLineErrors.cs) pass an ITableItemShapeLineViewModel; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class NBF
	{
		public static void J(ITableItemShapeLineViewModel source, ShapeLineErrorState value)
		{
			source.ErrorState = value;
		}
	}
}
