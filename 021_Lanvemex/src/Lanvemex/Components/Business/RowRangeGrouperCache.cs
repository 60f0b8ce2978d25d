/*
 * Keeps one CompoundRowRangeGrouper per region id and saves or loads the whole map as XML. Save
 * adds a RowRangeGrouperCache element for each entry, holding a RegionId attribute and a nested
 * RowRangeGrouper element. Load reads every child element of the node it is given in that same
 * shape.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Lanvemex.Components.Business
{
    using System;
    using Lanvemex.Vision.Decoration.Controllers;

    internal sealed class RowRangeGrouperCache : IRowRangeGrouperCache
	{
		private enum Xmlname
		{
			RowRangeGrouperCache,
			RegionId,
			RowRangeGrouper
		}

		/// <summary>
		/// A region id is unique as a key, so adding or loading the same id replaces the earlier
		/// grouper.
		/// </summary>
		private readonly Dictionary<Guid, CompoundRowRangeGrouper> _cache = new Dictionary<Guid, CompoundRowRangeGrouper>();

        public void Add(Guid regionId, IRowRangeGrouper grouper)
        {
            // Replaces any grouper already stored for the region. Throws when the grouper is not a
            // CompoundRowRangeGrouper.
            _cache[regionId] = (CompoundRowRangeGrouper) grouper;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a region id with no stored grouper.
        /// </summary>
        public IRowRangeGrouper this[Guid index] => _cache[index];

        public void Load(XElement node)
        {
           
                // Entries are merged into the existing map, which is not cleared first; a child
                // element without a RegionId attribute makes new Guid throw.
                foreach (var xElement in node.Elements())
                {
                    var regionId = new Guid((string)xElement.Attribute(Xmlname.RegionId.ToString()));
                    var grouper = new CompoundRowRangeGrouper();
                    grouper.ReadXml(xElement.Element(Xmlname.RowRangeGrouper.ToString()));

                    _cache[regionId] = grouper;
                }
        }

        public XElement Save(XElement targetNode)
        {
            // The elements are added to targetNode itself, and the same node is returned for
            // chaining.
            foreach (var pair in _cache)
            {
                var node = new XElement(Xmlname.RowRangeGrouperCache.ToString());
                node.Add(new XAttribute(Xmlname.RegionId.ToString(), pair.Key));
                node.Add(pair.Value.WriteXml(new XElement(Xmlname.RowRangeGrouper.ToString())));
                targetNode.Add(node);
            }
            return targetNode;
        }
	}
}
