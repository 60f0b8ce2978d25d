/*
 * Table of yarn carriers built on the typed table base, which holds the rows. This class names the
 * table kind and makes new rows. CreateItem returns a bare row with default field values, while
 * CreateDefaultItem builds a keyed placeholder.
 */
using A;
using Vision.Tables;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Строка таблицы носиков </summary>
    public partial interface ITableItemYarnCarrier : ITableItemBase { }

    /// <summary> Строка таблицы носиков для записи </summary>
    public partial interface ITableItemYarnCarrierRw : ITableItemBaseRw { }

    /// <summary> Таблица носиков </summary>
    internal sealed class TableYarnCarrier : TypedTable<ITableItemYarnCarrier, ITableItemYarnCarrierRw>, ITableYarnCarrier
    {
        public TableYarnCarrier(ITableDataPresenter dataPresenter) : base(dataPresenter) { }

        /// <summary>
        /// Placeholder for a given key: an empty name, a transparent colour and that key.
        /// </summary>
        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            return new TableItemYarnCarrier { Name = string.Empty, Color = System.Drawing.Color.Transparent, Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.YarnCarrier; }
        }

        public override ITableItemYarnCarrierRw CreateItem()
        {
            return new TableItemYarnCarrier();
        }
    }
}
