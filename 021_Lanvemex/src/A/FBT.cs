using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FBT.J(source) is source.GetEnumerator(). Its 3 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// SingleShapeBusiness.KnittingRangePass.cs, ShapeToForm.cs) pass a ReadOnlyObservableCollection<IShapeElementViewModel>
	/// and take an IEnumerator<IShapeElementViewModel>; no other member of that type fits every call's
	/// argument and result types.
	/// </summary>
	internal static class FBT
	{
		public static IEnumerator<IShapeElementViewModel> J(IEnumerable<IShapeElementViewModel> source)
		{
			return source.GetEnumerator();
		}
	}
}
