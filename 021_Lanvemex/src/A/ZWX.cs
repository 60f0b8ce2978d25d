using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZWX.J(source) is source.Current. Its call (SingleShapeBusiness.ShapeUpdate.cs) passes an
	/// IEnumerator<ITableItemShapeMarkViewModel> and take an ITableItemShapeMarkViewModel; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class ZWX
	{
		public static ITableItemShapeMarkViewModel J(IEnumerator<ITableItemShapeMarkViewModel> source)
		{
			return source.Current;
		}
	}
}
