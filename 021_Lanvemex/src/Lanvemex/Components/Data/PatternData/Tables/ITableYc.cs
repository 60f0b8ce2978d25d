using Vision.Tables;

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
        /// The key is mapped through TableKeys.ToItemKey before lookup, so callers pass the raw
        /// Key16 and not the internal item key.
        /// </summary>
        [ThreadSafe]
        public ITableItemYc this[Key16 key]
        {
            get { return GetItem(TableKeys.ToItemKey(key.Value)); }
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
        /// Placeholder row for a missing key, with an empty name and a Transparent colour.
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new TableItemYc { Name = string.Empty, Color = System.Drawing.Color.Transparent, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.YarnControl; }
        }

        public override ITableItemYcRw CreateItem()
        {
            return new TableItemYc();
        }
    }
}
