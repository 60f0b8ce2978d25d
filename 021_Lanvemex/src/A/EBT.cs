using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EBT.J(source) is source.Current. Its 3 calls (SingleShapeBusiness.ShapeUpdate.cs,
	/// SingleShapeBusiness.KnittingRangePass.cs, ShapeToForm.cs) pass an IEnumerator<IShapeElementViewModel> and take an
	/// IShapeElementViewModel; no other member of that type fits every call's argument and result
	/// types.
	/// </summary>
	internal static class EBT
	{
		public static IShapeElementViewModel J(IEnumerator<IShapeElementViewModel> source)
		{
			return source.Current;
		}
	}
}
