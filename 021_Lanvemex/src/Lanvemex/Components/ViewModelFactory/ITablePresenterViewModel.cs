namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> The ViewModel of the table presenter. </summary>
    public interface ITablePresenterViewModel
    {
        #region 'Properties' section

        /// <summary> CarriageSpeed TableViewModel </summary>
        ITableCarriageSpeedViewModel TableCarriageSpeedViewModel { get; }

        /// <summary> Gets the specific Cycle table viewmodel. </summary>
        ITableCycleViewModel TableCycleViewModel { get; }

        /// <summary> Type der gewählten Datentabelle. </summary>
        TableDataPresenterType TableDataPresenterType { get; }

        /// <summary> Globale Funktionsaufrufe. </summary>
        ITableGlobalSintralFunctionCallViewModel TableGlobalSintralFunctionCallViewModel { get; }

        /// <summary> Racking Korrektur. </summary>
        ITableRackingCorrectionViewModel TableRackingCorrectionViewModel { get; }

        /// <summary> Range attributes. </summary>
        ITableRangeAttributeViewModel TableRangeAttributeViewModel { get; }

        /// <summary> Reclaiming table. </summary>
        ITableReclaimingViewModel TableReclaimingViewModel { get; }

        /// <summary> Row range marking table. </summary>
        ITableRowRangeMarkViewModel TableRowRangeMarkViewModel { get; }

        /// <summary> Row function call table. </summary>
        ITableRowSintralFunctionCallViewModel TableRowSintralFunctionCallViewModel { get; }

        /// <summary>
        /// Table of machine print commands. Like the other table view models here it is get-only,
        /// so the presenter exposes one fixed instance per table kind rather than letting callers
        /// swap tables in.
        /// </summary>
        ITableSintralPrintViewModel TableSintralPrintViewModel { get; }

        /// <summary> Zweite Maschenlänge. </summary>
        ITableStitchLengthSecondViewModel TableStitchLengthSecondViewModel { get; }

        /// <summary> Maschenlänge. </summary>
        ITableStitchLengthViewModel TableStitchLengthViewModel { get; }

        /// <summary> Hilfsabzug. </summary>
        ITableTakeDownAuxiliaryViewModel TableTakeDownAuxiliaryViewModel { get; }

        /// <summary> Hauptabzug. </summary>
        ITableTakeDownMainViewModel TableTakeDownMainViewModel { get; }

        /// <summary>  Tabellenansicht für das Garnmeßrad </summary>
        ITableYarnMeasureWheelViewModel TableYarnMeasureWheelViewModel { get; }

        /// <summary> Yarn table. </summary>
        ITableYarnViewModel TableYarnViewModel { get; }

        /// <summary> Ypi table. </summary>
        ITableYpiViewModel TableYpiViewModel { get; }

        #endregion
    }
}
