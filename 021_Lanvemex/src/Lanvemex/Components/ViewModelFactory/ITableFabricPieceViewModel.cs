namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// View model of the fabric piece table.
    /// </summary>
    public interface ITableFabricPieceViewModel : ITableRefBaseViewModel<ITableRefFabricPiece, ITableItemRefFabricPiece, ITableItemFabricPieceViewModel>
    {
    }
}
