/*
 * Implements IShapeLinesBase without declaring any members or state of its own.
 */
namespace Lanvemex.Components.Business
{
    internal class ShapeLines : IShapeLinesBase
    {
        #region Ctors

        public ShapeLines()
        {
        }

        #endregion Ctors
    }
}
