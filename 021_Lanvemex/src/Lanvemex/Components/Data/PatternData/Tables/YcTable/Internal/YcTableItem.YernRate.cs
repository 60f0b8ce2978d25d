using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public partial interface ITableItemYcRw
    {
        /// <summary>
        /// Sets the carrier's yarn rate for the machine's standard carrier type.
        /// </summary>
        void SetYernRate(YcType standardType, int yernRate);
    }
}

namespace Lanvemex.Components.Data.PatternData.Tables.YcTable.Internal
{
    /// <summary>
    /// The yarn rate that the machine data dependencies take from the machine's standard carrier entry.
    /// </summary>
    internal sealed partial class YcTableItem
    {
        public YcType YernRateStandardType { get; private set; }

        public int YernRate { get; private set; }

        public void SetYernRate(YcType standardType, int yernRate)
        {
            YernRateStandardType = standardType;
            YernRate = yernRate;
        }
    }
}
