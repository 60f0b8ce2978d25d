using System.Resources;

namespace Lanvemex.Translation.Pool
{
    /// <summary>
    /// The ExplorerExtension translation pool (ExplorerExtension.resx); its values may be stored encoded (DecodeResourceManager).
    /// </summary>
    internal static class ExplorerExtension
    {
        internal static ResourceManager ResourceManager { get; } = new DecodeResourceManager("Lanvemex.Translation.Pool.ExplorerExtension", typeof(ExplorerExtension).Assembly);
    }
}
