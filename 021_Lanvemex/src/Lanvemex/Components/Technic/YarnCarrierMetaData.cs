/*
 * Mutable per-carrier state: distances to the left and right fabric borders, whether it belongs to
 * the left fabric, and its current carriage direction.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
   public class YarnCarrierMetaData
   {
      public int distanceToLeftFabricBorderNic32;
      public int distanceToRightFabricBorderNic32;
      public bool belongsToLeftFabric;
      public IControlDataEnums.CarriageDirection currentDirection;

      public YarnCarrierMetaData()
      {
         belongsToLeftFabric = false;
      }
   }
}
