using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QJE.J(context, shape) is context.CurrentSingleShape = shape: ShapeToForm's CreateForm fills its new context.
	/// </summary>
	internal static class QJE
	{
		public static void J(OVV context, ISingleShape shape)
		{
			context.CurrentSingleShape = shape;
		}
	}
}
