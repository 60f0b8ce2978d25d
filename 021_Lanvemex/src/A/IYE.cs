using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IYE.J(dimensioning) is dimensioning.IsHorizontal: SingleShapeBusiness.cs compares
	/// it with the flip direction before it negates a control dimensioning's offset (the control
	/// dimensioning's one bool).
	/// </summary>
	internal static class IYE
	{
		public static bool J(ITableItemControlDimensioningViewModel dimensioning)
		{
			return dimensioning.IsHorizontal;
		}
	}
}
