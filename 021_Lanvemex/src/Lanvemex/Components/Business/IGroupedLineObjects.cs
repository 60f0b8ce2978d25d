/*
 * A shape part that holds a list of other shape parts and a ushort repeat factor.
 */
namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   public partial interface IGroupedLineObjects : IShapePart
   {
      IList<IShapePart> ShapeParts { get; set; }

      ushort RepeatFactor { get; set; }
   }
}
