using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MQX.J(shape) is shape.ShapeData: ShapeToForm scales against its pattern's density ("without pattern data
	/// there is no density table") and finds its view model with it (QOJ).
	/// </summary>
	internal static class MQX
	{
		public static IShapeData J(ISingleShape shape)
		{
			return shape.ShapeData;
		}
	}
}
