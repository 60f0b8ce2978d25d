namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The machine's cams, as the template manager chooses its template files by them.
    /// </summary>
    public interface IMcAttribCamConfiguration
    {
        /// <summary>
        /// Gets the number of rows a cam knits.
        /// </summary>
        int RowsPerCam { get; }
    }

    /// <summary>
    /// The machine's carriage: whether racking is adjusted by default, and its clamps.
    /// </summary>
    public interface IMcAttribCarriageConfiguration
    {
        /// <summary>
        /// Gets whether the racking is adjusted by default; without it the template manager looks for
        /// the backing templates first.
        /// </summary>
        bool AdjustRackDefault { get; }

        /// <summary>
        /// Gets the carriage's clamps.
        /// </summary>
        IMcAttribClampConfiguration ClampConfiguration { get; }
    }

    /// <summary>
    /// The clamps on the carriage's cams and syringes.
    /// </summary>
    public interface IMcAttribClampConfiguration
    {
        /// <summary>
        /// Gets the number of clamps on the cams.
        /// </summary>
        long CamCount { get; }

        /// <summary>
        /// Gets the number of clamps on the syringes.
        /// </summary>
        long SyringeCount { get; }

        /// <summary>
        /// Gets whether the clamps are split between the two carriage halves.
        /// </summary>
        bool IsSplit { get; }
    }

    /// <summary>
    /// The machine's rack.
    /// </summary>
    public interface IMcAttribRack
    {
        /// <summary>
        /// Gets whether the rack sits on the right.
        /// </summary>
        bool IsRightRack { get; }
    }

    /// <summary>
    /// The machine's yarn carriers.
    /// </summary>
    public interface IMcAttribYarnCarrierConfiguration
    {
        /// <summary>
        /// Gets the number of yarn carriers.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the number of systems, in tenths, the yarn carriers serve.
        /// </summary>
        int SystemCount { get; }
    }
}
