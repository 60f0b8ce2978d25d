namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TJB.J(data) is data.IsEmpty. The readable copy of the Vision
	/// control data, Vision/ControlDataComb.cs, reads IsEmpty where ControlDataKwLayer calls TJB.J.
	/// </summary>
	internal static class TJB
	{
		public static bool J(ControlDataBase data)
		{
			return data.IsEmpty;
		}
	}
}
