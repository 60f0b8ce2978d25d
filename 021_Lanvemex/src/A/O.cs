namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: O.OOM(shapeData) is the shape's folder, its WorkingDirectory.
	/// The shape metadata (ShapeMetaData) keeps its thumbnail file "Thumbnail.jpg" there, beside the shape's
	/// files, which the .telrozo save packs.
	/// </summary>
	internal static class O
	{
		public static string OOM(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData)
		{
			return shapeData.WorkingDirectory;
		}
	}
}
