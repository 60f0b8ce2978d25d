using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// PossibleYcTypes is null when no carrier types are known for this machine.
    /// </summary>
    public interface IMcAttribSupportedYc : IDataContract, IDataContractRef
    {
        IntarsiaYarnCarrierDriveType IntarsiaYarnCarrierDriveType { get; set; }
        IEnumerable<IMcAttribSupportedYcItem>? PossibleYcTypes { get; }
        bool IsYcTypeAutarc { get; }
        bool YcTypeOption(YcType x);

        /// <summary>
        /// Whether the machine carries retrofitted yarn carriers.
        /// </summary>
        bool IsRetrofit { get; }
    }

    public enum SupportedYcProperties
    {
        HasClientData,
        IntarsiaYarnCarrierDriveType,
        /// <summary>
        /// The drive type was set through the property (saved only then).
        /// </summary>
        AutoMove
    }

    /// <summary>
    /// Zero means the machine has no intarsia carrier drive.
    /// </summary>
    public enum IntarsiaYarnCarrierDriveType
    {
        NoIntarsiaYarnCarrierDrive = 0,
        IntarsiaYarnCarrierDriveType1 = 1,
        IntarsiaYarnCarrierDriveType2 = 2,
        /// <summary>
        /// The drives the supported yarn carrier types give: an autarkic carrier, a
        /// swivelling autarkic carrier, else a mechanically driven one.
        /// </summary>
        AutarcDrive = 3,
        SwivelAutarcDrive = 4,
        Mechanic = 5
    } // Lenkung Träger intarsiafähig
}
