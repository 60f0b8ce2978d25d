namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Страна кулачка (ВК)
    /// </summary>
    public struct StitchCamItem
    {
        /// <summary>
        /// Страна кулачка NP
        /// </summary>
        public ushort NP { get; set; }

        /// <summary>
        /// Страна кулачка MM
        /// </summary>
        public ushort MM { get; set; }

        /// <summary>
        /// The needle position under the name the machine attribute reads use (NP).
        /// </summary>
        public ushort Np { get { return NP; } set { NP = value; } }

        /// <summary>
        /// The millimetres under the name the machine attribute reads use (MM).
        /// </summary>
        public ushort Millimeter { get { return MM; } set { MM = value; } }
    }

    /// <summary>
    /// Структура для описания диапазона минимальных и максимальных значений стран (ВК)
    /// </summary>
    /// <see cref="Machine.McCamItem"/>
    /// <see cref="Machine.IMcCamType" />
    public struct StitchCamMinMax
    {
        /// <summary>
        /// Минимальные значения размеров
        /// </summary>
        public StitchCamItem Min { get; set; }

        /// <summary>
        /// Максимальные значения размеров
        /// </summary>
        public StitchCamItem Max { get; set; }
    }
}
