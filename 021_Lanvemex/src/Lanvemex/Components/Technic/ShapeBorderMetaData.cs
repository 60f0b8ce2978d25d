/*
 * Holds four integer fields: left and right edge values for two pieces.
 */
namespace Lanvemex.Components.Technic
{
  public class ShapeBorderMetaData
  {
    public int ShapeEdgeLeftPiece1;
    public int ShapeEdgeRightPiece1;
    public int ShapeEdgeLeftPiece2;
    public int ShapeEdgeRightPiece2;
  }

}
