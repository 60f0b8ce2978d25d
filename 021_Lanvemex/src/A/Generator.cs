namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator over the hidden pools: Generator.J(n) and Generator.VAK(n) are
	/// the string pool's text at offset n (HUJ.J), Generator.DUK(n) the constant pool's whole number
	/// at offset n (CUJ.J). Decided by the machine attribute reads (McAttribSintral, McAttribSetup,
	/// McAttribStitchLength): J gives the query text their filters are appended to, VAK a message
	/// and a report tag, DUK the factor a database number is multiplied by before the product is
	/// cast to ushort, which "wraps around" (integer arithmetic).
	/// </summary>
	internal static class Generator
	{
		internal static string J(int offset)
		{
			return HUJ.J(offset);
		}

		internal static string VAK(int offset)
		{
			return HUJ.J(offset);
		}

		internal static int DUK(int offset)
		{
			return CUJ.J(offset);
		}
	}
}
