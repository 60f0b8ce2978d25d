namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: ZI.J() is AppDomain.CurrentDomain. The info tip providers keep
    /// it as the domain they hook the assembly resolver into, where their readable sibling
    /// PatternElementInfoTipProvider keeps AppDomain.CurrentDomain.
    /// </summary>
    internal static class ZI
    {
        internal static System.AppDomain J()
        {
            return System.AppDomain.CurrentDomain;
        }
    }
}
