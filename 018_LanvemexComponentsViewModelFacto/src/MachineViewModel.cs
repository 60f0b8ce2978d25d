/*
 * Exposes one machine description to the UI. Most properties are read-only and read through
 * MachineData.Attrib on every access, so nothing is cached. Presenter and SetupType write straight
 * into the wrapped data. The constructor stores the data and registers with the event aggregator
 * as the consumer of MachineChangedMessage. Handle first passes each message to MachineChanged
 * subscribers, then raises change notification for every property. Replacing MachineData likewise
 * refreshes every binding. Two helper checks classify the machine by its numeric id and by its CPU
 * string.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Linq;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;

    public class MachineViewModel : RepositoryBase, IMachineViewModel, IEventAggregatorConsumer<MachineChangedMessage>
    {
        /// <summary>
        /// Backing field for MachineData. The property getters dereference it, and most also
        /// dereference its Attrib, so a null here makes them throw NullReferenceException.
        /// </summary>
        private IMachineData machineData;
        /// <summary>
        /// Holds the MachineChanged subscribers. The event's add and remove accessors go through
        /// it, and Handle fires it.
        /// </summary>
        private readonly UiWeakEvent machineChangedUiWeakEvent = new UiWeakEvent();

        public MachineViewModel(IMachineData machineData)
        {
            // Assigned through the property, not the field, so the all-properties notification is
            // raised once at construction.
            this.MachineData = machineData;
            // Registers this instance with the event aggregator. The class implements the consumer
            // interface for MachineChangedMessage through Handle.
            EventAggregator.Subscribe(this);
        }

        public CombType CombTypeId
        {
            get
            {
                return this.MachineData.Attrib.Comb.TypeId;
            }
        }

        public IntarsiaYarnCarrierDriveType IntarsiaYarnCarrierDriveType
        {
            get
            {
                return this.MachineData.Attrib.SupportedYc.IntarsiaYarnCarrierDriveType;
            }
        }

        public bool IsAdditionalNeedleBedsDevided
        {
            get
            {
                return this.MachineData.Attrib.NeedleBed.IsAdditionalBedDivisible;
            }
        }

        public bool IsHoldingDownSinkerToControl
        {
            get
            {
                return this.MachineData.Attrib.NeedleBed.IsHoldingDownSinkerToControl;
            }
        }

        public bool IsReclaiming
        {
            get
            {
                return this.MachineData.Attrib.System.IsReclaiming;
            }
        }

        public bool IsSecondStitchLength
        {
            get
            {
                return this.MachineData.Attrib.System.IsSecondStitchLength;
            }
        }

        public bool IsYcTypeAutarc
        {
            get
            {
                return this.MachineData.Attrib.SupportedYc.IsYcTypeAutarc;
            }
        }

        public IMachineData MachineData
        {
            get
            {
                return this.machineData;
            }

            set
            {
                // There is no equality check, so every assignment raises a notification for all
                // properties, even when the same instance is assigned again. This is needed
                // because every derived property reads through the new data.
                this.machineData = value;
                this.OnAllPropertiesChanged();
            }
        }

        public int NBCount
        {
            get
            {
                return this.MachineData.Attrib.NeedleBed.Count;
            }
        }

        public ReadOnlyCollection<IMcAttribSupportedYcItem> PossibleYcTypes
        {
            get
            {
                // Copies the supported types into a new list on each read. Callers get a separate
                // read-only collection that later changes to the source sequence do not alter.
                return new ReadOnlyCollection<IMcAttribSupportedYcItem>(
                    this.MachineData.Attrib.SupportedYc.PossibleYcTypes.ToList());
            }
        }

        public IMachineDataPresenter Presenter
        {
            get
            {
                return this.MachineData.Presenter;
            }

            set
            {
                // Compares against the current presenter read through the getter, so assigning the
                // same reference raises no notification.
                if (this.Presenter != value)
                {
                    this.MachineData.Presenter = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public string GaugeString
        {
            get
            {
                return this.MachineData.Attrib.Gauges.Gauge;
            }
        }

        public SetupType SetupType
        {
            get
            {
                return this.MachineData.Attrib.Setup.Type;
            }

            set
            {
                // Writes straight into the machine attributes. Notification is raised only when
                // the setup type actually changes.
                if (this.MachineData.Attrib.Setup.Type != value)
                {
                    this.MachineData.Attrib.Setup.Type = value;
                    this.OnAutoPropertyChanged();
                }
            }
        }

        public SinkerType SinkerType
        {
            get
            {
                return this.MachineData.Attrib.System.SinkerType;
            }
        }

        public event EventHandler<EventArgs<MachineChangedMessage>> MachineChanged
        {
            add
            {
                this.machineChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.machineChangedUiWeakEvent.Remove(value);
            }
        }

        public override void Cleanup()
        {
        }

        public void Handle(MachineChangedMessage message)
        {
            // MachineChanged subscribers run before the property refresh on the next line, so
            // during their callbacks the bound properties have not yet been re-notified.
            this.machineChangedUiWeakEvent.FireEvent(this, new EventArgs<MachineChangedMessage>(message));
            this.OnAllPropertiesChanged();
        }

        public bool IsMachineSType()
        {
            // Returns false when the attribute block is null. Otherwise it returns true only for
            // the four listed machine ids and false for any other id.
            if (this.MachineData.Attrib != null)
            {
                switch (this.MachineData.Attrib.BaseData.DalranixMcId)
                {
                    case 119:
                    case 189:
                    case 190:
                    case 197:
                        return true;
                }
            }

            return false;
        }

        public bool IsOkcOrEkcMachine()
        {
            // The comparison is exact and case-sensitive: a CPU of "OKC" or "EKC" gives true,
            // while "okc", null or an empty string gives false.
            var cpu = this.MachineData.Attrib.BaseData.CPU;
            return !string.IsNullOrEmpty(cpu) && (cpu == "OKC" || cpu == "EKC");
        }

        protected override void SetBaseInformation()
        {
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Load(XElement node)
        {
            return false;
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Init(
                  int machineId,
                  int gaugeId,
                  int needleHookGaugeId,
                  SetupType setupType,
                  bool tandemUsed,
                  double tandemCouplingWidth,
                  bool compUsed)
        {
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Init(IMachineData d)
        {
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void InitCamFunctions()
        {
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SetSysFunctionConfig(
                  IControlDataEnums.KnittingSystem systemNo,
                  IControlDataEnums.NeedleBed needleBed,
                  IControlDataEnums.CarriageDirection carriageDirection,
                  IEnumerable<SysFunction> sysFunctions)
        {
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public IEnumerable<SysFunction> GetSysFunctionConfig(
                  IControlDataEnums.KnittingSystem systemNo,
                  IControlDataEnums.NeedleBed needleBed,
                  IControlDataEnums.CarriageDirection carriageDirection)
        {
            return null;
        }

        [Obsolete("Don't use it.")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool YcTypeOption(YcType x)
        {
            return false;
        }
    }
}
