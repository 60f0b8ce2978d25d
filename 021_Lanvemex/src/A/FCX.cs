using System.Linq;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FCX.J(actions) tells whether a row's needle actions all lie outside the shape (NeedleActionId.OutsideShape): ShapeToForm.CH removes such rows from the end of the form.
	/// </summary>
	internal static class FCX
	{
		public static bool J(INeedleDataNeedleAction actions)
		{
			return actions.All(action => action == NeedleActionId.OutsideShape);
		}
	}
}
