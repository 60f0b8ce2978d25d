using Lanvemex.Components.Business;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
    }
}
