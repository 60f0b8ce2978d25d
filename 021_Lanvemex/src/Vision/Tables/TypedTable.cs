using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal;
using Lanvemex.Vision;

namespace Vision.Tables
{
	// keep all table implementation private as long as we work with customization specific
	// versions of the table projects.
	// We do this to avoid type safety issues when deproxifing the types.
	internal abstract class TypedTable<TItem, TItemRw> : TableBaseKto, ITable<TItem, TItemRw>
		where TItem : ITableItemBase
		where TItemRw : ITableItemBaseRw
	{
		/// <summary>
		/// Each concrete table returns its own item type; CreateItemFromBase, LanvemexClone and
		/// LoadItems all build entries through this.
		/// </summary>
		public abstract TItemRw CreateItem();
		protected TypedTable(ITableDataPresenter presenter) : base(presenter)
		{
		}
		/// <summary>
		/// Performs a full copy of the instance and all data of the implementor class.
		/// </summary>
		public override ITable LanvemexClone()
		{
			// The clone is built by reflection, so every derived table needs a public constructor
			// taking only an ITableDataPresenter, or this throws at run time. The presenter is
			// shared, not copied.
			var clone = (TypedTable<TItem, TItemRw>)Activator.CreateInstance(GetType(), new object[]
			{
				Presenter
			});
			// Copy the id counter first so that ids handed out by the clone do not collide with
			// keys already copied.
			clone.NextTableId = NextTableId;
			foreach (TItem item in this)
			{
				// GetWriteable gives the clone its own item, so edits to the clone do not reach
				// this table's entries.
				clone.InitializeItem(item.GetWriteable());
			}
			return clone;
		}

		/// <summary>
		/// The table's id counter, which a clone takes over. No code hands out table ids.
		/// </summary>
		internal int NextTableId { get; set; }

		/// <summary>
		/// The table's items by their keys.
		/// </summary>
		protected System.Collections.Generic.Dictionary<Key16, ITableItem> ItemsByKey => _items;

		public override ITableItemBaseRw CreateItemFromBase()
		{
			return CreateItem();
		}

		public IEnumerator<TItem> GetEnumerator()
		{
			return RW.Cast<TItem>().GetEnumerator();
		}

		public TItem Get(Key16 key)
		{
			return (TItem)(object)base.Get(key);
		}

		public TItem this[Key16 key]
		{
			get
			{
				return (TItem)(object)base.Get(key);
			}
		}

		public TItemRw GetCopy(Key16 key)
		{
			return (TItemRw)(object)base.GetCopy(key);
		}

		public void Set(TItemRw value)
		{
			base.Set(value);
		}

		public override bool Load(XElement node)
		{
			return LoadItems(node, false);
		}

		public override bool LoadItems(XElement node, bool replaceEntries)
		{
			var version = node.ReadVersion(XmlAttributeName.v);
			// A missing version attribute is an error and the load fails, returning false.
			if (version == null)
			{
				FileReport.AddError(node.Name.LocalName, node.Name.LocalName, ErrorType.Error, true);
				return false;
			}
			// The rows are read in the one version the table base writes them in (2, TableBaseKto.Save).
			// An unknown version is reported as an error, but true is still returned and no items
			// are read, so the caller sees success with an empty load.
			if (version.Value != 2)
			{
				FileReport.AddError(node.Name.LocalName, App.vision_FED_FED_EDS_TableXmlDataFileOpenOrSaveFailed60746, ErrorType.Error, true);
				return true;
			}
			foreach (var element in node.Elements())
			{
				var item = CreateItem();
				if (!item.Load(element))
				{
					// A single bad element stops the load; items added before it stay in the
					// table.
					return false;
				}
				var key = item.Key;
				// Key zero is skipped for most tables; only jacquard and multi-system colour
				// tables accept entries with key 0.
				if (key.Key > 0 || Kind.Equals(TableKind.Jacquard) || Kind.Equals(TableKind.MultiSystemColor))
				{
					// Without replaceEntries an entry already present wins over the file's entry;
					// with it, the file's entry is added again under the same key.
					if (replaceEntries || !ContainsKey(item.Key))
					{
						// A row read from a file or template is the table's own: user-defined, so it is written again.
						((ITableItem)item).SetCustom(true);
						InitializeItem(item);
					}
				}
			}
			return true;
		}

		private enum XmlAttributeName
		{
			v = 0
		}
	}
}
