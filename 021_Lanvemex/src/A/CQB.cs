namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CQB.J(data) is data.Number: "numbers are compared through CQB.J"
	/// in the stroke number's ==.
	/// </summary>
	internal static class CQB
	{
		public static ushort J(ControlDataStrokeNumber data)
		{
			return data.Number;
		}
	}
}
