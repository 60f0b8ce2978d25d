namespace A
{
	/// <summary>
	/// The string pool of the printing part: FJC.J(offset) reads the string at a byte offset of the
	/// hidden string table, as the library's HUJ does; its calls pass the result as a string (the
	/// resource path of PrintSetupControl's InitializeComponent, the placeholders' names).
	/// </summary>
	internal static class FJC
	{
		public static string J(int offset)
		{
			return HUJ.J(offset);
		}
	}
}
