// The native types that the interface's delegates and NativeInterface name, as C++/CLI hands
// them to managed code: value types in the global namespace, only ever reached through pointers
// into native memory, so they carry no managed fields.

/// <summary>
/// The Windows critical section; one sits at the start of every NativeProxy.
/// </summary>
public struct _RTL_CRITICAL_SECTION
{
}

/// <summary>
/// The native side of a NativeInterface: its critical section first, then the function
/// pointers of the pinned delegates.
/// </summary>
public struct NativeProxy
{
}

/// <summary>
/// A block of needle row data handed between the native and the managed side.
/// </summary>
public struct TransferHelper_NeedleRowDataArray
{
}

namespace EnumNamespaceTableKind
{
    /// <summary>
    /// The native side's table kinds.
    /// </summary>
    public enum eTableKind
    {
    }
}
