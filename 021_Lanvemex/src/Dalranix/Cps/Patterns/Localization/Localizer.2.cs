using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;
using System.Linq;

namespace Dalranix.Cps.Patterns.Localization
{
	/// <summary>
	/// The knitting element and table item pieces of the localizer.
	/// </summary>
	internal sealed partial class Localizer
	{
		/// <inheritdoc/>
		public bool LocalizeKnittingElement(IKnittingElementData knittingElementToLocalize, IKnittingElementsDataPresenter presenter)
		{
			//-- Element already part of the presenter: only V shape regions missing there are mirrored into it
			var presentElement = presenter.KnittingElementHosts.FirstOrDefault(host => host.KnittingElement.MetaData.Id == knittingElementToLocalize.MetaData.Id)?.KnittingElement;
			if (presentElement != null)
			{
				knittingElementToLocalize.MetaData.Key = presentElement.MetaData.Key;
				return LocalizeKnittingElement(ref presentElement, knittingElementToLocalize);
			}

			//-- A key that is unset or already taken in the presenter is replaced by the lowest free one
			var key = knittingElementToLocalize.MetaData.Key;
			if (key.Key == 0 || presenter.GetKnittingElementHost(key) != null)
			{
				ushort freeKey = 1;
				while (presenter.GetKnittingElementHost(new FKey16(freeKey)) != null)
				{
					freeKey++;
				}
				knittingElementToLocalize.MetaData.Key = new FKey16(freeKey);
			}
			((global::Lanvemex.Vision.KnittingElementData)knittingElementToLocalize).Index = knittingElementToLocalize.MetaData.Key;

			//-- The element's tables are merged into the presenter's tables of the same kind
			if (presenter is ITableDataPresenter presenterTables)
			{
				var knittingElementTables = knittingElementToLocalize.GetTables();
				for (var i = 0; i < knittingElementTables.Length; i++)
				{
					//-- The edit table stays the element's own (its state reads it from the element itself)
					if (knittingElementTables[i].Kind == TableKind.Edit)
					{
						continue;
					}
					this.LocalizeTable(knittingElementToLocalize, knittingElementToLocalize, presenterTables.GetTable(knittingElementTables[i].Kind));
				}
			}

			return presenter.AddKnittingElement(knittingElementToLocalize);
		}

		/// <inheritdoc/>
		public void LocalizeTableItem(ITableItemBase item, ITable table, bool skipAddition = false)
		{
			//-- An item whose key the table doesn't hold is added under its key; one whose key is
			//-- taken is added a second time under a new key, unless skipAddition keeps the present one
			var key = item.Key;
			if (table.ContainsKey(key))
			{
				if (skipAddition || !table.GenerateKey(ref key))
				{
					return;
				}
			}

			var itemForWrite = item.GetWriteable();
			itemForWrite.Key = key;
			table.Set(itemForWrite);
		}
	}
}
