using Lanvemex.Components.Business;

namespace Business.Shape
{
    internal sealed partial class KnittableShape : ISingleShapeBusiness
    {
    }
}
