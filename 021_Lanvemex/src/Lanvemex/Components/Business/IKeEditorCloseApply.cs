namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.PatternData.KnittingElement;

   /// <summary>
   /// Applies the edited knitting element when the editor closes.
   /// </summary>
   [System.Runtime.InteropServices.Guid("1EAB66DA-7A0A-49FD-BCB7-E1D2AE6ECFFC")]
   public interface IKeEditorCloseApply
   {
      /// <summary>
      /// Applies the specified ke.
      /// </summary>
      /// <param name="ke">The ke.</param>
      /// <returns>True if cancelled.</returns>
      bool Apply(IKnittingElementData ke);
   }
}
