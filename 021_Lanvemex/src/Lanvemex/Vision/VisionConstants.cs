namespace Lanvemex.Vision
{
    /// <summary>
    /// The message groups (short signs) of the Vision messages; each value is its name.
    /// </summary>
    public static class VisionConstants
    {
        public const string MessageGroupESR = nameof(MessageGroupESR);

        public const string MessageGroupVision = nameof(MessageGroupVision);

        public const string MessageGroupVisionSinker = nameof(MessageGroupVisionSinker);

        public const string MessageGroupVisionYCA = nameof(MessageGroupVisionYCA);

        public const string MessageGroupVisionYca = nameof(MessageGroupVisionYca);
    }
}
