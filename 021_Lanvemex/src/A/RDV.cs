namespace A
{
	/// <summary>
	/// The step kind of the shape rasterizer's outline rasterizer (<see cref="UDV"/>), which RasterizeShapeElement.WideningAndFillOptions
	/// sets through FIZ by whether the element increases (ENZ). Its callers cast both values from
	/// the constant pool and nothing names them.
	/// </summary>
	internal enum RDV : byte
	{
	}
}
