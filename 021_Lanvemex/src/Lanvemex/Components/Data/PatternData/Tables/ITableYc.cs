using Vision.Tables;
using Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица YC </summary>
    public partial interface ITableYc : ITable<ITableItemYc, ITableItemYcRw> { }

    /// <summary> Строка таблицы YC </summary>
    public partial interface ITableItemYc : ITableItemBase { }

    /// <summary> Строка таблицы YC для записи </summary>
    public partial interface ITableItemYcRw : ITableItemBaseRw { }

    /// <summary> Таблица </summary>
    internal sealed class TableYc : TypedTable<ITableItemYc, ITableItemYcRw>, ITableYc
    {
        public TableYc(ITableDataPresenter dataPresenter)
            : base(dataPresenter)
        {
        }

        /// <summary>
        /// The key is looked up as the table holds it (the base's Get).
        /// </summary>
        [ThreadSafe]
        public ITableItemYc this[Key16 key]
        {
            get { return base.Get(key); }
        }

        /// <summary>
        /// Same as the indexer. It is kept as a method for callers that cannot use an indexer, such
        /// as method groups.
        /// </summary>
        [ThreadSafe]
        public ITableItemYc Get(Key16 key)
        {
            return this[key];
        }

        /// <summary>
        /// Placeholder row for a missing key, with an empty description and the empty (transparent) colour.
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new YcTableItem { Description = string.Empty, ItemColor = DataColor.Empty, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.Yc; }
        }

        public override ITableItemYcRw CreateItem()
        {
            return new YcTableItem();
        }
    }
}
