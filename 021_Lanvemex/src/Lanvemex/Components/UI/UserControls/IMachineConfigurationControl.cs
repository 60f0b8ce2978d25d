/*
 * Declares a machine configuration control that is configured only through setters, untyped
 * machine data and two context flags, with SaveUiSettings as its one operation.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Infrastructure;

    [System.Runtime.InteropServices.Guid("8C8FC520-F20C-43A9-8CDD-0627BF8CCA8E")]
    public interface IMachineConfigurationControl : ICleanup
    {
        object MachineData { set; }
        bool UsedInMachineChangeDialog { set; }
        bool IsCalledFromConfiguration { set; }

        void SaveUiSettings();
    }
}
