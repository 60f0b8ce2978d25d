using Vision.Tables;
using TableItemYcTrack = Lanvemex.Vision.XmlData.TYcTrack;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица динамики YC </summary>
    public interface ITableYcTrack : ITable<ITableItemYcTrack, ITableItemYcTrackRw>
    {
        /// <summary>
        /// Raises the table's change event once for changes made before, and marks the owner modified.
        /// </summary>
        void ForceModify();
    }

    /// <summary> Строка таблицы динамики YC </summary>
    public partial interface ITableItemYcTrack : ITableItemBase { }

    /// <summary> Строка таблицы динамики YC для записи </summary>
    public partial interface ITableItemYcTrackRw : ITableItemBaseRw { }

    /// <summary> Таблица </summary>
    internal sealed class TableYcTrack : TypedTable<ITableItemYcTrack, ITableItemYcTrackRw>, ITableYcTrack
    {
        public TableYcTrack(ITableDataPresenter dataPresenter) : base(dataPresenter) { }

        /// <summary>
        /// Placeholder row for a missing key. Constructions is empty here, not "Unknown" as in the
        /// yarn-to-colour table.
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new TableItemYcTrack { Constructions = string.Empty, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.YcTrack; }
        }

        /// <summary>
        /// Returns a bare row. The caller assigns the key and the rest of the fields.
        /// </summary>
        public override ITableItemYcTrackRw CreateItem()
        {
            return new TableItemYcTrack();
        }
    }
}
