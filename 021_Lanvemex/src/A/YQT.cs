using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YQT.J(message) is new OutputWindowMessage(message): SingleShapeBusiness.ShapeUpdate.cs
	/// publishes its result to the output window for each message of the form creation, as
	/// RegionService publishes new OutputWindowMessage(evidenceMessage) for each of the shape-to-form
	/// evidences.
	/// </summary>
	internal static class YQT
	{
		public static OutputWindowMessage J(IEvidenceMessageBase message)
		{
			return new OutputWindowMessage(message);
		}
	}
}
