using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DVT.J(shapeData, name) is shapeData.CreateShapeSize(name): the
	/// template 73, the readable copy of the pooled template 77, makes the size under the same name
	/// (74325) where none is found.
	/// </summary>
	internal static class DVT
	{
		public static IShapeSize J(IShapeData shapeData, string name)
		{
			return shapeData.CreateShapeSize(name);
		}
	}
}
