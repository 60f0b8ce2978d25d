namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: QI.J() makes the exception that the unsupported IPersistFile and
    /// IQueryInfo members throw. Their readable sibling PatternElementInfoTipProvider throws a
    /// COMException with E_NOTIMPL there; a NotImplementedException carries the same HRESULT
    /// (0x80004001) to the shell.
    /// </summary>
    internal static class QI
    {
        internal static System.Exception J()
        {
            return new System.NotImplementedException();
        }
    }
}
