using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EAS.J(source, item) is source.Contains(item). Its call (SingleShapeBusiness.DirectionAndLineErrors.cs)
	/// passes a ReadOnlyObservableCollection<ITableItemShapeLineViewModel> and take a bool; no other
	/// member of that type fits every call's argument and result types.
	/// </summary>
	internal static class EAS
	{
		public static bool J(ICollection<ITableItemShapeLineViewModel> source, ITableItemShapeLineViewModel item)
		{
			return source.Contains(item);
		}
	}
}
