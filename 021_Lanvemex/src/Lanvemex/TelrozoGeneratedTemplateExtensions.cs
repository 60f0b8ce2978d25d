using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex
{
	internal static class TelrozoGeneratedTemplateExtensions
	{
		/// <summary>
		/// An existing GUID pulls its values from the stored template item; an unknown GUID is
		/// written as a new template item.
		/// </summary>
		internal static void AddTableItem(this ITableRefBase table, ITableItemRefBase item)
		{
			if (table.HasGuid(item.Guid))
			{
				ITableItemRefBase itemTemplate = table.GetTemplateItem(item.Guid);
				// false is passed through to ApplyTableItem unchanged.
				item.ApplyTableItem(itemTemplate, false);
			}
			else
			{
				bool edited = table.EditTemplateItem(item);
			}
		}
	}
}
