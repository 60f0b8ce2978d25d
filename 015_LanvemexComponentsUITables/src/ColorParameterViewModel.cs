namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The colour parameter table that its rows (<see cref="ColorParameterItemViewModel" />) look
    /// into: the table data, the machine data, the default row the others inherit from and the
    /// machine's yarn carrier types. Nothing creates it.
    /// </summary>
    public class ColorParameterViewModel : BindingBase
    {
        /// <summary>
        /// Column translation keys by the value type the column shows, as the table's columns give them.
        /// </summary>
        public Dictionary<Type, string> ColumnNameTranslationKeys { get; } = new Dictionary<Type, string>();

        public ITableColorParameter DataSource { get; set; }

        /// <summary>
        /// The default row; rows without a value of their own inherit it.
        /// </summary>
        public ColorParameterItemViewModel DefaultColorParameterItem { get; set; }

        private IMachineData machineData;

        public IMachineData MachineData
        {
            get { return machineData; }
            set
            {
                machineData = value;
                YcTypeItems = value?.Attrib.SupportedYc.PossibleYcTypes?.Select(itm => new ComboBoxHelperItemViewModel(itm.YcType)).ToList();
            }
        }

        /// <summary>
        /// The yarn carrier types the machine supports, one entry each, built once for the machine
        /// data so that a row's selected entry is one of the listed ones.
        /// </summary>
        public IEnumerable<ComboBoxHelperItemViewModel> YcTypeItems { get; private set; }

        public string GetColumnNameTranslationKey(Type type)
        {
            return ColumnNameTranslationKeys.TryGetValue(type, out var key) ? key : null;
        }
    }
}
