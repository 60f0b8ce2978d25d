using System.Resources;

namespace Lanvemex.Translation.Pool
{
    /// <summary>
    /// The AutoGen translation pool (AutoGen.resx); its values may be stored encoded (DecodeResourceManager).
    /// </summary>
    internal static class AutoGen
    {
        internal static ResourceManager ResourceManager { get; } = new DecodeResourceManager("Lanvemex.Translation.Pool.AutoGen", typeof(AutoGen).Assembly);
    }
}
