namespace Dalranix.Cps.Vision.Components.PatternData
{
	/// <summary>
	/// The values that the template 22 gives a shape element and it holds nowhere else: each keeps
	/// what is set.
	/// </summary>
	internal sealed partial class ShapeElement
	{
		public bool Enabled { get; set; }

		public bool IsAdditionalPriority { get; set; }

		// How the element's border is laid, kept as set.
		public global::Lanvemex.Components.Data.PatternData.Shape.BorderBehaviour BorderBehaviour { get; set; }
	}
}
