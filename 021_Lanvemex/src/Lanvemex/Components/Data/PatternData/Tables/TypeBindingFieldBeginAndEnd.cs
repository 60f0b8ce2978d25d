namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
  public enum TypeBindingFieldBeginAndEnd : byte
  {
    /// <summary>
    /// Explicit byte values: binding 0, knot 1.
    /// </summary>
    KnittingElementAsBinding = 0,
    KnittingElementAsKnot = 1
  }

}
