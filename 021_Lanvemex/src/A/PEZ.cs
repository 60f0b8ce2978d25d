namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PEZ.J(ams) gives the state's raster (KVV), whose row arrays the RasterizeShapeElement pieces and RasterizeSingleShape.RoundKeys write and read.
	/// </summary>
	internal static class PEZ
	{
		public static KVV J(OVV context)
		{
			return context.Raster;
		}
	}
}
