namespace Lanvemex.Components.Data.PatternData.Tables
{
  // Tabellenzeilen Knoten (HTML, LAO GSK)
  // Definiere alle Enumerationen hier, um merge conflicts sicher zu vermeiden
  public enum TableItemRefNodesChangeType {
    /// <summary>
    /// Reports whether a node row was added or removed.
    /// </summary>
    Added,
    Removed
  }
}
