using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Vision.Pattern.Tables;

namespace Lanvemex.Vision
{
	/// <summary>
	/// The storage names and versions of the cycle item's Save and Load, and its container of
	/// dynamic nodes (as TableItemRefCycle.Data.cs calls them).
	/// </summary>
	internal sealed partial class TableItemRefCycle
	{
		/// <summary>
		/// The stored versions: None writes nothing, V2_0_1 is the old form that Load still reads,
		/// V3_4_1 the one Save writes (the schema's TableItemRefCycle entry).
		/// </summary>
		private enum Versions
		{
			None = 0,
			V2_0_1 = 1,
			V3_4_1 = 2,
		}

		private enum DataXmlAttribute
		{
			ItemType,
			RsIndex,
			Counter,
			Behavior,
			MinValue,
			MaxValue,
			Locked,
			Hidden,
		}

		private enum DataXmlElement
		{
			Default,
			Node,
			DynamicNodes,
			Cycle,
		}

		private enum ComponentTypeXmlAttribute
		{
			Version,
			SchemaVersion,
		}

		/// <summary>
		/// The dynamic nodes again, each as a Node element of the container; null when there are
		/// none.
		/// </summary>
		private XElement SaveDynamicNodes(IStorageSchema schema, XElement container)
		{
			foreach (var node in dynamicNodes.Values)
			{
				container.Add(node.Save(schema, new XElement(nameof(DataXmlElement.Node))));
			}
			return container.HasElements ? container : null;
		}

		/// <summary>
		/// Reads the container's Node elements as Load reads a Node element; false when one of them
		/// can't be read.
		/// </summary>
		private bool LoadDynamicNodes(XElement container)
		{
			foreach (var element in container.Elements(nameof(DataXmlElement.Node)))
			{
				var key = element.Attribute(NodeKeyAttribute);
				if (key == null || !key.Value.ToKey16(out var cycle))
					return false;

				var nodeCycle = (TableItemRefNodeCycle)CreateNode(cycle);
				if (!nodeCycle.Load(element))
					return false;

				dynamicNodes[nodeCycle.RegionKey] = nodeCycle;
			}
			return true;
		}

		/// <summary>
		/// The attribute a node writes its region key under (TableItemRefNodeCycle.Save).
		/// </summary>
		private const string NodeKeyAttribute = "regionKey";
	}
}
