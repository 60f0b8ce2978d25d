using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Fixed COM Guid; keep it unchanged.
    /// </summary>
    [Guid("A19D94BC-9E34-43EE-B3CB-86ED97FBAC56")]
    public interface IMachineData : IDataContract
    {
        IMachineDataPresenter Presenter { get; set; }
        IEnumerable<IMcListItem> PossibleDalranixMachines { get; }
        /// <summary>
        /// Loads the attributes for one machine, gauge and needle hook gauge; the single-argument
        /// overload takes only the machine id.
        /// </summary>
        void Read(int machineId, byte gaugeId, int needleHookGaugeId);
        void Read(int machineId);
        void Init(int machineId, byte gaugeId, int needleHookGaugeId, SetupType setupType, bool tandemUsed, double tandemCouplingWidth, bool combUsed);
        /// <summary>
        /// Copies its state from another machine data instance.
        /// </summary>
        void Init(IMachineData data);

        /// <summary>
        /// Describes the machine's yarn carriers (number, kind, colour and type) for the template
        /// manager's yarn carrier table, for single or double bed templates.
        /// </summary>
        IEnumerable<YarnCarrierDescription> GetYarnCarrierDescriptions(bool adjustSingleToDouble);
        IMcAttrib Attrib { get; }
        /// <summary>
        /// The machine's model, whose family decides how a design region names its setup file.
        /// </summary>
        MachineModel Model { get; }
        /// <summary>
        /// The machine's carrier type settings: the user defined carrier type and the default
        /// counts of leading and trailing zero carriers.
        /// </summary>
        MachineYcTypes YcTypes { get; }
        /// <summary>
        /// Whether a fixed knitting position is set, for a single bed or a double bed fabric.
        /// </summary>
        bool IsFixedKnittingPosSet(bool singleBed);
    }
}
