using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    ///   Deklariert den Doppelstein für Standardmodule.
    /// </summary>
    public sealed partial class TelrozoTemplateSetter95basicData : ITelrozoTemplateSetter
    {
    }
}
