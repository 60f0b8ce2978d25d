using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LQG.J(item, value) is item.ShapeNarrowingLook = value: MultiStepNarrowingItemRef.Process
	/// puts the recorded value back through its own setter.
	/// </summary>
	internal static class LQG
	{
		public static void J(MultiStepNarrowingItemRef item, ShapeNarrowingLook value)
		{
			item.ShapeNarrowingLook = value;
		}
	}
}
