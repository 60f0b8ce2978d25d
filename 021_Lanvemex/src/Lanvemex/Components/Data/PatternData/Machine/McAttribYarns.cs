namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The machine's yarn brake.
    /// </summary>
    public interface IMcAttribYarnBrake
    {
        /// <summary>
        /// Gets or sets whether the pattern uses the yarn brake.
        /// </summary>
        bool InUse { get; set; }
    }

    /// <summary>
    /// The yarns of the machine.
    /// </summary>
    public interface IMcAttribYarns
    {
        /// <summary>
        /// Gets or sets the yarn change amount.
        /// </summary>
        int ChangeAmount { get; set; }
    }

    /// <summary>
    /// The yarn brake flag and yarn change amount of a machine's attributes (QID), as the machine
    /// data (MachineData) reads them from its old file format and copies them from another machine;
    /// the machine database holds neither, so they keep the value set.
    /// </summary>
    internal sealed class McAttribYarns : IMcAttribYarnBrake, IMcAttribYarns
    {
        public bool InUse { get; set; }

        public int ChangeAmount { get; set; }
    }
}
