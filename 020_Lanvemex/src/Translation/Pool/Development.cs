using System.Resources;

namespace Lanvemex.Translation.Pool
{
    /// <summary>
    /// The Development translation pool (Development.resx); its values may be stored encoded (DecodeResourceManager).
    /// </summary>
    internal static class Development
    {
        internal static ResourceManager ResourceManager { get; } = new DecodeResourceManager("Lanvemex.Translation.Pool.Development", typeof(Development).Assembly);
    }
}
