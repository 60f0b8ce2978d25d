using System.Resources;

namespace Lanvemex.Translation.Pool
{
    /// <summary>
    /// The Commands translation pool (Commands.resx); its values may be stored encoded (DecodeResourceManager).
    /// </summary>
    internal static class Commands
    {
        internal static ResourceManager ResourceManager { get; } = new DecodeResourceManager("Lanvemex.Translation.Pool.Commands", typeof(Commands).Assembly);
    }
}
