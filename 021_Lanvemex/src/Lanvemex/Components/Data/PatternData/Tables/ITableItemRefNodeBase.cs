/*
 * Contract for the per-design-region value nodes of table parameter items: a description, a region
 * key and a lookup of that region.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	public interface ITableItemRefNodeBase : IDataContractRef
	{
		#pragma warning disable 1591

		string Description { [NotNull] get; set; }
		Key16 RegionKey { get; }

		/// <summary>
		/// Can return null, so callers must handle a region that is not found.
		/// </summary>
		[CanBeNull]
		IDesignRegionData FindDesignRegionData();

		#pragma warning restore 1591
	}
}
