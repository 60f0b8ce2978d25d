/*
 * Declares a control that receives a table data presenter, yarn carrier data and configuration
 * data; the last two have setters only, so callers push them in and cannot read them back through
 * this interface.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;

    [System.Runtime.InteropServices.Guid("EBDBD83E-E8CF-4744-BADC-E810C2E6E123")]
    public interface IAvailableYarnsAndCarrires : ICleanup
    {
        ITableDataPresenter DataPresenter { get; set; }

        IYarnCarriersData YarnCarriersControlData { set; }

        IConfigurationData Configuration { set; }
    }
}
