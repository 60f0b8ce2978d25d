/*
 * Holds one gauge's pair of optional stitch-length values, an Np value and an Mm value, for a
 * stitch-length table item, with undo and XML storage. Setting either value records an undo task
 * through TransactionManager, marks the parent modified and raises Changed. Process replays such a
 * task by calling the same setters. Tasks are recorded only while a parent is set, so edits made
 * to a detached value leave no history. Save and Load write and read the gauge id and both values
 * as attributes of a version 2 node.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System;
using System.Collections.Concurrent;
using System.Xml.Linq;

namespace Lanvemex.Vision
{
	internal sealed class StitchLengthGaugeNpMmValue : IStitchLengthGaugeNpMmValue
	{
		#region ' Events '
		private readonly WeakEvent changed = new WeakEvent();
		public event EventHandler<EventArgs<StitchLengthGaugeNpMmValueProperties>> Changed
		{
			add { changed.Add(value); }
			remove { changed.Remove(value); }
		}
		#endregion

		#region ' Private members '
		/// <summary>
		/// While this is null, the setters change the field and raise Changed but record no undo
		/// task and mark nothing modified.
		/// </summary>
		private global::A.TableItemRefStitchLength parent;
		private ushort? npValue;
		private ushort? mmValue;
		private byte gaugeId;
		#endregion

		#region ' Constructors '
		/// <summary>
		/// Used by the node's Load, which fills the fields from XML and only then attaches the
		/// parent with SetParent.
		/// </summary>
		public StitchLengthGaugeNpMmValue()
		{
		}

		public StitchLengthGaugeNpMmValue(global::A.TableItemRefStitchLength parent, byte gaugeId)
		{
			this.parent = parent;
			GaugeId = gaugeId;
		}
		#endregion

		#region ' Copy '
		/// <summary>
		/// Copies only the two values: GaugeId keeps whatever the target was created with, and
		/// GUILineCount is not copied. The assignments go through the target's setters, so they
		/// record undo only if the target already has a parent.
		/// </summary>
		public void CopyTo(IStitchLengthGaugeNpMmValue target)
		{
			target.MmValue = mmValue;
			target.NpValue = npValue;
		}
		#endregion

		#region ' Properties '
		public byte GaugeId
		{
			get
			{
				return gaugeId;
			}
			private set
			{
				gaugeId = value;
			}
		}

		public ushort? NpValue
		{
			get
			{
				return npValue;
			}
			set
			{
				// Equal values, including null to null, are skipped so no empty task or event is
				// produced. AddDataTask runs before the assignment because it needs the old value,
				// and Changed fires last so handlers read the new one.
				if (npValue != value)
				{
					AddDataTask(npValue, value, StitchLengthGaugeNpMmValueProperties.NpValue);

					npValue = value;
					parent?.SetModified();
					OnChanged(StitchLengthGaugeNpMmValueProperties.NpValue);
				}
			}
		}

		public ushort? MmValue
		{
			get
			{
				return mmValue;
			}
			set
			{
				if (mmValue != value)
				{
					AddDataTask(mmValue, value, StitchLengthGaugeNpMmValueProperties.MmValue);

					mmValue = value;
					parent?.SetModified();
					OnChanged(StitchLengthGaugeNpMmValueProperties.MmValue);
				}
			}
		}

		/// <summary>The count of courses the value is used for, kept as set.</summary>
		public ushort GUILineCount { get; set; }
		#endregion

		#region ' Internal methods '
		internal void SetParent(global::A.TableItemRefStitchLength value)
		{
			parent = value;
		}
		#endregion

		#region ' Private methods '
		private void OnChanged(StitchLengthGaugeNpMmValueProperties property)
		{
			changed.FireEvent(this, new EventArgs<StitchLengthGaugeNpMmValueProperties>(property));
		}
		/// <summary>
		/// This checks this value's own parent, so a value made by CreateGaugeNpMmValue records
		/// nothing until AddGaugeNpMmValue attaches it.
		/// </summary>
		private void AddDataTask<T>(T valueBefore, T valueAfter, Enum storageId)
		{
			if (parent != null)
			{
				TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<T>(this, valueBefore, valueAfter, storageId);
			}
		}
		/// <summary>
		/// Undo writes the old value back and any other process type writes the new one, both
		/// through the setters, so the parent is marked and Changed fires again. A Property that is
		/// not a StitchLengthGaugeNpMmValueProperties casts to null and is ignored; an unlisted
		/// member of that enum throws.
		/// </summary>
		public void Process(Lanvemex.Components.Data.PatternData.IDataTaskRef dataTaskRef, ProcessType processType)
		{
			switch (dataTaskRef.Property as StitchLengthGaugeNpMmValueProperties?)
			{
				case (StitchLengthGaugeNpMmValueProperties.NpValue):
					NpValue = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>)dataTaskRef).OldValue : ((IDataTaskRef<ushort?>)dataTaskRef).NewValue;
					break;
				case (StitchLengthGaugeNpMmValueProperties.MmValue):
					MmValue = processType == ProcessType.Undo ? ((IDataTaskRef<ushort?>)dataTaskRef).OldValue : ((IDataTaskRef<ushort?>)dataTaskRef).NewValue;
					break;
				case null:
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
			v = 3
		}

		/// <summary>
		/// Version 0 writes nothing and returns null. Version 2 always writes v and t0, and writes
		/// t1 and t2 only for non-null values. Any other version throws NotSupportedException.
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
					targetNode.SetAttributeValue(StorageKey.t0, GaugeId);
					if (MmValue != null)
					{
						// xelements in v2 cannot have null values
						targetNode.SetAttributeValue(StorageKey.t1, MmValue);
					}
					if (NpValue != null)
					{
						// xelements in v2 cannot have null values
						targetNode.SetAttributeValue(StorageKey.t2, NpValue);
					}
					break;
				default:
					throw new NotSupportedException(String.Format("Unknown '{0}' version '{1}'.", GetType().Name, version));
			}
			// A null result is returned when the node holds no attribute.
			return targetNode.HasAttributes ? targetNode : null;
		}

		public bool Load(XElement node)
		{
			// When no version is read, or it is not 2, the node is reported as an unknown version
			// and Load returns false.
			var version = node.ReadVersion(StorageKey.v);
			if (version != null)
			{
				switch (version.Value)
				{
					case (2):
						{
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
											{
												byte value;
												// A number outside the byte range, such as 300,
												// fails to parse and is reported as an error.
												// GaugeId stays unchanged and Load still returns
												// true.
												if (!byte.TryParse(item.Value, out value))
												{
													node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
												}
												else
												{
													GaugeId = value;
												}
												break;
											}
										case (StorageKey.t1):
											{
												ushort value;
												if (!ushort.TryParse(item.Value, out value))
												{
													node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
												}
												else
												{
													// The fields are set directly, so loading records no
													// undo task, marks nothing modified and raises no
													// Changed event.
													mmValue = value;
												}
												break;
											}
										case (StorageKey.t2):
											{
												ushort value;
												if (!ushort.TryParse(item.Value, out value))
												{
													node.Name.LocalName.Report(item.Name.LocalName, ErrorType.XmlAttributeValue, false);
												}
												else
												{
													npValue = value;
												}
												break;
											}
										default:
											node.Name.LocalName.Report(item.Name.LocalName, WarningType.XmlAttribute);
											break;
									}
								}
								else
								{
									node.Name.LocalName.Report(item.Name.LocalName, WarningType.XmlAttribute);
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
