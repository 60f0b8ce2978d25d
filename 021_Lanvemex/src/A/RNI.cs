using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RNI.J(text) is UnionKeyOrId.Parse(text). The template 73, a
	/// readable copy of the same steps, gives the texts that the pooled templates hand RNI.J (a
	/// fabric piece's linking row 145242, the protection rows' start and end rows 145096 and 145169,
	/// a mark's text row 145686) to UnionKeyOrId.Parse; the basic-data template 3.1 gives the result
	/// to a fabric piece's row position.
	/// </summary>
	internal static class RNI
	{
		public static UnionKeyOrId J(string text)
		{
			return UnionKeyOrId.Parse(text);
		}
	}
}
