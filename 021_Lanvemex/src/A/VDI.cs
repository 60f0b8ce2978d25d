using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VDI.J(grading) is grading.TableFabricPiece: the template 73, the
	/// readable copy of the pooled template 77, reads the fabric piece table at the same step.
	/// </summary>
	internal static class VDI
	{
		public static ITableRefFabricPiece J(IGradingData grading)
		{
			return grading.TableFabricPiece;
		}
	}
}
