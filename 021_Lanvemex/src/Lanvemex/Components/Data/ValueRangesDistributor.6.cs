#region

using System.CodeDom.Compiler;
using Lanvemex.Core;
using Lanvemex.Core.Data;
using Lanvemex.Core.Data.Models;
using Lanvemex.Core.Services;
using Lanvemex.Core.Utilities;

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
