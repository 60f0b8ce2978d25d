namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: MI.J(domain, handler) is domain.AssemblyResolve += handler. The
    /// info tip providers' Load calls it where their readable sibling PatternElementInfoTipProvider.Load
    /// adds the resolver to the domain's AssemblyResolve event.
    /// </summary>
    internal static class MI
    {
        internal static void J(System.AppDomain domain, System.ResolveEventHandler handler)
        {
            domain.AssemblyResolve += handler;
        }
    }
}
