/*
 * Holds the cycle item's stored state and moves it in and out of undo records and XML. Process
 * replays one recorded change: property records go to the setters or the item type field, and node
 * records go to AddNode or RemoveNode, with the direction chosen by Redo. Save writes the V3_4_1
 * layout, made of non-default attributes, a Default element for the main node, one Node element
 * per dynamic node and a DynamicNodes container. Load reads that layout and the older V2_0_1 one,
 * writing this class's fields and the node dictionary directly rather than through its setters,
 * and reports problems to FileReport.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Pattern.Tables;

namespace Lanvemex.Vision
{
	[DebuggerDisplay("TableItemRefCycle: Key={Key}, IsUsed={IsUsed}, Value={mainNode.Value}")]
	internal sealed partial class TableItemRefCycle
	{
		#region Data Values

		/// <summary>
		/// Save leaves MinValue and MaxValue out when they equal these, and V3_4_1 loading keeps
		/// them when the attributes are absent.
		/// </summary>
		private const ushort DefaultMinValue = 1;
		private const ushort DefaultMaxValue = 1;

		/// <summary>
		/// Back the TableItemChanged and NodesCollectionChanged events.
		/// </summary>
		private readonly WeakEvent _tableItemChanged = new WeakEvent();
		private readonly WeakEvent _nodesCollectionChanged = new WeakEvent();

		/// <summary>
		/// Main node
		/// </summary>
		private readonly TableItemRefNodeCycle mainNode;

		/// <summary>
		/// Dynamic nodes
		/// </summary>
		private readonly Dictionary<Key16, TableItemRefNodeCycle> dynamicNodes = new Dictionary<Key16, TableItemRefNodeCycle>();

		private ushort minValue = DefaultMinValue;

		private ushort maxValue = DefaultMaxValue;

		#endregion

		/// <summary>
		/// Replays an undo or redo record: Redo applies the new data and any other process type
		/// applies the old data. Setters are used, so each replay is recorded and raised again; the
		/// item type, whose setter refuses a return to Undefined, is written to its field.
		/// </summary>
		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// The base runs first. The two casts then pick out records for this class; a property
			// of another type leaves both null, and the method returns.
			base.Process(dataTaskRef, processType);
			var propertysetted = dataTaskRef.Property as TableItemRefCycleProperties?;

			if (propertysetted.HasValue)
				switch (propertysetted.Value)
				{
					case TableItemRefCycleProperties.ItemType:
						// The modified mark and change event that the setter would give are issued
						// by hand here.
						itemType = processType == ProcessType.Redo ? ((IDataTaskRef<TableItemCycleType>)dataTaskRef).NewValue : ((IDataTaskRef<TableItemCycleType>) dataTaskRef).OldValue;
						cap?.SetModified();
						RaiseTableItemChanged(TableItemRefCycleProperties.ItemType);
						break;
					case TableItemRefCycleProperties.RSIndex:
						RSIndex = processType == ProcessType.Redo ? ((IDataTaskRef<ushort?>) dataTaskRef).NewValue : ((IDataTaskRef<ushort?>) dataTaskRef).OldValue;
						break;
					case TableItemRefCycleProperties.CounterName:
						CounterName = processType == ProcessType.Redo ? ((IDataTaskRef<string>)dataTaskRef).NewValue : ((IDataTaskRef<string>)dataTaskRef).OldValue;
						break;
					case TableItemRefCycleProperties.MinValue:
						MinValue = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
						break;
					case TableItemRefCycleProperties.MaxValue:
						MaxValue = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
						break;
					case TableItemRefCycleProperties.CycleBehavior:
						CycleBehavior = processType == ProcessType.Redo ? ((IDataTaskRef<CycleBehaviorType>)dataTaskRef).NewValue : ((IDataTaskRef<CycleBehaviorType>)dataTaskRef).OldValue;
						break;
					default:
						// A cycle property with no case throws rather than being ignored.
						throw new ArgumentOutOfRangeException();
				}

			var nodesChanged = dataTaskRef.Property as TableItemRefNodesChangeType?;
			if (!nodesChanged.HasValue)
				return;

			switch (nodesChanged.Value)
			{
				// An Added record is replayed on redo by adding its new node and reversed
				// otherwise by removing it; Removed records mirror this with the old node. A
				// record whose node is null does nothing.
				case TableItemRefNodesChangeType.Added:
				{
					if (((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).NewValue != null)
					{
						if (processType == ProcessType.Redo)
							AddNode(((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).NewValue);
						else
							RemoveNode(((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).NewValue);
					}
				}
					break;

				case TableItemRefNodesChangeType.Removed:
				{
					if (((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).OldValue != null)
					{
						if (processType == ProcessType.Redo)
							RemoveNode(((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).OldValue);
						else
							AddNode(((IDataTaskRef<TableItemRefNodeCycle>) dataTaskRef).OldValue);
					}
				}
					break;

				default:
					// Any other change type throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			// The schema's version for this item type picks the layout. None means the item is not
			// written; V3_4_1 is written; any other version throws NotSupportedException.
			int version = schema.GetVersion(global::A.UOV.TableItemRefCycle);

            switch (version)
			{
				case (int)Versions.None:
					return null;

				case (int)Versions.V3_4_1:

					{
						//TableItemRefCycle attributes
						if (itemType != TableItemCycleType.Undefined)
						{
							// This and the following attributes are written only when they differ
							// from their starting values (Undefined, null, empty, Empty, 1, 1), so
							// a default item writes none.
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.ItemType), itemType.ToString());
						}
						if (rsIndex.HasValue)
						{
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.RsIndex), rsIndex);
						}
						if (!string.IsNullOrEmpty(counterName))
						{
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.Counter), counterName);
						}
						if (cycleBehavior != CycleBehaviorType.Empty)
						{
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.Behavior), cycleBehavior.ToString());
						}
						if (minValue != DefaultMinValue)
						{
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.MinValue), minValue);
						}
						if (maxValue != DefaultMaxValue)
						{
							targetNode.SetAttributeValue(nameof(DataXmlAttribute.MaxValue), maxValue);
						}

						//MainNode
						targetNode.Add(mainNode.Save(schema, new XElement(nameof(DataXmlElement.Default))));

						//DynamicNodes
						foreach (var node in dynamicNodes.Values)
						{
							// Each dynamic node becomes its own Node element, which V3_4_1 loading
							// reads back by its key attribute.
							targetNode.Add(node.Save(schema, new XElement(nameof(DataXmlElement.Node))));
						}

						//Dynamic Nodes Container
						targetNode.Add(SaveDynamicNodes(schema, new XElement(nameof(DataXmlElement.DynamicNodes))));

						// Version is stamped only when something was written.
						if (targetNode.HasAttributes || targetNode.HasElements)
						{
							targetNode.SetAttributeValue(nameof(ComponentTypeXmlAttribute.Version), version);
						}

						break;
					}
				default:
					throw new NotSupportedException(GetType().Name + Properties.Resources.VERSION_NOT_SUPPORTED + version);
			}

            // The element is returned only when it carries attributes; otherwise null.
            return targetNode.HasAttributes ? targetNode : null;
        }

		/// <summary>
		/// Returns false on a missing version or on the failures below that abort. Failures that
		/// only log keep the load going and still return true.
		/// </summary>
		public override bool Load(XElement node)
		{
			ushort tempValue;
			ushort designRegionIndex, subsystemIndex;
			bool isCommon, isSubsystemCommon, flag;

			// A missing version is reported as an error and stops the load.
			var version = node.ReadVersion(nameof(ComponentTypeXmlAttribute.Version));
			if (!version.HasValue)
			{
				FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.InvalidData, false);
				return false;
			}

            switch (version.Value)
			{
				case (int)Versions.V2_0_1:

					{
						//TableItemRefCycle attributes
						foreach (var attr in node.Attributes())
						{
						    switch (attr.Name.LocalName)
							{
								case nameof(DataXmlAttribute.ItemType):
									if (!attr.Value.TryToUShort(out tempValue))
									{
										FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
										break;
									}
									mainNode.Value = tempValue;
									break;

								case nameof(DataXmlAttribute.RsIndex):
									if (!attr.Value.TryToUShort(out minValue))
										FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
									break;

								case nameof(DataXmlAttribute.Counter):
									if (!attr.Value.TryToUShort(out maxValue))
										FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
									break;

								case nameof(DataXmlAttribute.MinValue):
									if (!Enum.TryParse(attr.Value, out cycleBehavior) && attr.Value != nameof(CycleBehaviorType.Empty))
										FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
									break;

								case nameof(DataXmlAttribute.Behavior):
								case nameof(DataXmlAttribute.MaxValue):
								case nameof(ComponentTypeXmlAttribute.Version):
									break;

								default:
									FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UnexpectedData);
									break;
							}
						}

						//Read Elements
						foreach (var element in node.Elements())
						{
							var elementName = element.Name.LocalName;
							// In this layout Default children are skipped, and any child other
							// than Cycle only draws a warning.
							if (elementName == nameof(DataXmlElement.Default))
								continue;

							if (elementName != nameof(DataXmlElement.Cycle))
							{
								FileReport.AddWarning(node.Name.LocalName, elementName, WarningType.UnexpectedData);
								continue;
							}

							foreach (var attr in element.Attributes())
							{
								switch (attr.Name.LocalName)
								{
									case nameof(DataXmlAttribute.ItemType):
										// The key is stored and classified by TryGetIndices, which
										// throws for keys above MaxDataBaseKey. Subsystem-common
										// keys become Indirect with a counter name formatted from
										// the design region index. Common keys become Common with
										// no counter or RS index. All other keys become Direct,
										// with the design region index as RS index. A malformed
										// key aborts the load.
										if (!attr.Value.ToKey16(out var cycle))
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
											return false;
										}

										Key = cycle;
										TryGetIndices(Key, out designRegionIndex, out subsystemIndex, out isCommon, out isSubsystemCommon);

										if (isSubsystemCommon)
										{
											counterName = string.Format(Properties.Resources.COUNTER_NAME_FORMAT, designRegionIndex);
											rsIndex = null;
											itemType = TableItemCycleType.Indirect;
										}
										else if (isCommon)
										{
											counterName = null;
											rsIndex = null;
											itemType = TableItemCycleType.Common;
										}
										else
										{
											counterName = null;
											rsIndex = designRegionIndex;
											itemType = TableItemCycleType.Direct;
										}
										break;

									case nameof(DataXmlAttribute.RsIndex):
										try
										{
											ItemColor = attr.Value.ToDataColor();
										}
										catch (Exception exception)
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData,
												string.Concat(attr.Value, ContentResources.COLOR_NOT_DEFINED_TO_SERVE_AS_A_LANVEMEX_VALUE, typeof(DataColor), OperatingSystemStrings.SPACE, exception.Message),
												false);
										}
										break;

									case nameof(DataXmlAttribute.Counter):
										mainNode.Description = attr.Value;
										break;

									case nameof(DataXmlAttribute.MinValue):
										if (!attr.Value.TryToBool(out flag))
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
											// Unlike the other flags, a bad value here aborts the
											// load instead of only being reported.
											return false;
										}
										IsUsed = flag;
										break;

									case nameof(DataXmlAttribute.MaxValue):
										if (!attr.Value.TryToBool(out flag))
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
											break;
										}
										IsVisible = flag;
										break;

									case nameof(DataXmlAttribute.Locked):
										if (!attr.Value.TryToBool(out flag))
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
											break;
										}
										IsLocked = flag;
										break;

									case nameof(DataXmlAttribute.Hidden):
										if (!attr.Value.TryToBool(out flag))
										{
											FileReport.AddError(node.Name.LocalName, attr.Name.LocalName, ErrorType.InvalidData, false);
											break;
										}
										IsHidden = flag;
										break;

									default:
										// Unknown attributes on a Cycle element are skipped
										// silently, whereas the item element warns about them.
										continue;
								}
							}
						}

						// A missing description or value falls back to the constructor's empty
						// string and 0.
						if (mainNode.Description == null)
							mainNode.Description = string.Empty;

					    var temp = mainNode.Value;
						if (!temp.HasValue)
							mainNode.Value = 0;

						break;
					}

				case (int)Versions.V3_4_1:
					{
						//TableItemRefCycle attributes
						foreach (var attr in node.Attributes())
						{
							switch (attr.Name.LocalName)
							{
								case nameof(DataXmlAttribute.ItemType):
									// A failed Enum.TryParse leaves the field at the enum's
									// default value and adds a warning; loading continues.
									if (!Enum.TryParse(attr.Value, out itemType))
										FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.InvalidData);
									break;
								case nameof(DataXmlAttribute.RsIndex):
									// An empty value means no RS index.
									if (string.IsNullOrEmpty(attr.Value))
									{
										rsIndex = null;
										break;
									}
									if (attr.Value.TryToUShort(out tempValue))
									{
										rsIndex = tempValue;
										break;
									}
									FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.InvalidData);
									break;
								case nameof(DataXmlAttribute.Counter):
									// Taken as written, without the setter's Indirect empty-name
									// check.
									counterName = attr.Value;
									break;
								case nameof(DataXmlAttribute.Behavior):
									// As with ItemType, a failed parse leaves the enum default and
									// only warns.
									if (!Enum.TryParse(attr.Value, out cycleBehavior))
										FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.InvalidData);
									break;
								case nameof(DataXmlAttribute.MinValue):
									if (!attr.Value.TryToUShort(out minValue))
										FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.InvalidData);
									break;
								case nameof(DataXmlAttribute.MaxValue):
									if (!attr.Value.TryToUShort(out maxValue))
										FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.InvalidData);
									break;
								case nameof(ComponentTypeXmlAttribute.Version):
									break;

								default:
									FileReport.AddWarning(node.Name.LocalName, attr.Name.LocalName, WarningType.UnexpectedData);
									break;
							}
						}

						//Read elements
						foreach (var element in node.Elements())
						{
							var elementName = element.Name.LocalName;
							if (elementName == nameof(DataXmlElement.Default))
							{
								//MainNode element
								if (!mainNode.Load(element))
									return false;
							}
							else if (elementName == nameof(DataXmlElement.Node))
							{
								//DynamicNode element
								if (!element.Attribute(NodeKeyAttribute).Value.ToKey16(out var cycle))
									return false;

								// Each Node element becomes a node under the key read from its key
								// attribute. A bad key or a failed node load aborts with false and
								// leaves whatever was read so far in place.
								var nodeCycle = (TableItemRefNodeCycle)CreateNode(cycle);
								if (!nodeCycle.Load(element))
									return false;

								// Stored straight into the dictionary rather than through AddNode,
								// so no owner is set here and no event fires; a repeated key
								// replaces the earlier node.
								dynamicNodes[nodeCycle.RegionKey] = nodeCycle;
							}
							else if (elementName == nameof(DataXmlElement.DynamicNodes))
							{
								//Dynamic Nodes Container
								if (!LoadDynamicNodes(element))
									return false;
							}
							else
							{
								// Unknown child elements draw a warning and are skipped.
								FileReport.AddWarning(node.Name.LocalName, elementName, WarningType.UnexpectedData);
							}
						}

						break;
					}

                default:
                    // Any other version is reported as an error against SchemaVersion.
                    FileReport.AddError(node.Name.LocalName, nameof(ComponentTypeXmlAttribute.SchemaVersion), ErrorType.InvalidData, false);
                    break;
			}

			//success
			return true;
		}
	}
}
