namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefMeasurementOrFormulaBaseProperties
  {
    /// <summary>
    /// Properties shared by measurement and formula rows; the measurement row enum repeats these
    /// names after its own leading Key, IsUsed and IsUsedForSave.
    /// </summary>
    Description, // nur in Tabelle der Maße, Name
    ItemColor // Color des Balkendiagramms. Benutzer kann selbst wählen
            ,
    ShapeTypeControlId // Enum ...ShapeDimension... 1 (MesaureDimension) S_DIM, S_DIM2, S_PWR, S_CTR, S_CBMN
            ,
    Index // einige historische Maße > Index (Spalte A - nur bei Maßen) Eigener Index für Maßverarbeitung erforderlich! S_IDX, S_DMIN8  
      ,
    IsPrintOut // bedeutet, dass Maß im Handbuch ausgedruckt wird
  }
}
