using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AFN.J(front, rear) is new NeedleActionIds(front, rear): RasterizeShapeElement.WideningAndFillOptions's fills
	/// take a needle action of the catalog (its front and rear action) as the actions they write (OAV.na,
	/// read back by PBO and CBO).
	/// </summary>
	internal static class AFN
	{
		public static NeedleActionIds J(NeedleActionId front, NeedleActionId rear)
		{
			return new NeedleActionIds(front, rear);
		}
	}
}
