namespace Lanvemex.Vision.Components.Pattern.Doubling
{
    /// <summary>
    /// The message number of the doubling evidences.
    /// </summary>
    public enum PatternErrorCodes
    {
        Doubling,
    }
}

namespace Lanvemex.Vision.Components.Pattern.KnittingElements
{
    /// <summary>
    /// The message number of the knitting element evidences.
    /// </summary>
    public enum PatternErrorCodes
    {
        KnittingElements,
    }
}

namespace Lanvemex.Vision.Components.Pattern.Plating
{
    /// <summary>
    /// The message number of the plating evidences.
    /// </summary>
    public enum PatternErrorCodes
    {
        Plating,
    }
}

namespace Lanvemex.Vision.Components.Pattern.Region
{
    /// <summary>
    /// The message number of the region evidences.
    /// </summary>
    public enum PatternErrorCodes
    {
        Region,
    }
}

namespace Lanvemex.Vision.Components.Pattern.Repetition
{
    /// <summary>
    /// The message number of the repetition evidences.
    /// </summary>
    public enum PatternErrorCodes
    {
        Repetition,
    }
}
