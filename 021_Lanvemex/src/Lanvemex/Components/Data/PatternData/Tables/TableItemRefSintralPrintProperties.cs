/*
 * Names a Sintral print row's properties: key and use flags, color, favorite, overwrite and sort
 * fields, description, instruction, command and execution definition.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  // Tabellenzeilen Sintraldruck
  public enum TableItemRefSintralPrintProperties
  {
    Key, IsUsed, IsUsedForSave, ItemColor, IsFavorite, IsOverwritable, SortIndex,
    Description, Instruction, Command, ExecutionDefinition
  }
}
