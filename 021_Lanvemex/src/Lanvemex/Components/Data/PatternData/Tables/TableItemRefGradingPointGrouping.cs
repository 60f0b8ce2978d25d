/*
 * Holds one table item that groups grading-point keys and carries two flags for fixing the
 * absolute X and Y position during a move. Its property setters record an undo task when a
 * transaction is open, mark the owning collection modified, and raise TableItemChanged. Process
 * replays recorded tasks by assigning through those same setters. Save writes version-1 attributes
 * and nests the base data in a child element named TableKey16Keys, which Load finds again by name
 * and hands to base.Load.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Infrastructure;
using System.Globalization;
using System.Xml.Linq;
using A;
using Lanvemex.Vision;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	internal sealed class TableItemRefGradingPointGrouping : FJD, ITableItemRefGradingPointGrouping
	{
		/// <summary>
		/// Member names double as XML attribute and element names, and Load maps names back with
		/// Enum.TryParse, so renaming a member changes the file format. XDist_Deprecated is never
		/// written by Save and falls to the warning branch in Load.
		/// </summary>
		private enum XmlAttributes
		{
			TableKey16Keys,
			IsAbsolutePositionXFixedForMove,
			IsAbsolutePositionYFixedForMove,
			XDist_Deprecated,
			VersionKey,
		}

		/// <summary>
		/// Starts as an empty array rather than null, so Save can test Length without a null check.
		/// </summary>
		Key16[] itemKeys = new Key16[0];
		bool isAbsolutePositionXFixedForMove = false;
		bool isAbsolutePositionYFixedForMove = false;

		private readonly WeakEvent _tableItemChanged = new WeakEvent();

		#region ctor ////////////////////////////////////////////////////////////////////////

		public TableItemRefGradingPointGrouping(TableRefCollectionBase cap)
			: base(cap)
		{
		}

		public override ITableItemRefBase QC()
		{
			// The clone is built with a null collection, so its setters skip cap.SetModified.
			var newItem = new TableItemRefGradingPointGrouping(null);
			CopyTo(newItem, true);
			return newItem;
		}

		ITableItemRefGradingPointGrouping ITableItemRefGradingPointGrouping.LanvemexClone()
		{
			return (ITableItemRefGradingPointGrouping)QC();
		}

		#endregion

		#region IDataChangeNotification

		public event EventHandler<EventArgs<TableItemRefGradingPointGroupingProperties>> TableItemChanged
		{
			add { _tableItemChanged.Add(value); }
			remove { _tableItemChanged.Remove(value); }
		}

		#endregion

		#region Properties ////////////////////////////////////////////////////////////////////////

		public override TableKind Kind { get { return TableKind.GradingPointGrouping; } }

		public Key16[] GradingPointKeys
		{
			get { return itemKeys; }
			set 
			{
				// Arrays are compared by reference: assigning a new array with equal contents
				// still records a task and fires the event, while reassigning the same instance
				// does nothing.
				if(itemKeys != value)
				{ 
					// The task is recorded before the field changes so it holds the old value;
					// Process uses OldValue on undo and NewValue on redo.
					RecordTaskIfTransactionIsOpen(itemKeys, value, TableItemRefGradingPointGroupingProperties.GradingPointKeys);
					itemKeys = value;
					if(cap!=null)
						cap.SetModified();
					this.OnTableItemChanged(TableItemRefGradingPointGroupingProperties.GradingPointKeys);
				}
			}
		}

		public bool IsAbsolutePositionXFixedForMove
		{
			get { return isAbsolutePositionXFixedForMove; }
			set
			{
				if(isAbsolutePositionXFixedForMove != value)
				{ 
					RecordTaskIfTransactionIsOpen(isAbsolutePositionXFixedForMove, value, TableItemRefGradingPointGroupingProperties.IsAbsolutePositionXFixedForMove);
					isAbsolutePositionXFixedForMove = value;
					if(cap!=null)
						cap.SetModified();
					this.OnTableItemChanged(TableItemRefGradingPointGroupingProperties.IsAbsolutePositionXFixedForMove);
				}
			}
		}

		public ushort StepValue { get; set; }

		public bool IsAbsolutePositionYFixedForMove
		{
			get { return isAbsolutePositionYFixedForMove; }
			set
			{
				if(isAbsolutePositionYFixedForMove != value)
				{
					RecordTaskIfTransactionIsOpen(isAbsolutePositionYFixedForMove, value, TableItemRefGradingPointGroupingProperties.IsAbsolutePositionYFixedForMove);
					isAbsolutePositionYFixedForMove = value;
					if(cap!=null)
						cap.SetModified();
					this.OnTableItemChanged(TableItemRefGradingPointGroupingProperties.IsAbsolutePositionYFixedForMove);
				}
			}
		}

		#endregion


		#region ICloneable

		public override void CopyTo(ITableItemRefBase item, bool withKey)
		{
			// The cast throws InvalidCastException when item is a different table item type.
			CopyTo((TableItemRefGradingPointGrouping)item, withKey);
		}

		public void CopyTo(TableItemRefGradingPointGrouping newItem, bool withKey = false)
		{
			base.CopyBaseTo(newItem, withKey);
			// Arrays are reference types, so the copy shares the same key array instead of getting
			// its own.
			newItem.itemKeys = itemKeys;
			newItem.isAbsolutePositionXFixedForMove = isAbsolutePositionXFixedForMove;
			newItem.isAbsolutePositionYFixedForMove = isAbsolutePositionYFixedForMove;

		}

		#endregion

		#region Cut/copy/paste/undo/redo - Data task functions ////////////////////////////////////////////////////////////////////////

		protected override void OnPropertyChanged(TableItemRefBaseProperty property)
		{
			// Maps the base property across by name, so every base property name must also exist
			// in TableItemRefGradingPointGroupingProperties or Enum.Parse throws
			// ArgumentException.
			OnTableItemChanged((TableItemRefGradingPointGroupingProperties)Enum.Parse(typeof(TableItemRefGradingPointGroupingProperties), property.ToString()));
		}

		private void OnTableItemChanged(TableItemRefGradingPointGroupingProperties property)
		{
			_tableItemChanged.FireEvent(this, new EventArgs<TableItemRefGradingPointGroupingProperties>(property));
		}

		public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
		{
			// The base handles its own properties first; the type check below then skips tasks
			// whose property belongs to another enum.
			base.Process(dataTaskRef, processType);

			if (dataTaskRef.Property is TableItemRefGradingPointGroupingProperties)
			{
				switch ((TableItemRefGradingPointGroupingProperties)dataTaskRef.Property)
				{
					case TableItemRefGradingPointGroupingProperties.GradingPointKeys:
						// Assigning through the setter marks the collection modified and fires the
						// event again. For example, undoing a change from [a] to [a,b] assigns
						// OldValue [a].
						GradingPointKeys = processType == ProcessType.Redo ? ((IDataTaskRef<Key16[]>)dataTaskRef).NewValue : ((IDataTaskRef<Key16[]>)dataTaskRef).OldValue;
						break;
					case TableItemRefGradingPointGroupingProperties.IsAbsolutePositionXFixedForMove:
						IsAbsolutePositionXFixedForMove = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
						break;
					case TableItemRefGradingPointGroupingProperties.IsAbsolutePositionYFixedForMove:
						IsAbsolutePositionYFixedForMove = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
						break;
				}
			}

		}

		#endregion

		#region Save/load ////////////////////////////////////////////////////////////////////////

		public override XElement Save(IStorageSchema schema, XElement targetNode)
		{
			switch (schema.GetVersion(Kind))
			{
				case 0: return null; //function will not be called since it was unused in version 0
				case 1:
					// Each attribute is written only when it differs from the default, so on load
					// an absent attribute leaves that field unchanged.
					if (itemKeys.Length > 0)
						targetNode.SetAttribute(XmlAttributes.TableKey16Keys, itemKeys.ToCs16('&'));
					if (isAbsolutePositionXFixedForMove)
						targetNode.SetAttribute(XmlAttributes.IsAbsolutePositionXFixedForMove, isAbsolutePositionXFixedForMove);
					if (isAbsolutePositionYFixedForMove)
						targetNode.SetAttribute(XmlAttributes.IsAbsolutePositionYFixedForMove, isAbsolutePositionYFixedForMove);
					// VersionKey is always written, because Load rejects any node without it.
					targetNode.SetAttribute(XmlAttributes.VersionKey, schema.GetVersion(Kind));
					break;
				default: throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "", schema.GetVersion(Kind)));
			}

			// Base data goes into a child element named after TableKey16Keys; Load recognises that
			// child by this name.
			targetNode.Add(base.Save(schema, new XElement(XmlAttributes.TableKey16Keys.ToString())));
			return targetNode;
		}

		public override bool Load(XElement node)
		{
			// Casting the attribute to int? gives null when the attribute is missing, and throws
			// FormatException when its text is not an integer.
			int? version = (int?)node.Attribute(XmlAttributes.VersionKey.ToString());
			if (!version.HasValue)
			{
				AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.VersionError);
				return false;
			}
			switch (version.Value)
			{
				case 1:
					foreach (var a in node.Attributes())
					{
						XmlAttributes attributeUsed; //optimize string to enum conversion by local caching
						if (!Enum.TryParse(a.Name.LocalName, out attributeUsed))
						{
							AddWarning(node.Name.LocalName, a.Name.LocalName, WarningType.InvalidAttribute);
							continue;
						}

						switch (attributeUsed)
						{
							// Already read above, so it is skipped here.
							case XmlAttributes.VersionKey: continue;
							case XmlAttributes.TableKey16Keys:
								// A bad value records an error but loading goes on, so Load can
								// still return true. Only version problems or a failing base.Load
								// return false.
								if (!a.Value.TryParse(out itemKeys))
									AddError(node.Name.LocalName, attributeUsed, ErrorType.ValueCastError);
								continue;
							case XmlAttributes.IsAbsolutePositionXFixedForMove:
								if (!bool.TryParse(a.Value, out isAbsolutePositionXFixedForMove))
									AddError(node.Name.LocalName, attributeUsed, ErrorType.ValueCastError);
								continue;
							case XmlAttributes.IsAbsolutePositionYFixedForMove:
								if (!bool.TryParse(a.Value, out isAbsolutePositionYFixedForMove))
									AddError(node.Name.LocalName, attributeUsed, ErrorType.ValueCastError);
								continue;
							default:
								AddWarning(node.Name.LocalName, attributeUsed.ToString(), WarningType.InvalidAttribute);
								continue;
						}
					}
					// Descendants walks every nested level, so elements inside the base child are
					// matched by name here too. Any element whose name is not an XmlAttributes
					// member adds a warning.
					foreach (var n in node.Descendants())
					{
						XmlAttributes xmlElementType; //optimize string to enum conversion by local caching
						if (!Enum.TryParse(n.Name.LocalName, out xmlElementType))
							AddWarning(node.Name.LocalName, n.Name.LocalName, WarningType.InvalidAttribute);
						else switch (xmlElementType)
						{
							case XmlAttributes.TableKey16Keys:
								// If base.Load fails, Load returns false at once, and the fields
								// already set from attributes keep their new values.
								if (!base.Load(n))
									return false;
								break;
							default:
								AddWarning(node.Name.LocalName, xmlElementType.ToString(), WarningType.InvalidAttribute);
								break;
						}
					}
					break;
				default:
					// An unknown version, such as 2, fails before any attribute is read.
					AddError(node.Name.LocalName, "", ErrorType.VersionError);
					return false;
			}
			return true;
		}

		#endregion
	}
}
