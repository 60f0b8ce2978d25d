namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: DG.J(provider, file) is provider.GetTooltip(file), as the readable
    /// sibling's GetInfoTip returns GetTooltip of the path Load stored.
    /// </summary>
    internal static class DG
    {
        internal static string J(Lanvemex.Components.Business.ExplorerExtensions.PatternInfoTipProvider provider, string file)
        {
            return provider.GetTooltip(file);
        }
    }
}
