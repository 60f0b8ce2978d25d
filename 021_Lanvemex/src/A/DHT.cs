using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DHT.J(shape) is shape.MetaData: ShapeToForm asks it whether the thumbnail is fixed (FAE), stores the
	/// thumbnail on it (VAE) and matches the view model by its key (VHT).
	/// </summary>
	internal static class DHT
	{
		public static ISingleShapeMetaData J(ISingleShape shape)
		{
			return shape.MetaData;
		}
	}
}
