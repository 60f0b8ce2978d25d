using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EWX.J(source) is source.GetEnumerator(). Its call (SingleShapeBusiness.ShapeUpdate.cs)
	/// passes a ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> and take an
	/// IEnumerator<ITableItemShapeMarkViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class EWX
	{
		public static IEnumerator<ITableItemShapeMarkViewModel> J(IEnumerable<ITableItemShapeMarkViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}
