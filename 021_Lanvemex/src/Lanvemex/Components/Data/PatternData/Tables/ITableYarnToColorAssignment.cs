/*
 * Table of yarn-to-colour assignments, whose rows are YarnToColorAssignmentTable objects through
 * the alias. The typed table base holds the rows, and this class reports its kind and creates
 * rows.
 */
using Vision.Tables;
using TableItemYarnToColorAssignment = Lanvemex.Components.Data.PatternData.Tables.YarnToColorAssignmentTable;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Строка таблицы движений </summary>
    public partial interface ITableItemYarnToColorAssignment : ITableItemBase { }

    /// <summary> Строка таблицы движений для записи</summary>
    public partial interface ITableItemYarnToColorAssignmentRw : ITableItemBaseRw { }

    /// <summary> Таблица движений </summary>
    internal sealed class TableYarnToColorAssignment : TypedTable<ITableItemYarnToColorAssignment, ITableItemYarnToColorAssignmentRw>, ITableYarnToColorAssignment
    {
        public TableYarnToColorAssignment(ITableDataPresenter dataPresenter) : base(dataPresenter) { }

        public override ITableItemBase CreateDefaultItem(Key16 key)
        {
            // Placeholder for a given key. Constructions is "Unknown" here and in CreateItem, so
            // both kinds of new row start with the same Constructions text.
            return new TableItemYarnToColorAssignment { Constructions = "Unknown", Key = key };
        }

        public override TableKind Kind
        {
            get { return TableKind.YarnToColorAssignment; }
        }

        public override ITableItemYarnToColorAssignmentRw CreateItem()
        {
            // Unlike the placeholder, this row gets no key.
            return new TableItemYarnToColorAssignment { Constructions = "Unknown" };
        }
    }
}
