/*
 * Bindable gore settings: two bool switches and two row counts that are short and so may be
 * negative. Changes are reported through ItemChanged, typed by GoreDataRefProperties.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGoreDataRefViewModel : IRepositoryBindingBase
    {
        bool IsAlignNumberOfRows { get; set; }

        bool IsBindOff { get; set; }

        short NumberOfRowsAdditional { get; set; }

        short NumberOfRowsInGore { get; set; }

        event EventHandler<EventArgs<GoreDataRefProperties>> ItemChanged;
    }
}
