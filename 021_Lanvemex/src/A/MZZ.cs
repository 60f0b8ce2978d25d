using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZZ.J(message, singleShape) is message.SingleShape = singleShape.
	/// Its one call, in TelrozoRasterizedCompleteMessage's constructor, stores the shape "through a
	/// helper rather than by assigning the property directly", and the class has no other way to set it.
	/// </summary>
	internal static class MZZ
	{
		public static void J(TelrozoRasterizedCompleteMessage message, ISingleShape singleShape)
		{
			message.SingleShape = singleShape;
		}
	}
}
