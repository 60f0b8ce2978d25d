using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PQZ.J(narrowing) is narrowing.Width: CopySteppingsTo hands its
	/// narrowing's value on to the target line's narrowing with OKG.J beside the line's stepping sizes; the
	/// narrowing's width (ushort?) is the one of its values that is a stepping size.
	/// </summary>
	internal static class PQZ
	{
		public static ushort? J(INarrowingRef narrowing)
		{
			return narrowing.Width;
		}
	}
}
