/*
 * A jacquard transition step configured through settable properties, then run by the parameterless
 * Process. It carries state data, a selection flag, a flag limiting it to stitch transfer and same
 * color, net needle and row gap counts, and a net end key or id.
 */
namespace Lanvemex.Components.Business
{
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.State;

   [System.Runtime.InteropServices.Guid("1195F253-B265-451E-8A7E-1E4A9351586E")]
   public interface IJacquardTransitionDesign
   {
      IStateDataBase StateData { get; set; }

      bool UseSelection { get; set; }

      bool DoOnlyWithStitchTransferAndSameColor { get; set; }

      int CountNetNeedles { get; set; }

      int CountGapInRows { get; set; }

      UnionKeyOrId TransitionNetEndKeyOrId { get; set; }

      void Process();
   }
}
