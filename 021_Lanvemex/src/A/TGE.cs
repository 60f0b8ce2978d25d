using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TGE.J(shapeData, size) is shapeData.CreateSingleShape(size): the
	/// template 73, the readable copy of the pooled template 77, makes the new shape of the size
	/// (NewShape) at the same step.
	/// </summary>
	internal static class TGE
	{
		public static ISingleShape J(IShapeData shapeData, IShapeSize size)
		{
			return shapeData.CreateSingleShape(size);
		}
	}
}
