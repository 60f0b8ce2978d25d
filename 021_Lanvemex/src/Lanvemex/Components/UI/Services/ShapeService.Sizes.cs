namespace Lanvemex.Components.UI.Services
{
    public partial class ShapeService
    {
        /// <summary>
        /// The name of the size to add: the service holds no size selection, so none is given and
        /// the shape names the new size itself.
        /// </summary>
        private string GetSelectedShapeSize()
        {
            return null;
        }
    }
}
