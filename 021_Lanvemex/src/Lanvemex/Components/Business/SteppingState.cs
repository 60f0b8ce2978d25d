namespace Lanvemex.Components.Business
{
    /// <summary>
    /// State of the walk along a traced outline between two reduced points, which decides the
    /// stepping height given to the next one; the fabric piece business reads its values from the
    /// constant pool and names none.
    /// </summary>
    internal enum SteppingState : byte
    {
    }
}
