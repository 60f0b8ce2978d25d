using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OKG.J(narrowing, width) is narrowing.Width = width, the setter of what
	/// PQZ.J reads (CopySteppingsTo: OKG.J(SMX.J(targetItem), PQZ.J(NBG.WH(this)))).
	/// </summary>
	internal static class OKG
	{
		public static void J(INarrowingRef narrowing, ushort? width)
		{
			narrowing.Width = width;
		}
	}
}
