using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZZ.J(singleShape) is singleShape.CreateBaseShapeElement(): the
	/// template setters call it on a single shape they have just made and then fill the element it
	/// gives (mirror type, line keys); SingleShapeBusiness.cs takes it for the base element kind where MUE creates an
	/// element of another kind.
	/// </summary>
	internal static class AZZ
	{
		public static IShapeElement J(ISingleShape singleShape)
		{
			return singleShape.CreateBaseShapeElement();
		}
	}
}
