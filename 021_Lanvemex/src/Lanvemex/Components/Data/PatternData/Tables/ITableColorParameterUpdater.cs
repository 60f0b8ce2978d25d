using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Brings the colour parameter table in line with the colour table (ColorParameterUpdater); the
    /// yarn carrier dialog resolves it after a colour change.
    /// </summary>
    [Guid("6B8E2D4A-93C1-4F7E-A2D5-1C0E7B9F4A36")]
    public interface ITableColorParameterUpdater
    {
        bool Update(ITableColor colorTable, ITableColorParameter colorParameterTable);
    }
}
