using Lanvemex.TranslationMemory;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: WQ.J(key) is key.Translate(), the extension text of the key. The
    /// info tips call it on their labels where the readable PatternElementInfoTipProvider writes
    /// "Company".Translate().
    /// </summary>
    internal static class WQ
    {
        internal static string J(string key)
        {
            return key.Translate();
        }
    }
}
