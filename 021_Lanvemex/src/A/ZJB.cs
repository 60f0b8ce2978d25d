namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZJB.WH(data, value) is data.IsEmpty = value. The readable copy of
	/// the Vision control data, Vision/ControlDataComb.cs, sets IsEmpty to false in its setters where
	/// ControlDataKwLayer calls ZJB.WH(this, false).
	/// </summary>
	internal static class ZJB
	{
		public static void WH(ControlDataBase data, bool value)
		{
			data.IsEmpty = value;
		}
	}
}
