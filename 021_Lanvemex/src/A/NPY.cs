using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NPY.J(text) is new Guid(text): SingleShapeBusiness.cs builds a union key from it
	/// (the Guid form of UnionKeyOrId's constructor, with a technology and a mirror), and the grading
	/// templates give the same hidden text to an item's kind and to its type description id. The text
	/// comes from the hidden string pool, so the call fails at that read here.
	/// </summary>
	internal static class NPY
	{
		public static Guid J(string text)
		{
			return new Guid(text);
		}
	}
}
