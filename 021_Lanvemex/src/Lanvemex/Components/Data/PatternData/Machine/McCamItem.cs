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
