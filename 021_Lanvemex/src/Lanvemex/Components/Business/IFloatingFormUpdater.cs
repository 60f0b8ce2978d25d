/*
 * Declares an updater that builds pattern element data from a source state, a single shape and a
 * floating form item. It also exposes error messages through Errors.
 */
namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   using Lanvemex.Components.Data.PatternData.PatternElement;
   using Lanvemex.Components.Data.PatternData.Shape;
   using Lanvemex.Components.Data.PatternData.State;
   using Lanvemex.Components.Infrastructure;

   [System.Runtime.InteropServices.Guid("88FB2444-B430-4546-A421-9075E7F256F2")]
   public interface IFloatingFormUpdater
   {
      /// <summary>
      /// Returns the resulting pattern element data.
      /// </summary>
      IPatternElementData DoUpdate(IStateDataBase sourceState, ISingleShape singleShape, IFloatingFormItem formItem);

      IEnumerable<IEvidenceMessageBase> Errors { get; }
   }
}
