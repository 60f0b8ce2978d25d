/*
 * Yarn carrier properties data: it takes the Yc table, a selected item key, a color table and a
 * callback for writing back a table item.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("35D58D26-5E22-4F5A-98AC-0C437F6BE49C")]
    public interface IYarnCarrierPropertiesData : ICleanup
    {
        /// <summary>
        /// Write-only, like UpdateTableItem, so neither can be read back through this interface.
        /// </summary>
        ITableYc TableYc { set; }
        Key16 TableItemYc { get; set; }
        Action<ITableItemYcRw> UpdateTableItem { set; }
        ITableColor TableColor { get; set; }
    }
}
