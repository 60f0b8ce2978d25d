namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The take-down mask values of the node (see <see cref="ITableItemRefNodeTakeDownMain"/>): each
    /// keeps the value set.
    /// </summary>
    sealed partial class TableItemRefNodeTakeDownMain
    {
        public ushort? mask { get; set; }

        public Key16 refKey { get; set; }

        public int refMasksPatternId { get; set; }

        public int Bc { get; set; }

        public int Cofs { get; set; }

        public int eph { get; set; }

        public int xOfs { get; set; }

        public int yOfs { get; set; }

        public bool showFigure { get; set; }

        public bool waferMapVisible { get; set; }

        public double resistance { get; set; }
    }
}
