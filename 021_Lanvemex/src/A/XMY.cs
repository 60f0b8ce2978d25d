namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMY.J(ref version) is version.Value: the control data Load
	/// methods hand the version they read on to LoadTemplateAttributes with it once NMY.J found it
	/// present.
	/// </summary>
	internal static class XMY
	{
		public static int J(ref int? value)
		{
			return value.Value;
		}
	}
}
