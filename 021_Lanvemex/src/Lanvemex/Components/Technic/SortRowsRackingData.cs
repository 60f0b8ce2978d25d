/*
 * Bundles six racking control-data accessors: rear type and value, plus additional front, rear,
 * left and right values. SortRowsPatternData.rackingData has this type, and every field starts
 * null.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic {
	// enthält Infos, die für die Analyse des Racking relevant sind
	public class SortRowsRackingData {

		public IControlDataRackingRearType cdRackingRearType;

		public IControlDataRackingRearValue cdRackingRearValue;

		public IControlDataRackingAdditionalFrontValue cdRackingAddFrontValue;

		public IControlDataRackingAdditionalRearValue cdRackingAddRearValue;

		public IControlDataRackingAdditionalLeftValue cdRackingAddLeftValue;

		public IControlDataRackingAdditionalRightValue cdRackingAddRightValue;
	};
}
