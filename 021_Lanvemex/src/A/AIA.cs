namespace A
{
	/// <summary>
	/// The pair type of the obfuscator: the compiler-made closures of the shape lines business (A/ShapeLines.Closures.cs)
	/// build one of a line key and a key of its lines (new AIA&lt;Key16, Key16&gt;(first, second), as an
	/// anonymous type of two values) and read it back through LCHH.
	/// </summary>
	internal sealed class AIA<T1, T2>
	{
		public AIA(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}

		public T1 First { get; }

		public T2 Second { get; }
	}
}
