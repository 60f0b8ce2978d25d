namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DTB.J(value) is Math.Abs(value). The state data's racking sum
	/// (StateDataBase.RedoAndClosures.cs) casts it to byte, as the core piece's GetMaxRackingRear takes
	/// (byte)Math.Abs(racking.Value).
	/// </summary>
	internal static class DTB
	{
		public static sbyte J(sbyte value)
		{
			return System.Math.Abs(value);
		}
	}
}
