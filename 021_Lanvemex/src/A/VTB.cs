namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTB.J(a, b) is Math.Max(a, b). The state data's racking
	/// aggregate (StateDataBase.RedoAndClosures.cs) folds each row's racking magnitude into the largest so far, as the
	/// core piece's GetMaxRackingRear does with Math.Max.
	/// </summary>
	internal static class VTB
	{
		public static byte J(byte a, byte b)
		{
			return System.Math.Max(a, b);
		}
	}
}
