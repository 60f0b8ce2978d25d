namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SGWH.J() is Environment.CurrentManagedThreadId. Each call
	/// sits in a compiled iterator (ShapeLines.Closures.cs, RasterizeShapeElement.ClosuresAndIterators.cs, StateDataBase.RedoAndClosures.cs): the constructor keeps the
	/// creating thread's id in initialThreadId and GetEnumerator compares it before handing out
	/// the iterator itself.
	/// </summary>
	internal static class SGWH
	{
		public static int J()
		{
			return System.Environment.CurrentManagedThreadId;
		}
	}
}
