namespace Lanvemex.Vision.Components.Infrastructure.Messages
{
    /// <summary>
    /// The short signs of the shape and line verification messages; each value is its name.
    /// </summary>
    public static class Evidence
    {
        public const string id_CrDir = nameof(id_CrDir);

        public const string id_VerDir = nameof(id_VerDir);
    }

    /// <summary>
    /// The message ids of the shape verification messages.
    /// </summary>
    public enum ShapeEvidenceType
    {
        Verification = 1,
    }

    /// <summary>
    /// The message ids of the line verification messages.
    /// </summary>
    public enum LineEvidenceType
    {
        Verification = 1,
    }
}
