namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The command names of the output window's delete command of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c> (an obfuscated class), each valued with its
    /// own name.
    /// </summary>
    internal static class APHAH
    {
        public const string DeleteCommandOutput = nameof(DeleteCommandOutput);
    }
}
