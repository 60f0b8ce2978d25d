/*
 * Declares a one-method contract taking a color table and its parameter table.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Tables;
namespace A
{
    /// <summary>
    /// A fixed Guid gives the interface a stable COM identity.
    /// </summary>
    [Guid("413C4825-6ABE-401F-864D-E900BC48E028")]
    public interface UKV
    {
        bool Update(ITableColor colorTable, ITableColorParameter colorParameterTable);
    }
}
