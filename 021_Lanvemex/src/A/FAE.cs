using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FAE.J(metaData) is metaData.IsThumbnailFixed: ShapeToForm keeps a fixed thumbnail ("unless the shape
	/// reports that thumbnails are off").
	/// </summary>
	internal static class FAE
	{
		public static bool J(ISingleShapeMetaData metaData)
		{
			return metaData.IsThumbnailFixed;
		}
	}
}
