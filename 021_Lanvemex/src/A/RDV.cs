namespace A
{
	/// <summary>
	/// The step kind of the shape rasterizer's outline rasterizer (<see cref="UDV"/>), which EVV.3
	/// sets through FIZ by whether the element increases (ENZ). Declared nowhere in the tree; its
	/// callers cast both values from the constant pool and nothing names them.
	/// </summary>
	internal enum RDV : byte
	{
	}
}
