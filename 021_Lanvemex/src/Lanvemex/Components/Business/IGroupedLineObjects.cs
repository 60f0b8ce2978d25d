namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   /// <summary>
   /// Shape part made of other parts repeated RepeatFactor times.
   /// </summary>
   [System.Runtime.InteropServices.Guid("9BB99FA2-78FA-48B3-9148-3C29BEC55B27")]
   public partial interface IGroupedLineObjects : IShapePart
   {
      IList<IShapePart> ShapeParts { get; set; }

      /// <summary>
      /// Unsigned, so the repeat count can never be negative.
      /// </summary>
      ushort RepeatFactor { get; set; }
   }
}
