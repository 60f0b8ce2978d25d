namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: Error.P9S.ZA(path) is File.Delete. The shape metadata (ShapeMetaData) calls
	/// it where its thumbnail is set to none, on the thumbnail file it writes where one is set.
	/// </summary>
	internal static class Error
	{
		internal static class P9S
		{
			public static void ZA(string path)
			{
				System.IO.File.Delete(path);
			}
		}
	}
}
