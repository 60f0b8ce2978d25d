namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Шаблон подходящих сторон при фильтрации в шаблонах с 2 сторонами
    /// </summary>
    public enum LineSideFilter : byte
    {
        /// <summary>
        /// Не выбрано
        /// </summary>
        NoneSide = 0,

        /// <summary>
        /// Левая сторона
        /// </summary>
        LeftSide = 1,

        /// <summary>
        /// Правая сторона
        /// </summary>
        RightSide = 2,

        /// <summary>
        /// Обе стороны
        /// </summary>
        LeftAndRightSides = 3
    }
}
