using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.VisionSpace
{
	/// <summary>
	/// Generates a pattern from pattern, state and design region data.
	/// </summary>
	[Singleton]
	[Guid("C3E3ABDE-18A0-4236-8013-10ADEC5A9DF3")]
	public interface IPatternGenerator
	{
		/// <summary>
		/// Generates the pattern.
		/// </summary>
		/// <param name="patternData">Pattern data to generate from.</param>
		/// <param name="state">State data.</param>
		/// <param name="regionData">Design region data.</param>
		/// <param name="isAutoTest">True when run as an automated test.</param>
		/// <returns>True if generation succeeded, false otherwise.</returns>
		bool Generate(IPatternData patternData, IStateDataBase state, IDesignRegionData regionData, bool isAutoTest = false);
	}
}
