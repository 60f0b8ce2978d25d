using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates create and add table items and their entries, handed on to
    /// the tables' own members.
    /// </summary>
    internal static class TemplateTableExtensions
    {
        internal static T NewItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool AddItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ISizeSpecificDimensioningData NewItem(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetItem(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);
    }
}
