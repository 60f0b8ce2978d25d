namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: RI.J(value) is GC.KeepAlive(value), the end of the info tips'
    /// constructor call over the loaded assemblies (see TI): nothing in the tree takes them, so they
    /// are only kept until the call.
    /// </summary>
    internal static class RI
    {
        internal static void J(object value)
        {
            System.GC.KeepAlive(value);
        }
    }
}
