namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Position of a SINTRAL instruction.
    /// </summary>
    public enum SintralInstructionPosition : byte
    {
        /// <summary>
        /// AtStart is 0 and is the default position. AtStartAndEnd is its own value, not a flag
        /// combination.
        /// </summary>
        AtStart = 0,
        AtEnd = 1,
        AtStartAndEnd = 2,
        Header = 3,
        AllOfRow = 4,

        /// <summary>
        /// The step data position, which the global Sintral function table names as not supported
        /// there.
        /// </summary>
        StepData = 5,

        /// <summary>
        /// The unknown position, which the row range mark table leaves out of its choices.
        /// </summary>
        Unknown = 6,

        /// <summary>
        /// The position of an instruction for a row without knives, which the range attribute table leaves out of its choices.
        /// </summary>
        HasNoKnives = 7
    }
}
