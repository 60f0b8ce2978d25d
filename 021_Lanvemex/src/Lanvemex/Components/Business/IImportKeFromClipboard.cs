namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.IO.KnittingElements;

   /// <summary>
   /// Imports a knitting element definition from the clipboard contents.
   /// </summary>
   [System.Runtime.InteropServices.Guid("F9E771BE-FB3E-41CC-9FC1-455144D3FE30")]
   public interface IImportKeFromClipboard
   {
      /// <summary>
      /// Imports the knitting element definition from clipboard.
      /// </summary>
      IFatSubstitute ImportKnittingElementDefinitionFromClipboard();
   }
}
