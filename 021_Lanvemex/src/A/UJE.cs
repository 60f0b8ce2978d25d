namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UJE.J(context) is context.TargetWidth: ShapeToForm's CH trims the needles beyond it.
	/// </summary>
	internal static class UJE
	{
		public static int J(OVV context)
		{
			return context.TargetWidth;
		}
	}
}
