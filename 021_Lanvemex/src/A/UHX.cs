namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UHX.J() is new NotSupportedException(), the exception that
	/// a compiled iterator's Reset throws (RasterizeShapeElement.ClosuresAndIterators.cs, StateDataBase.RedoAndClosures.cs: "throw UHX.J()" in Reset).
	/// </summary>
	internal static class UHX
	{
		public static System.Exception J()
		{
			return new System.NotSupportedException();
		}
	}
}
