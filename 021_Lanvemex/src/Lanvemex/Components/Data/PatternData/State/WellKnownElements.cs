/*
 * Declares twenty-three pairs of empty interfaces and classes, each class implementing exactly one
 * interface and each interface carrying its own fixed GUID. None of them declares a member, so all
 * they carry is their names, their GUIDs and the implements relation between them. Code can refer
 * to an interface, read its GUID through Type.GUID, and create the matching class through the
 * implicit parameterless constructor.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute fixes the value that Type.GUID returns for this interface. Every interface
    /// here has a different one, so changing a value changes that interface's identity for any code
    /// that looks it up by GUID.
    /// </summary>
    [Guid("1713B1A2-085B-4FA0-8B93-5E52A3A4E5C6")]
    public interface IDAChangeResult { }

    [Guid("8A53DBEC-1C85-4820-ADDB-7943CF166F1A")]
    public interface IDACommand { }

    [Guid("FCEDCAC9-DC72-4606-BBC8-5838997A8C5E")]
    public interface IControlData { }

    [Guid("4C7C0247-7D95-4714-BD3D-96658CFF439A")]
    public interface IControlDataComplement { }

    [Guid("237D9B13-0F95-45EF-B35C-E0C2506965BF")]
    public interface IControlDataIndexesUsedInAllocationTable { }

    [Guid("2BDEFB4F-0A93-40C6-A3B6-EFF231E19B1F")]
    public interface IControlDataLineCounterAppendMachines { }

    [Guid("DB88DF0B-B71F-460C-8C7B-F2989F1C79B4")]
    public interface IControlDataLineCounter { }

    [Guid("68488CB1-CC78-4605-86E0-D8641277ACD3")]
    public interface IControlDataLineCounterUsedLineTypes { }

    [Guid("959F19FF-A55F-4BE0-989B-47DE87B7A784")]
    public interface IControlDataLineCounterUsedNeedles { }

    [Guid("EAA91271-A509-4E4E-AA6A-C589D2AC6570")]
    public interface IControlDataNeedleBedBorders { }

    [Guid("20E80483-6CC8-4345-AE1D-58C427A5DD7D")]
    public interface IControlDataNeedleBedMinMax { }

    [Guid("7616C497-AD6C-40B1-932D-B5B3B284AAFD")]
    public interface IControlDataNeedles { }

    [Guid("58E9324F-91D9-43C7-B08A-DBD284E6139D")]
    public interface IControlDataPatternLineCount { }

    [Guid("922AC890-6BC9-4B2A-9C30-293830B3BCDA")]
    public interface IControlDataPatternLines { }

    [Guid("A67DFE28-F698-4AB5-A252-E0C2034B9F96")]
    public interface IControlDataSnapshotStates { }

    [Guid("C1C63761-C15E-460A-BC0B-95736B4C80E5")]
    public interface IControlDataSnapshotStatesMemento { }

    [Guid("A25DD022-62F7-48E8-833A-B1D008A00313")]
    public interface IControlDataYarns { }

    [Guid("3A28FBCA-9108-468C-A251-2B8CD1FEE78B")]
    public interface IPatternDataBridging { }

    [Guid("96E09631-583A-4549-A2DE-67A14E74B184")]
    public interface IPatternDataMarks { }

    [Guid("0E0BEC9D-12D3-4002-A6CA-8E8807FB24C8")]
    public interface IPatternDataMinimumArmLengths { }

    [Guid("DE358BAF-2464-4B07-A64D-C4DA950DDB1F")]
    public interface IPatternDataProtectKnitCastOrClewings { }

    [Guid("C96B05CD-A1D3-4244-A826-45590F8BCBF0")]
    public interface IPatternDataShiftLineNumberReferences { }

    [Guid("97C71308-884D-4069-B8E0-493DE0C7F503")]
    public interface IPatternDataAccessor { }

    /// <summary>
    /// Each class adds nothing to its interface and has only the implicit public constructor, so
    /// new DAChangeResult() or Activator.CreateInstance on the type needs no arguments. The classes
    /// carry no Guid attribute of their own.
    /// </summary>
    public class DAChangeResult : IDAChangeResult { }

    public class DACommand : IDACommand { }

    public class ControlData : IControlData { }

    public class ControlDataComplement : IControlDataComplement { }

    /// <summary>
    /// This is the one pair whose names differ: ControlDataLineNumbersUsedInAllocationTable
    /// implements IControlDataIndexesUsedInAllocationTable, so a search that pairs classes with
    /// interfaces by matching names misses it.
    /// </summary>
    public class ControlDataLineNumbersUsedInAllocationTable : IControlDataIndexesUsedInAllocationTable { }

    public class ControlDataLineCounterAppendMachines : IControlDataLineCounterAppendMachines { }

    public class ControlDataLineCounter : IControlDataLineCounter { }

    public class ControlDataLineCounterUsedLineTypes : IControlDataLineCounterUsedLineTypes { }

    public class ControlDataLineCounterUsedNeedles : IControlDataLineCounterUsedNeedles { }

    public class ControlDataNeedleBedBorders : IControlDataNeedleBedBorders { }

    public class ControlDataNeedleBedMinMax : IControlDataNeedleBedMinMax { }

    public class ControlDataNeedles : IControlDataNeedles { }

    public class ControlDataPatternLineCount : IControlDataPatternLineCount { }

    public class ControlDataPatternLines : IControlDataPatternLines { }

    public class ControlDataSnapshotStates : IControlDataSnapshotStates { }

    public class ControlDataSnapshotStatesMemento : IControlDataSnapshotStatesMemento { }

    public class ControlDataYarns : IControlDataYarns { }

    public class PatternDataBridging : IPatternDataBridging { }

    public class PatternDataMarks : IPatternDataMarks { }

    public class PatternDataMinimumArmLengths : IPatternDataMinimumArmLengths { }

    public class PatternDataProtectKnitCastOrClewings : IPatternDataProtectKnitCastOrClewings { }

    public class PatternDataShiftLineNumberReferences : IPatternDataShiftLineNumberReferences { }

    /// <summary>
    /// This is the last pair. The interfaces above and the classes here run in the same order, with
    /// one class per interface, which makes the matching class for each interface easy to find.
    /// </summary>
    public class PatternDataAccessor : IPatternDataAccessor { }
}
