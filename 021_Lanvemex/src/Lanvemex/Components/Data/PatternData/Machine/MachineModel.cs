namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The machine families a design region tells apart: a Legacy machine's setup file is named
    /// from its program file by another replacement than the others'.
    /// </summary>
    public enum MachineFamily
    {
        Legacy = 1,
    }

    /// <summary>
    /// The machine's model: its family, kept as set.
    /// </summary>
    public sealed class MachineModel
    {
        public MachineFamily Family { get; set; }
    }
}
