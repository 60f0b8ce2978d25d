/*
 * Yd configuration control that receives machine data, the Yc table and the Ydi table through
 * write-only properties and joins cleanup.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("2E48FDD0-C38A-4284-AC96-293A78839CF5")]
    public interface IYdConfigurationControl : ICleanup
    {
        IMachineData MachineData { set; }
        ITableYc TableYc { set; }
        ITableYdi TableYd { set; }
    }
}
