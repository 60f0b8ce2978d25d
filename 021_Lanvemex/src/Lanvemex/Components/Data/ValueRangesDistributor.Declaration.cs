#region

using System.CodeDom.Compiler;

#endregion

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Распределяет записи модели таблицы цен согласно диапозонам, хранящимся в ValueRnaeges
    /// </summary>
    public partial class ValueRangesDistributor : IValueRangesDistributor
    {

    }
}
