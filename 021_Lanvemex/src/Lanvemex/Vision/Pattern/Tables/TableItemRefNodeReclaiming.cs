/*
 * Holds one table entry that pairs a region key with an optional short value and a description,
 * and links it to the reclaiming table reference that owns it. A setter that receives a different
 * value does four things in order: it offers the old and new values to an open transaction as an
 * undoable correction, stores the value, marks the owner modified, and fires NodeChanged. Process
 * replays those corrections through the same setters. Save writes the entry as XML attributes for
 * the schema's generation, and Load reads them back, reporting bad or unknown attributes to
 * FileReport instead of stopping.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Pattern.Tables
{
	internal sealed class TableItemRefNodeReclaiming :
		ITableItemRefNodeReclaiming
	{
		/// <summary>
		/// The owner may be null. Every use of m_owner checks for null, so a node without an owner
		/// records no corrections and marks nothing modified, but it still raises NodeChanged.
		/// </summary>
		public TableItemRefNodeReclaiming(Lanvemex.Vision.Process.TableItemRefReclaiming owner, Key16 regionKey)
		{
			this.m_owner = owner;
			this.m_regionKey = regionKey;
		}

		#region ITableItemRefNodeReclaiming Members

		#region Events

		/// <summary>
		/// Backing store for NodeChanged. The accessors below only forward to it, and OnChanged is
		/// the one place that fires it.
		/// </summary>
		private readonly WeakEvent _nodeChanged = new WeakEvent();

		public event EventHandler<EventArgs<TableItemRefNodeReclaimingProperties>> NodeChanged
		{
			add
			{
				_nodeChanged.Add(value);
			}
			remove
			{
				_nodeChanged.Remove(value);
			}
		}

		#endregion Events

		#region Properties

		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				// Assigning an equal string does nothing: no correction, no modified flag and no
				// event. The comparison is by value, so null and "" count as different.
				if (m_description != value)
				{
					// The correction is recorded before the field is overwritten, so it still
					// holds the old value that Process applies on undo.
					SaveCorrection(m_description, value, TableItemRefNodeReclaimingProperties.Description);
					m_description = value;
					var dataOwner = m_owner;
					if (dataOwner != null)
					{
						dataOwner.SetModified();
					}
					OnChanged(TableItemRefNodeReclaimingProperties.Description);
				}

			}
		}

public short? Value
		{
			get
			{
				return m_value;
			}
			set
			{
				// This is a nullable comparison. Null equals null, and null differs from any
				// number, so setting null on a node that holds 5 still records a correction and
				// fires the event.
				if (m_value != value)
				{
					SaveCorrection(m_value, value, TableItemRefNodeReclaimingProperties.Value);
					m_value = value;
					var dataOwner = m_owner;
					if (dataOwner != null)
					{
						dataOwner.SetModified();
					}
					OnChanged(TableItemRefNodeReclaimingProperties.Value);
				}

			}
		}

public Key16 RegionKey
		{
			get
			{
				return m_regionKey;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Follows the chain from the owner to its Table and then to that table's Presenter. A null
		/// link, or a presenter that is not an IPatternData, gives null. Otherwise the result is
		/// the first region whose key matches, or null if no region matches.
		/// </summary>
		public IDesignRegionData FindDesignRegionData()
		{
			{
				var dataOwner = m_owner;
				var tableRef = dataOwner != null ? dataOwner.Table : null;
				var tableOwner = tableRef != null ? tableRef.Presenter : null;
				var pattern = (tableOwner as IPatternData);
				if (null == pattern)
				{
					return null;
				}
				return pattern.DesignStateData.Regions.FirstOrDefault(ItemRefFindDesignRegionData);
			}
		}

		/// <summary>
		/// Only Description and Value are copied, not RegionKey. Because the values go through the
		/// target's setters, the target records its own corrections and fires its own events for
		/// each field that differs.
		/// </summary>
		public void CopyTo(ITableItemRefNodeReclaiming target)
		{
			{
				target.Description = m_description;
				target.Value = m_value;
			}
		}

		#endregion Methods

		#endregion ITableItemRefNodeReclaiming Members

		#region Helper fields, properties, methods and classes

		/// <summary>
		/// Replaces the owner without recording a correction or raising an event.
		/// </summary>
		internal void SetOwner(Lanvemex.Vision.Process.TableItemRefReclaiming owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// Returns true if the region has the region key of this node
		/// </summary>
		private bool ItemRefFindDesignRegionData(IDesignRegionData item)
		{
			return item.Key.Key == m_regionKey.Key;
		}

		#region Load/Save

		public XElement Save(IStorageSchema schema, XElement targetNode)
{
			{
				// The schema gives this component's generation. Generation 0 writes nothing and
				// returns null, generation 1 writes attributes, and any other number throws.
				var generationNumber = schema[global::A.UOV.TableItemRefNodeReclaiming];
				switch (generationNumber)
				{
					case 0:
						{
							return null;
						}
					#region 1
					case 1:
						{
							targetNode.SetAttributeValue(TableItemRefNodeReclaimingXmlAttribute.v, generationNumber);
							// Default values are left out: a key of 0, a null value and a null or
							// empty description. A Value of 0 is still written, because only null
							// is skipped.
							if (m_regionKey.Key != 0)
							{
								targetNode.SetAttributeValue(TableItemRefNodeReclaimingXmlAttribute.t0, m_regionKey);
							}
							if (m_value.HasValue)
							{
								targetNode.SetAttributeValue(TableItemRefNodeReclaimingXmlAttribute.t1, m_value);
							}
							if (!string.IsNullOrEmpty(m_description))
							{
								targetNode.SetAttributeValue(TableItemRefNodeReclaimingXmlAttribute.t2, m_description);
							}
							break;
						}
					#endregion 1
					default:
						{
							throw new InvalidOperationException(GetType().Name + ": unsupported schema generation " + generationNumber);
						}
				}
				// Generation 1 always sets v, so on that path targetNode is returned.
				return (targetNode.HasAttributes ? targetNode : null);
			}
		}

		public bool Load(XElement node)
		{
			// If v gives no value, or gives any generation other than 1, the code falls through to
			// an UnsupportedGeneration error and returns false.
			int? generationNumber = node.GetEnumAttributeValue(TableItemRefNodeReclaimingXmlAttribute.v);
			if (generationNumber.HasValue)
			{
				switch (generationNumber.GetValueOrDefault())
				{
					case 1:
						{
							return LoadGeneration1(node);
						}
				}
			}
			FileReport.AddError(node.Name.LocalName, "generation", ErrorType.UnsupportedGeneration, true);
			return false;
		}

		/// <summary>
		/// XML attribute names: t0 region key, t1 value, t2 description, v generation
		/// </summary>
		private enum TableItemRefNodeReclaimingXmlAttribute
		{
			t0,
			t1,
			t2,
			v,
		}

		private bool LoadGeneration1(XElement node)
		{
			short tempValue1 = 0;
			// Fields are written directly rather than through the setters, so loading records no
			// corrections, marks nothing modified and fires no events. Fields whose attribute is
			// absent keep their current values.
			foreach (var attribute in node.Attributes())
			{
				TableItemRefNodeReclaimingXmlAttribute nodeAttribute;
				// Names are matched against the enum case-insensitively, so "T1" reads as t1. Any
				// other name gives an UnknownAttribute warning and loading continues.
				if (System.Enum.TryParse<TableItemRefNodeReclaimingXmlAttribute>(attribute.Name.LocalName, true, out nodeAttribute))
				{
					switch (nodeAttribute)
					{
						#region Load RegionKey
						case TableItemRefNodeReclaimingXmlAttribute.t0:
							{
								// On failure, the error is reported and the next attribute is
								// read. m_regionKey still holds whatever TryParse assigned to its
								// out argument.
								if (!Key16.TryParse(attribute.Value, out m_regionKey))
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidKey, true);
								}
								break;
							}
						#endregion Load RegionKey
						#region Load Value
						case TableItemRefNodeReclaimingXmlAttribute.t1:
							{
								// Text that is not a number, or a number outside -32768..32767
								// such as 40000, is reported as InvalidValue, and m_value keeps
								// its earlier content.
								if (short.TryParse(attribute.Value, out tempValue1))
								{
									m_value = new short?(tempValue1);
								}
								else
								{
									FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidValue, true);
								}
								break;
							}
						#endregion Load Value
						#region Load Description
						case TableItemRefNodeReclaimingXmlAttribute.t2:
							{
								m_description = attribute.Value;
								break;
							}
						#endregion Load Description
						// Load has already read v, so it is skipped here without a warning.
						case TableItemRefNodeReclaimingXmlAttribute.v:
							break;
						default:
							{
								FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnhandledAttribute);
								break;
							}
					}
				}
				else
				{
					FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
				}
			}
			// Once the generation is 1, the result is true. Problems with single attributes are
			// reported only to FileReport.
			return true;
		}

		#endregion Load/Save

	/// <summary>
	/// A correction is recorded only when the node has an owner and TransactionManager.Instance is
	/// not null. The call's name ties recording to an open transaction as well.
	/// </summary>
	private void SaveCorrection<T>(T originalProperty, T newProperty, Enum propName)
		{
			var owner = m_owner;
			if (owner != null)
			{
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, originalProperty, newProperty, propName);
			}
		}
		private void OnChanged(TableItemRefNodeReclaimingProperties property)
		{
			// This runs after the field is stored and the owner is marked modified, so handlers
			// read the new value.
			_nodeChanged.FireEvent(this, new EventArgs<TableItemRefNodeReclaimingProperties>(property));
		}

/// <summary>
/// Replays a recorded change. ProcessType.Undo applies the old value, and any other type applies
/// the new one. Assigning through the setters records a further correction if a transaction is
/// open. A property name of another enum type is ignored.
/// </summary>
public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// Undo and redo go through the public setters, so they also mark the owner modified
			// and raise NodeChanged. A replay whose value equals the current one does nothing.
			var propertyName = dataTaskRef.Property as TableItemRefNodeReclaimingProperties?;
			if (propertyName.HasValue)
			{
				switch (propertyName.GetValueOrDefault())
				{
					case TableItemRefNodeReclaimingProperties.Description:
						{
							// The cast to IDataTaskRef<string> throws InvalidCastException if the
							// task recorded for Description has another value type.
							Description = ((processType == ProcessType.Undo) ? ((IDataTaskRef<string>)dataTaskRef).OldValue : ((IDataTaskRef<string>)dataTaskRef).NewValue);
							break;
						}
					case TableItemRefNodeReclaimingProperties.Value:
						{
							Value = ((processType == ProcessType.Undo) ? ((IDataTaskRef<short?>)dataTaskRef).OldValue : ((IDataTaskRef<short?>)dataTaskRef).NewValue);
							break;
						}
					default:
						{
							throw new ArgumentOutOfRangeException();
						}
				}
			}
		}

		/// <summary>
		/// Set by the constructor or by SetOwner, and checked for null before every use.
		/// </summary>
		private Lanvemex.Vision.Process.TableItemRefReclaiming m_owner ;

		private string m_description;

		private short? m_value;

		/// <summary>
		/// Set only by the constructor and by Load, because RegionKey has no setter.
		/// </summary>
		private Key16 m_regionKey;

#endregion Helper fields, properties, methods and classes

	}
}
