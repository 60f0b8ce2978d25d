namespace A
{
	/// <summary>
	/// The side of a shape element the rasterizer works on (<c>EVV.amm</c>, the side of an edge
	/// item <c>EVV.JAV</c>, compared as a byte with hidden constants). Declared nowhere in the tree;
	/// its callers name no member, they cast the values from the constant pool.
	/// </summary>
	internal enum JDV : byte
	{
	}
}
