namespace Lanvemex.Components.Data.PatternData.State
{

  /// <summary>base interface of all state meta data objects like region meta data, design state meta data or technic state</summary>
  public interface IStateDataBaseMetaData : IMetaData, ILanvemexCloneable<IStateDataBaseMetaData>
  {
    /// <summary>Abzugsdichte in Spalten/Nadel. Optional, kann von anderen Dichtewerten abgeleitet werden</summary>
    double StitchDensityNeedles { get; set; }

    /// <summary>Abzugsdichte in Reihen/Reihen. Optional, kann von anderen Dichtewerten abgeleitet werden</summary>
    double StitchDensityRows { get; set; }

    /// <summary>
    /// A single flag covers both StitchDensityNeedles and StitchDensityRows, so both values are
    /// read in the same unit.
    /// </summary>
    bool IsStitchDensityInInch { get; set; }

    /// <summary>true, wenn das Hilfsgitter angezeigt werden soll</summary>
    bool IsHelpingGridVisible { get; set; }

    /// <summary>true, wenn das HZ-Grder angezeigt werden soll</summary>
    bool IsIntermediateGridVisible { get; set; }

    /// <summary>true, wenn das Hauptgitter angezeigt werden soll</summary>
    bool IsMainGridVisible { get; set; }

    /// <summary>True, wenn irgendein Gitter sichtbar ist</summary>
    bool IsGridVisible { get; set; }

    /// <summary>Farbe des Hilfsgitters</summary>
    DataColor ColorHelpingGrid { get; set; }

    /// <summary>Farbe des HZ-Gitters</summary>
    DataColor ColorIntermediateGrid { get; set; }

    /// <summary>Farbe des Hauptgitters</summary>
    DataColor ColorMainGrid { get; set; }

    /// <summary>Schrittweite des Hilfsgitters (Anzahl Spalten/Reihen)</summary>
    short StepHelpingGrid { get; set; }

    /// <summary>Schrittweite des HZ-Gitters (Anzahl Spalten/Reihen)</summary>
    short StepIntermediateGrid { get; set; }

    /// <summary>Schrittweite des Hauptgitters (Anzahl Spalten/Reihen)</summary>
    short StepMainGrid { get; set; }

    /// <summary>Width of motif offset in needles between the front and rear bed</summary>
    short GridOffsetX { get; set; }

    /// <summary>Height of motif offset in rows between the front and rear bed</summary>
    short GridOffsetY { get; set; }

    /// <summary>Color of the module frontiers</summary>
    DataColor ColorModuleFrontiers { get; set; }

    /// <summary>True, if the module frontiers shall be visible</summary>
    bool IsShowModuleFrontiers { get; set; }

    /// <summary>True, if the pattern uses both needle beds</summary>
    bool IsTwoPieces { get; set; }
  }
}
