/*
 * Names an auxiliary take-down node row's properties: region key, description, open instruction,
 * rotation speed, pressure and system number, each with its short code.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    public enum TableItemRefNodeTakeDownAuxiliaryProperties
    {
        RegionKey,
        Description,
        // S_HA
        TakeDownAuxiliaryOpenInstruction,
        // S_HAGSV
        RotationSpeed,
        // S_HAAD
        Pressure,
        // S_HASY 
        SystemNumber,
  }
}
