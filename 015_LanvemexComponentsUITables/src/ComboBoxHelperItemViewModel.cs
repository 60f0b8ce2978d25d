namespace Lanvemex.Components.UI.Tables
{
    using System.Windows.Media;

    /// <summary>
    /// One entry of a colour parameter combo box: the enum value it stands for (or null for the
    /// empty "inherit" entry), its icon, translation key or plain text, an optional colour, and an
    /// optional number typed in beside the choice (offset, row count, position) within its range.
    /// </summary>
    public class ComboBoxHelperItemViewModel : BindingBase
    {
        private short? value;

        public ComboBoxHelperItemViewModel(object enumValue)
        {
            EnumValue = enumValue;
        }

        public Color Color { get; set; }

        public object EnumValue { get; }

        /// <summary>
        /// Whether the entry carries a number (<see cref="Value" />).
        /// </summary>
        public bool HasValue { get; set; }

        public string IconResource { get; set; }

        /// <summary>
        /// The empty entry that lets a row inherit the value; the default row leaves it out.
        /// </summary>
        public bool IsEmpty { get; set; }

        public short MaxValue { get; set; }

        public short MinValue { get; set; }

        public string TranslationKey { get; set; }

        public string TranslationText { get; set; }

        /// <summary>
        /// The number typed in beside the choice; the row listens for its changes on the selected entry.
        /// </summary>
        public short? Value
        {
            get
            {
                return value;
            }

            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    OnAutoPropertyChanged();
                }
            }
        }
    }
}
