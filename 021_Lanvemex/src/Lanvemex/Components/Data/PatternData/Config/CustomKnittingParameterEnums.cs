namespace Lanvemex.Components.Data.PatternData.Config
{
   using System;

   /// <summary>
   /// Enum to define which type of CombThread-Routine should be used during knitting (selectable by user)
   /// ! Be aware of wrong typed arguments when calling one of the CombthreadRoutines: Use the enum-types for deactivation, the int-values for defined CombRoutines
   /// </summary>
   public enum CombThreadType : byte
   {
      /// <summary>
      /// CombThread with Standard Parameters: DALRANIX-config values can overruled by DALRANIX-routines (default)
      /// </summary>
      Dalranix,
      /// <summary>
      /// CombThread with Custom Parameters: Normal execute within APT; but through choosing this option the DALRANIX-values can NOT be overruled by firmware.
      /// </summary>
      Custom,
      /// <summary>
      /// routine is checked by setting the bit within APT, overwrites any other option
      /// </summary>
      SintralFunction,
      /// <summary>
      /// The comb thread of the comb thread module, and the four-thread comb thread without it, as the
      /// new region dialog sets them on the pattern.
      /// </summary>
      Module,
      FourThread,
   }

   /// <summary>
   /// Enum to define which settings should be used during comb and clamp or fabric transfer knitting.
   /// The settings influence different combthread functions :
   /// commercial : if clamping should occur after or before combthread for example
   /// </summary>
   public enum CombAndClampProperties
   {
      /// <summary>
      /// If combthread module is utilized for combing and not manual comb
      /// </summary>
      IsCombthreadModule,
      /// <summary>
      /// Determines whether settings should be used for combing or for fabric transfer knitting
      /// </summary>
      IsRs17,
      /// <summary>
      /// Kind of machine library settings, on relevance if comb and clamp is active
      /// </summary>
      PickupAfterPressOffKnittingElement,
      /// <summary>
      /// Kind of machine library settings, on relevance if comb and clamp is active
      /// </summary>
      UseComb,
      /// <summary>
      /// Kind of machine library settings, on relevance if comb and clamp is active
      /// </summary>
      UsePickupAfterPressOff,
   }

}
