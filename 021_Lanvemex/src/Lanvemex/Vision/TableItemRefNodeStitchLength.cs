/*
 * Keeps the stitch-length settings of one design region: a description, a power tension mode, a
 * right-carriage correction and a list of per-gauge Np/Mm values, under a parent stitch-length
 * table item. While a parent is set, each scalar setter and each add or delete of a gauge value
 * records an undo task through TransactionManager. Each one also marks the parent modified and
 * raises NodeChanged or ValuesChanged, and Process replays those tasks. The node passes its parent
 * down to every gauge value it holds, so the values record their own edits under the same table
 * item. Save and Load handle the scalars as attributes and each gauge value as an n0 child
 * element.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Vision
{
	internal sealed class TableItemRefNodeStitchLength : ITableItemRefNodeStitchLength
	{
		#region ' Events '
		private readonly WeakEvent nodeChanged = new WeakEvent();
		public event EventHandler<EventArgs<TableItemRefNodeStitchLengthProperties>> NodeChanged
		{
			add { nodeChanged.Add(value); }
			remove { nodeChanged.Remove(value); }
		}

		private readonly WeakEvent valuesChanged = new WeakEvent();
		public event EventHandler<EventArgs<TableItemRefNodeStitchLengthValuesChangeType, IStitchLengthGaugeNpMmValue>> ValuesChanged
		{
			add { valuesChanged.Add(value); }
			remove { valuesChanged.Remove(value); }
		}
		#endregion

		#region ' Private members '
		/// <summary>
		/// Kept in insertion order. AddGaugeNpMmValue keeps GaugeId unique, but Load appends
		/// without that check.
		/// </summary>
		private readonly List<StitchLengthGaugeNpMmValue> gaugeNpMmValues = new List<StitchLengthGaugeNpMmValue>();
		/// <summary>
		/// Only its Key member is compared when finding the design region, and it is tested against
		/// 0 when saving.
		/// </summary>
		private Key16 regionKey;
		private global::A.TableItemRefStitchLength parent;
		private string description;
		private PowerTensionSettingsMode? powerTensionSettings;
		private short? correctionRightCarriage;
		#endregion

		#region ' Constructors '
		public TableItemRefNodeStitchLength(global::A.TableItemRefStitchLength parent, Key16 key)
		{
			this.parent = parent;
			regionKey = key;
		}
		#endregion

		#region ' Properties '
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				// As in the other setters, equal values are skipped and the undo task is built
				// from the old value before it is replaced. NodeChanged fires after the parent is
				// marked.
				if (description != value)
				{
					AddDataTask(description, value, TableItemRefNodeStitchLengthProperties.Description);

					description = value;
					parent?.SetModified();
					OnChanged(TableItemRefNodeStitchLengthProperties.Description);
				}
			}
		}

		public PowerTensionSettingsMode? PowerTensionSettings
		{
			get
			{
				return powerTensionSettings;
			}
			set
			{
				if (powerTensionSettings != value)
				{
					AddDataTask(powerTensionSettings, value, TableItemRefNodeStitchLengthProperties.PowerTensionSettings);

					powerTensionSettings = value;
					parent?.SetModified();
					OnChanged(TableItemRefNodeStitchLengthProperties.PowerTensionSettings);
				}
			}
		}

		public short? CorrectionRightCarriage
		{
			get
			{
				return correctionRightCarriage;
			}
			set
			{
				if (correctionRightCarriage != value)
				{
					AddDataTask(correctionRightCarriage, value, TableItemRefNodeStitchLengthProperties.CorrectionRightCarriage);

					correctionRightCarriage = value;
					parent?.SetModified();
					OnChanged(TableItemRefNodeStitchLengthProperties.CorrectionRightCarriage);
				}
			}
		}

		public Key16 RegionKey
		{
			get
			{
				return regionKey;
			}
		}

		/// <summary>
		/// Walks from the parent through its Table to the Presenter as IPatternData, then returns
		/// the first design region whose Key.Key equals this node's key. A missing parent or table,
		/// a presenter that is not IPatternData, or no match all give null.
		/// </summary>
		public IDesignRegionData FindDesignRegionData()
		{
			return (parent?.Table?.Presenter as IPatternData)?.DesignStateData.Regions.FirstOrDefault(IsRegionKeyMatch);
		}

		public IEnumerable<IStitchLengthGaugeNpMmValue> GaugeNpMmValues
		{
			get
			{
				return gaugeNpMmValues;
			}
		}

		/// <summary>
		/// The value comes back with no parent, so edits made to it before AddGaugeNpMmValue are
		/// not recorded. CopyTo relies on this to fill a value and then record it as a single Added
		/// task.
		/// </summary>
		public IStitchLengthGaugeNpMmValue CreateGaugeNpMmValue(byte gaugeId)
		{
			return new StitchLengthGaugeNpMmValue(null, gaugeId);
		}

		public void AddGaugeNpMmValue(IStitchLengthGaugeNpMmValue value)
		{
			// A value whose GaugeId is already present is ignored without error. The same happens
			// when redo re-adds a value whose gauge has since been taken.
			if (gaugeNpMmValues.Any(item => item.GaugeId == value.GaugeId))
			{
				return;
			}
			// The cast needs the concrete class, so any other IStitchLengthGaugeNpMmValue
			// implementation throws InvalidCastException.
			var gaugeValue = (StitchLengthGaugeNpMmValue)value;
			// Attaching first lets later edits of the value be recorded. The Added task stores the
			// instance itself so undo can remove that exact object.
			gaugeValue.SetParent(parent);

			AddDataTask(null, gaugeValue, TableItemRefNodeStitchLengthValuesChangeType.Added);
			gaugeNpMmValues.Add(gaugeValue);

			parent?.SetModified();
			OnValuesChanged(TableItemRefNodeStitchLengthValuesChangeType.Added, gaugeValue);
		}

		public void DeleteGaugeNpMmValue(IStitchLengthGaugeNpMmValue value)
		{
			// Contains compares instances, because the value class does not override Equals, so an
			// equal but distinct value is not removed.
			if (gaugeNpMmValues.Contains(value))
			{
				var gaugeValue = (StitchLengthGaugeNpMmValue)value;
				gaugeNpMmValues.Remove(gaugeValue);

				AddDataTask(gaugeValue, null, TableItemRefNodeStitchLengthValuesChangeType.Removed);
				// Once detached, the removed value records no undo tasks and marks nothing
				// modified if it is edited afterwards; undo re-attaches it through
				// AddGaugeNpMmValue.
				gaugeValue.SetParent(null);

				parent?.SetModified();
				OnValuesChanged(TableItemRefNodeStitchLengthValuesChangeType.Removed, gaugeValue);
			}
		}
		#endregion

		#region ' Copy '
		public void CopyTo(ITableItemRefNodeStitchLength target)
		{
			var targetNode = (TableItemRefNodeStitchLength)target;
			targetNode.Description = description;
			targetNode.CorrectionRightCarriage = correctionRightCarriage;
			targetNode.PowerTensionSettings = powerTensionSettings;
			// Gauge values are replaced only when the source has some; an empty source leaves the
			// target's list as it was.
			if (gaugeNpMmValues.Count > 0)
			{
				// ToList takes a snapshot, because deleting from the list while enumerating it
				// would throw. Deleting and adding through the target's public methods records
				// each change as its own undo task.
				foreach (var item in targetNode.gaugeNpMmValues.ToList())
				{
					target.DeleteGaugeNpMmValue(item);
				}
				foreach (var item in gaugeNpMmValues)
				{
					var value = target.CreateGaugeNpMmValue(item.GaugeId);
					item.CopyTo(value);
					target.AddGaugeNpMmValue(value);
				}
			}
		}
		#endregion

		#region ' Internal methods '
		/// <summary>
		/// Pushes the parent to every gauge value so the node and its values switch between
		/// recorded and unrecorded edits together.
		/// </summary>
		internal void SetParent(global::A.TableItemRefStitchLength value)
		{
			parent = value;
			foreach (var item in gaugeNpMmValues)
			{
				item.SetParent(value);
			}
		}
		#endregion

		#region ' Private methods '
		private void OnChanged(TableItemRefNodeStitchLengthProperties property)
		{
			nodeChanged.FireEvent(this, new EventArgs<TableItemRefNodeStitchLengthProperties>(property));
		}
		private void OnValuesChanged(TableItemRefNodeStitchLengthValuesChangeType type, IStitchLengthGaugeNpMmValue value)
		{
			valuesChanged.FireEvent(this, new EventArgs<TableItemRefNodeStitchLengthValuesChangeType, IStitchLengthGaugeNpMmValue>(type, value));
		}
		private bool IsRegionKeyMatch(IDesignRegionData value)
		{
			return value.Key.Key == regionKey.Key;
		}
		private void AddDataTask<T>(T valueBefore, T valueAfter, Enum storageId)
		{
			if (parent != null)
			{
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, valueBefore, valueAfter, storageId);
			}
		}
		/// <summary>
		/// Scalar properties are replayed through their setters. When Property is not a
		/// TableItemRefNodeStitchLengthProperties, it is tried as a list change. Undoing an Added
		/// removes the stored new value and redoing adds it back; undoing a Removed adds the stored
		/// old value back and redoing removes it again. An unlisted member of either enum throws,
		/// and a property of neither type is ignored.
		/// </summary>
		public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, ProcessType processType)
		{
			switch (dataTaskRef.Property as TableItemRefNodeStitchLengthProperties?)
			{
				case (TableItemRefNodeStitchLengthProperties.Description):
					Description = processType == ProcessType.Undo ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue;
					break;
				case (TableItemRefNodeStitchLengthProperties.CorrectionRightCarriage):
					CorrectionRightCarriage = processType == ProcessType.Undo ? ((IDataTaskRef<short?>)dataTaskRef).OldValue : ((IDataTaskRef<short?>)dataTaskRef).NewValue;
					break;
				case (TableItemRefNodeStitchLengthProperties.PowerTensionSettings):
					PowerTensionSettings = processType == ProcessType.Undo ? ((IDataTaskRef<PowerTensionSettingsMode?>)dataTaskRef).OldValue : ((IDataTaskRef<PowerTensionSettingsMode?>)dataTaskRef).NewValue;
					break;
				case null:
					var changeType = dataTaskRef.Property as TableItemRefNodeStitchLengthValuesChangeType?;
					switch (changeType)
					{
						case (TableItemRefNodeStitchLengthValuesChangeType.Added):
							if (((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).NewValue != null)
							{
								if (processType == ProcessType.Undo)
								{
									// remove
									DeleteGaugeNpMmValue(((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).NewValue);
								}
								else
								{
									// re- add
									AddGaugeNpMmValue(((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).NewValue);
								}
							}
							break;
						case (TableItemRefNodeStitchLengthValuesChangeType.Removed):
							if (((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).OldValue != null)
							{
								if (processType == ProcessType.Undo)
								{
									// add
									AddGaugeNpMmValue(((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).OldValue);
								}
								else
								{
									// re-remove
									DeleteGaugeNpMmValue(((IDataTaskRef<StitchLengthGaugeNpMmValue>)dataTaskRef).OldValue);
								}
							}
							break;
						case null:
							break;
						default:
							throw new InvalidOperationException();
					}
					break;
				default:
					throw new InvalidOperationException();
			}
		}
		#endregion

		#region "  Serialization  "
		private enum StorageKey : int
		{
			t0 = 0,
			t1 = 1,
			t2 = 2,
			t3 = 3,
			n0 = 4,
			v = 5
		}

		/// <summary>
		/// Version 2 always writes v; each other attribute is written only when set. A zero region
		/// key is omitted, and so is a description that is null or whitespace. Each gauge value is
		/// saved into a new n0 element with the same schema and appended.
		/// </summary>
		public XElement Save(IStorageSchema schema, XElement targetNode)
		{
			var version = schema.GetVersion(TableKind.StitchLength);
			switch (version)
			{
				case (0):
					return null;
				case (2):
					targetNode.SetAttributeValue(StorageKey.v, version);
					if (regionKey.Key != 0)
					{
						targetNode.SetAttributeValue(StorageKey.t0, regionKey);
					}
					if (PowerTensionSettings != null)
					{
						targetNode.SetAttributeValue(StorageKey.t1, PowerTensionSettings);
					}
					if (!String.IsNullOrWhiteSpace(Description))
					{
						targetNode.SetAttributeValue(StorageKey.t2, Description);
					}
					if (CorrectionRightCarriage != null)
					{
						targetNode.SetAttributeValue(StorageKey.t3, CorrectionRightCarriage);
					}
					foreach (var item in gaugeNpMmValues)
					{
						var node = item.Save(schema, new XElement(StorageKey.n0.ToString()));
						targetNode.Add(node);
					}
					break;
				default:
					throw new NotSupportedException(String.Format("Unknown '{0}' version '{1}'.", GetType().Name, version));
			}
			return targetNode.HasAttributes ? targetNode : null;
		}

		public bool Load(XElement node)
		{
			var version = node.ReadVersion(StorageKey.v);
			if (version != null)
			{
				switch (version.Value)
				{
					case (2):
						{
							// Scalar fields are assigned directly, so loading records no undo task
							// and raises no events.
							foreach (var item in node.Attributes())
							{
								StorageKey key;
								if (Enum.TryParse(item.Name.LocalName, false, out key))
								{
									switch (key)
									{
										case (StorageKey.v):
											break;
										case (StorageKey.t0):
											if (!Key16.TryParse(item.Value, out regionKey))
											{
												node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
											}
											break;
										case (StorageKey.t1):
											{
												PowerTensionSettingsMode value;
												if (!Enum.TryParse(item.Value, out value))
												{
													node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
												}
												else
												{
													powerTensionSettings = value;
												}
												break;
											}
										case (StorageKey.t2):
											description = item.Value;
											break;
										case (StorageKey.t3):
											{
												short value;
												if (!short.TryParse(item.Value, out value))
												{
													node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
												}
												else
												{
													correctionRightCarriage = value;
												}
												break;
											}
										default:
											node.Name.LocalName.Report(item.Name.LocalName, WarningType.XmlAttribute);
											continue;
									}
								}
								else
								{
									node.Name.LocalName.Report(item.Name.LocalName, WarningType.XmlAttribute);
								}
							}
							// Children are read after all attributes. Only n0 children are loaded;
							// any other name, including another StorageKey member, is reported as
							// a warning.
							foreach (var item in node.Elements())
							{
								StorageKey elementKey;
								if (!Enum.TryParse(item.Name.LocalName, out elementKey))
								{
									node.Name.LocalName.Report(item.Name.LocalName, WarningType.XmlElement);
									continue;
								}
								switch (elementKey)
								{
									case (StorageKey.n0):
										var gaugeValue = new StitchLengthGaugeNpMmValue();
										// A gauge value that fails to load stops the whole load
										// with false, and the values loaded before it stay in the
										// list.
										if (!gaugeValue.Load(item))
										{
											return false;
										}
										// Loaded values are attached to this node's parent and
										// appended without the GaugeId duplicate check or a
										// ValuesChanged event.
										gaugeValue.SetParent(parent);
										gaugeNpMmValues.Add(gaugeValue);
										break;
									default:
										node.Name.LocalName.Report(elementKey.ToString(), WarningType.XmlElement);
										continue;
								}
							}
						}
						break;
					default:
						node.Name.LocalName.Report("", ErrorType.UnknownXmlVersion, false);
						return false;
				}
			}
			else
			{
				node.Name.LocalName.Report("", ErrorType.UnknownXmlVersion, false);
				return false;
			}
			return true;
		}
		#endregion
	}
}
