namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: LK.J(provider, file) is provider.GetTooltip(file), as the readable
    /// sibling's GetInfoTip returns GetTooltip of the path Load stored.
    /// </summary>
    internal static class LK
    {
        internal static string J(Lanvemex.Components.Business.ExplorerExtensions.KeInfoTipProvider provider, string file)
        {
            return provider.GetTooltip(file);
        }
    }
}
