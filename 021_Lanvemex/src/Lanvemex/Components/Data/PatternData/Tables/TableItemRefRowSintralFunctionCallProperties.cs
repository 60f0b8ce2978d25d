/*
 * Names a row Sintral function call's properties: name, instruction code, additional instruction,
 * repeat, execution definition, sort index and the favorite and overwrite flags.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefRowSintralFunctionCallProperties
  {
    Key, IsUsed, IsUsedForSave,
    ItemColor, Description, Name, InstructionCode, AdditionalInstruction,
    Repeat
            , ExecutionDefinition
            , SortIndex, IsFavorite, IsOverwritable
  }
}
