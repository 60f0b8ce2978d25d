using System.Resources;

namespace Lanvemex.Translation.Pool
{
    /// <summary>
    /// The CommonText translation pool (CommonText.resx); its values may be stored encoded (DecodeResourceManager).
    /// </summary>
    internal static class CommonText
    {
        internal static ResourceManager ResourceManager { get; } = new DecodeResourceManager("Lanvemex.Translation.Pool.CommonText", typeof(CommonText).Assembly);
    }
}
