namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Groups every attribute section of a flat knitting machine; each property is read-only, so
    /// the sections are replaced only through the machine data.
    /// </summary>
    public interface IMcAttrib : IDataContract
    {
        IMcAttribAuxTakeDown AuxTakeDown { get; }
        IMcAttribBandTakeDown BandTakeDown { get; }
        IMcAttribBase BaseData { get; }
        IMcAttribCamFunction CamFunction { get; }
        IMcAttribClamp Clamp { get; }
        IMcAttribComb Comb { get; }
        IMcAttribGauges Gauges { get; }
        IMcAttribStitchLength StitchLength { get; }
        IMcAttribMemoryUpgrade MemoryUpgrade { get; }
        IMcAttribNeedleBed NeedleBed { get; }
        IMcAttribPlush Plush { get; }
        IMcAttribSetup Setup { get; }
        /// <summary>
        /// Some sections also implement IDataContractRef; those carry user-selectable values, while
        /// the rest are fixed machine facts.
        /// </summary>
        IMcAttribSupportedYc SupportedYc { get; }                       // Configuration/Supported yarn carriers
        IMcAttribYcCompatible YcCompatible { get; }
        IMcAttribSystem System { get; }
        IMcAttribSystemFunction SystemFunction { get; }
        IMcAttribTakeDown TakeDown { get; }
        IMcAttribTandem Tandem { get; }
        IMcAttribTrackYcConfig TrackYcConfig { get; }
        IMcAttribYcStagger YcStagger { get; }
        IMcAttribYcSettings YcSettings { get; }
        IMcAttribYarnMeasuring YarnMeasuring { get; }
        IMcAttribSintral Sintral { get; }
        IMcAttribServo Servo { get; }

        // The sections the template manager chooses its template files and yarn carrier defaults by.
        IMcAttribCamConfiguration CamConfiguration { get; }
        IMcAttribCarriageConfiguration CarriageConfiguration { get; }
        IMcAttribRack Rack { get; }
        IMcAttribYarnCarrierConfiguration YarnCarrierConfiguration { get; }

        // The yarn brake and the yarn change amount that the machine data copies and reads from its old file format.
        IMcAttribYarnBrake YarnBrake { get; }
        IMcAttribYarns Yarns { get; }
    }
}
