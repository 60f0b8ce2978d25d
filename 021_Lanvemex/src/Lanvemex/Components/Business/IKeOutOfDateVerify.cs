namespace Lanvemex.Components.Business
{
   using System.Threading.Tasks;

   using Lanvemex.Components.Data.PatternData.KnittingElement;

   /// <summary>
   /// Compares knitting elements in use with their definitions in the database.
   /// </summary>
   [System.Runtime.InteropServices.Guid("855D09A3-89C2-4A19-8DA1-3872705E9B79")]
   public interface IKeOutOfDateVerify
   {
      /// <summary>
      /// Determines whether the knitting element of the specified host is up to date in the database.
      /// </summary>
      /// <param name="host">The host.</param>
      /// <returns>
      ///   <c>True</c> if host is up to date; <c>False</c> if host is out of date or identifier is unknown in database.</returns>
      bool IsKnittingElementInDatabaseUpToDate(IKnittingElementHost host);

      /// <summary>
      /// Verify all KnittingElements whether they are out of date or not.
      /// </summary>
      bool AreKnittingElementInDatabaseOutOfDate(IKnittingElementsDataPresenter presenter);

      /// <summary>
      /// Filled by the verification methods; read it after one of them finishes.
      /// </summary>
      IKnittingElementHost[] OutOfDateKnittingElementHosts { get; }

      /// <summary>
      /// Asynchronous form of AreKnittingElementInDatabaseOutOfDate that does not block the calling
      /// thread.
      /// </summary>
      Task<bool> BeginAreKnittingElementInDatabaseOutOfDate(IKnittingElementsDataPresenter presenter);
   }
}
