namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLZ.J(ref value) is value.Value: BMV reads a nullable ushort after WHN (HasValue) has passed and sets it on the configuration, RasterizeShapeElement.WideningAndFillOptions the widening's overlap value after its own test.
	/// </summary>
	internal static class FLZ
	{
		public static ushort J(ref ushort? value)
		{
			return value.Value;
		}
	}
}
