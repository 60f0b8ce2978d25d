using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CDN.J() is EventAggregator.HasHandlers. KnittingElementData
	/// calls it before publishing its modified message, where PatternDocument and PatternElement ask
	/// whether the aggregator is there to take messages; HasHandlers is the tree's member of that
	/// meaning (ConfigurationDataAdapter asks it before publishing).
	/// </summary>
	internal static class CDN
	{
		public static bool J()
		{
			return EventAggregator.HasHandlers;
		}
	}
}
