/*
 * Defines the jacquard table, whose entries are TableItemJacquard items, and passes next-free
 * main-key lookups on to JacquardTableExtension.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Translation.Symbols.Tables;

namespace Vision.Tables
{
	internal sealed class JacquardTable : TypedTable<ITableItemJacquard, ITableItemJacquardRw>, ITableJacquard, ITable<ITableItemJacquard, ITableItemJacquardRw>, ITable, System.Collections.IEnumerable, Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<ITable>, System.Collections.Generic.IEnumerable<ITableItemJacquard>
	{
		public JacquardTable(ITableDataPresenter presenter) : base(presenter)
		{
		}
		/// <summary>
		/// The key argument is not used. The entry keeps whatever key and fields TableItemJacquard
		/// starts with.
		/// </summary>
		public override ITableItemBase CreateDefaultItem(Key16 key)
		{
			return new TableItemJacquard();
		}
		/// <summary>
		/// Because the kind is Jacquard, LoadItems keeps rows whose Key is 0, which it skips for
		/// other kinds apart from MultiSystemColor.
		/// </summary>
		public override TableKind Kind
		{
			get
			{
				return TableKind.Jacquard;
			}
		}
		public Key16 GetNextFreeMainKey()
		{
			return JacquardTableExtension.GetNextFreeMainKey(this);
		}
		public override ITableItemJacquardRw CreateItem()
		{
			return new TableItemJacquard();
		}
	}
}
