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

		public double Thickness { get; set; }
	}
}
