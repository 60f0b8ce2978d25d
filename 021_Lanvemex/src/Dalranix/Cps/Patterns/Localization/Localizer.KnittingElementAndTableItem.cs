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

			//-- A key that is unset or already taken in the presenter is replaced: a presenter that gives
			//-- an unset key one itself does so, the others take the lowest key free in them
			var knittingElementData = (global::Lanvemex.Vision.KnittingElementData)knittingElementToLocalize;
			var key = knittingElementToLocalize.MetaData.Key;
			bool keyIsFree = key.Key != 0 && presenter.GetKnittingElementHost(key) == null;
			knittingElementData.Index = keyIsFree ? key : new FKey16();
			if (!presenter.AddKnittingElement(knittingElementToLocalize))
			{
				if (keyIsFree)
				{
					return false;
				}
				ushort freeKey = 1;
				while (presenter.GetKnittingElementHost(new FKey16(freeKey)) != null || presenter.KnittingElementIndexes.Contains(new FKey16(freeKey)))
				{
					freeKey++;
				}
				knittingElementData.Index = new FKey16(freeKey);
				if (!presenter.AddKnittingElement(knittingElementToLocalize))
				{
					return false;
				}
			}
			knittingElementToLocalize.MetaData.Key = knittingElementData.Index;

			//-- The element's tables are merged into the presenter's tables of the same kind
			if (presenter is ITableDataPresenter presenterTables)
			{
				var knittingElementTables = knittingElementToLocalize.GetTables();
				for (var i = 0; i < knittingElementTables.Length; i++)
				{
					//-- The edit table stays the element's own (its state reads it from the element itself),
					//-- and a kind the presenter holds no table of stays the element's own too
					var presenterTable = presenterTables.GetTable(knittingElementTables[i].Kind);
					if (knittingElementTables[i].Kind == TableKind.Edit || presenterTable == null)
					{
						continue;
					}
					this.LocalizeTable(knittingElementToLocalize, knittingElementToLocalize, presenterTable);
				}
			}

			return true;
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
