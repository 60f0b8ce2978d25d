using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXS.J(source, copyKind, sourceShapeLine) is
	/// source.CopyShapeLineDataToMirrorredSideOrToAllSizes(copyKind, sourceShapeLine). Its call
	/// (SingleShapeBusiness.ShapeUpdate.cs) passes a SingleShapeBusiness; no other member of that type fits every call's argument and result
	/// types.
	/// </summary>
	internal static class KXS
	{
		public static void J(ISingleShapeBusiness source, CopyShapeLineDataKind copyKind, ITableItemShapeLineViewModel sourceShapeLine)
		{
			source.CopyShapeLineDataToMirrorredSideOrToAllSizes(copyKind, sourceShapeLine);
		}
	}
}
