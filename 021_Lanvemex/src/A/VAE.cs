using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VAE.J(metaData, bytes, isFixed) is metaData.SetThumbnail(bytes, isFixed): ShapeToForm "stores it on the
	/// shape data".
	/// </summary>
	internal static class VAE
	{
		public static void J(ISingleShapeMetaData metaData, byte[] thumbnail, bool isFixed)
		{
			metaData.SetThumbnail(thumbnail, isFixed);
		}
	}
}
