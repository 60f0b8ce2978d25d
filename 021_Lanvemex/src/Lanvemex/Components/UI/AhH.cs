namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The command names of the application opening and Sintral set commands of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c> (an obfuscated class), each valued with its
    /// own name.
    /// </summary>
    internal static class AhH
    {
        public const string CreateSinJacSetFile = nameof(CreateSinJacSetFile);
        public const string OpenSintralNodeNames = nameof(OpenSintralNodeNames);
        public const string OpenOrdering = nameof(OpenOrdering);
        public const string OpenSequenceEditor = nameof(OpenSequenceEditor);
        public const string OpenSequenceListEditor = nameof(OpenSequenceListEditor);
        public const string OpenSetupEditor = nameof(OpenSetupEditor);
    }
}
