namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The yarn carrier data the yarn carrier dialog hands to its pages: InitializeControls keeps
    /// the tables, the configuration, the machine and the selected region, and tells the pages
    /// (bound to it) that everything changed; the pages read the carriers and tracks from it.
    /// </summary>
    public class YarnCarriersData : BindingBase, IYarnCarriersData
    {
        public event EventHandler<ReplaceColorOfMovedYcEventArgs> ReplaceColorOfMovedYcRegionHandler;

        public bool IsRecolorMode { get; private set; }

        public ITableYc TableYc { get; private set; }

        public ITableYcTrack TableYcTrack { get; private set; }

        public ITableColor TableColor { get; private set; }

        public ITableRefGlobalSintralFunctionCall TableGlobalSintralFunctionCall { get; private set; }

        public IConfigurationData ConfigurationData { get; private set; }

        public IMachineData MachineData { get; private set; }

        public Guid SelectedRegionId { get; private set; }

        /// <summary>
        /// The carriers used in the selected region; without a region (recolour mode) every
        /// carrier of the table.
        /// </summary>
        public IEnumerable<ITableItemYc> RegionYarnCarriers
        {
            get
            {
                if (this.TableYc == null)
                    return null;

                return this.SelectedRegionId == Guid.Empty
                    ? this.TableYc.ToList()
                    : this.TableYc.Where(yc => yc.IsUsedInRegion(this.SelectedRegionId)).ToList();
            }
        }

        /// <summary>
        /// The machine's tandem coupling width (0 without machine data).
        /// </summary>
        public int TandemCouplingWidth => this.MachineData?.Attrib.Tandem.CouplingWidth ?? 0;

        public void InitializeControls(bool isRecolorMode, ITableYc tableYc, ITableYcTrack tableYcTrack, ITableColor tableColor, ITableRefGlobalSintralFunctionCall tableGlobalSintralFunctionCall, IConfigurationData configurationData, IMachineData machineData, Guid selectedRegionId)
        {
            this.IsRecolorMode = isRecolorMode;
            this.TableYc = tableYc;
            this.TableYcTrack = tableYcTrack;
            this.TableColor = tableColor;
            this.TableGlobalSintralFunctionCall = tableGlobalSintralFunctionCall;
            this.ConfigurationData = configurationData;
            this.MachineData = machineData;
            this.SelectedRegionId = selectedRegionId;
            this.OnAllPropertiesChanged();
        }

        public void Cleanup()
        {
            this.ReplaceColorOfMovedYcRegionHandler = null;
            this.TableYc = null;
            this.TableYcTrack = null;
            this.TableColor = null;
            this.TableGlobalSintralFunctionCall = null;
            this.ConfigurationData = null;
            this.MachineData = null;
        }
    }
}
