using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYcSettings : IDataContract
    {
        /// <summary>
        /// Filters on clamp and knit-and-wear use; the result may be null.
        /// </summary>
        IEnumerable<IMcAttribYcSettingItem>? PossibleDalranixYcSettings(bool clamp, bool kw);
    }
}
