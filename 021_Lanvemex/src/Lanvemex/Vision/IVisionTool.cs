/*
 * Declares the contract for a vision tool: settable state and design-region data, read-only
 * pattern data, cloning, a name and description, a validity flag, evidence messages and a reset.
 */
using System.Collections.Generic;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision
{
	public interface IVisionTool
	{
		Lanvemex.Components.Data.PatternData.State.IStateDataBase StateData { get; set; }

		Lanvemex.Components.Data.PatternData.State.IDesignRegionData DesignRegionData { get; set; }

		/// <summary>
		/// Unlike StateData and DesignRegionData, this has only a getter, so callers cannot assign
		/// it through this interface.
		/// </summary>
		Lanvemex.Components.Data.PatternData.Pattern.IPatternData PatternData { get; }

		IVisionTool Clone();

		string Name { get; }

		string Description { get; }

		bool IsValid { get; }

		IEnumerable<Lanvemex.Components.Infrastructure.IEvidenceMessageBase> Evidences { get; }

		bool HasEvidences { get; }

		void Reset();
	}
}
