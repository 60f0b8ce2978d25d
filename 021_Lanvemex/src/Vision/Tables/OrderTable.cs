/*
 * Defines the order table, whose entries are RegionData items, and passes next-free main-key and
 * sub-key lookups to OrderTableExtension. It also extends undo and redo: after the base applies a
 * change set, the order-specific properties in it are written again onto the stored item.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using A;

namespace Vision.Tables
{
	internal sealed class OrderTable : TypedTable<ITableItemOrder, ITableItemOrderRw>, ITableOrder, ITable<ITableItemOrder, ITableItemOrderRw>, ITable, System.Collections.IEnumerable, IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemOrder>
	{
		public OrderTable(ITableDataPresenter presenter) : base(presenter)
		{
		}

		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new RegionData
			{
				Name = string.Empty,
				Description = TableTexts.DefaultOrderDescription,
				Key = key
			};
		}
		public override TableKind Kind
		{
			get
			{
				return TableKind.Order;
			}
		}
		public Key16 GetNextFreeMainKey()
		{
			return OrderTableExtension.GetNextFreeMainKey(this);
		}
		public Key16 GetNextFreeSubKey(Key16 mainKey)
		{
			return OrderTableExtension.GetNextFreeSubKey(this, mainKey);
		}
		public override ITableItemOrderRw CreateItem()
		{
			return new RegionData();
		}
		internal override void ApplyChangeSets(A.ChangeSetTableItem changes, bool redo)
		{
			base.ApplyChangeSets(changes, redo);
			// Runs under a lock on the item dictionary. ToArray takes a snapshot of the change set
			// before filtering, and only entries whose Property is a TableItemOrderProperties
			// value are handled.
			lock (ItemsByKey)
			{
				using (var enumerator = (from m in changes.ChangeSet.ToArray()
				where m.Property is TableItemOrderProperties
				select m).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						var current = enumerator.Current;
						// Redo applies NewValue and undo applies OldValue. A null value is
						// skipped, so no property is set to null here.
						var value = (redo ? current.NewValue : current.OldValue);
						if (value == null)
						{
							continue;
						}
						var property = (TableItemOrderProperties)current.Property;
						switch (property)
						{
						case TableItemOrderProperties.Factor:
							((ITableItemOrderRw)ItemsByKey[changes.Key]).Factor = (ushort)value;
							break;
						case TableItemOrderProperties.RegionKey:
							((ITableItemOrderRw)ItemsByKey[changes.Key]).RegionKey = (Key16)value;
							break;
						default:
							// Name and MasterSetupRegionKey are handled in default; any other
							// property that reaches here changes nothing.
							if (property == TableItemOrderProperties.Name)
							{
								((ITableItemOrderRw)ItemsByKey[changes.Key]).Name = (string)value;
							}
							else if (property == TableItemOrderProperties.MasterSetupRegionKey)
							{
								((ITableItemOrderRw)ItemsByKey[changes.Key]).MasterSetupRegionKey = (Key16)value;
							}
							break;
						// Type is not written again here.
						case TableItemOrderProperties.Type:
							break;
						}
					}
				}
			}
		}
	}
}
