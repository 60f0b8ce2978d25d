/*
 * Bundles an IRegionizedKnittingElementData with its connection point infos, the KeInstanz objects
 * collected for it, and a map from integer keys to optional carriage directions. The list and the
 * map start empty.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Lanvemex.Components.Technic {
	public class SortRowsKeData {

		public IRegionizedKnittingElementData Ke;
		public IEnumerable<IConnectionPointInfo> KeConnectionPointInfos;

		public readonly IList<KeInstanz> KePositionInstanzList = new List<KeInstanz>();

		public Dictionary<int, CarriageDirection?> KeCarriageDirections = new Dictionary<int, CarriageDirection?>();
	};
}
