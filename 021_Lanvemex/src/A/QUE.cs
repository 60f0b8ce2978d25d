using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QUE.WH(business, singleShape, type) is
	/// business.GetShapeElementName(singleShape, type): SingleShapeBusiness.cs calls it on itself for a new element's
	/// name (IUE gives it to the element), the single shape business's member with these arguments and
	/// a string result.
	/// </summary>
	internal static class QUE
	{
		public static string WH(ISingleShapeBusiness business, ISingleShape singleShape, ShapeElementType type)
		{
			return business.GetShapeElementName(singleShape, type);
		}
	}
}
