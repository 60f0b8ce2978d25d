using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AVE.J(source) is source.GetEnumerator(). Its 2 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// ShapeToForm.cs) pass a List<ITableItemShapeLineViewModel> and take a
	/// List<ITableItemShapeLineViewModel>.Enumerator; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class AVE
	{
		public static List<ITableItemShapeLineViewModel>.Enumerator J(List<ITableItemShapeLineViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}
