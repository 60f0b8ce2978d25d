using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYcSettings : IDataContract
    {
        /// <summary>
        /// Filters on clamp and knit-and-wear use; the result may be null.
        /// </summary>
        IEnumerable<IMcAttribYcSettingItem>? PossibleDalranixYcSettings(bool clamp, bool kw);

        /// <summary>
        /// The yarn carrier presets of the machine's normal or knit-and-wear use, in the order of
        /// their carrier ids when preset sorting applies.
        /// </summary>
        IEnumerable<IMcAttribYcSettingItem> GetPresetDescriptions(bool withPresetSorting, bool kw);
    }
}
