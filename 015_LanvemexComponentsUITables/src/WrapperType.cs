namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Тип обертки; необходим для того, чтобы для разных обёрток можно было ставить различные политики
    /// в процессе копирования/вставки и вырезать/вставить.
    /// </summary>
    public enum WrapperType
    {
        /// <summary>
        /// Строки, обернутые в MainItem.
        /// </summary>
        MainItem,
        /// <summary>
        /// Строки, обернутые в RegionItem.
        /// </summary>
        RegionItem
    }
}
