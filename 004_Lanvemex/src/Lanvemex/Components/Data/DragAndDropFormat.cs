namespace Lanvemex.Components.Data
{
  /// <summary>
  /// Enumeration of drag and drop format options.
  /// <remarks>Too much effort and risk to fix, because too many clients implemented.</remarks>
  /// </summary>
  public enum DragAndDropFormat : byte
  {                 // that values cannot be changed because of implemented clients
    /// <summary>
    /// Values are implicit, counted from 0 in declaration order, so only append new members at the
    /// end.
    /// </summary>
    Unknown,
    KnittingElementData,
    KnittingElementDBItem,
    KnittingElementDBFolder,
    KnittingElementDBLink,
    KnittingElementDbNeedleAction,
    KnittingElementDbSubstitute,

    // Names the grading view uses beside the members above.
    M1PlusModule,

    // The knitting element bar's drag formats (a pattern link, a local element's key from the list or
    // from the favourites).
    PatternLink,
    LocalKeyOfKnittingElement,
    LocalKeyOfKnittingElementFavorites,

    // The text, insert and macro elements of the knitting element table that the floating form
    // updater turns away or skips as fill elements.
    Text,
    Insert,
    Macro
  }
}
