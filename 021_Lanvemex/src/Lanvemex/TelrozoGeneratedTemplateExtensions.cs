using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex
{
	internal static class TelrozoGeneratedTemplateExtensions
	{
		/// <summary>
		/// An existing key pulls its values from the stored item; an unknown key is written as a
		/// new item.
		/// </summary>
		internal static void AddTableItem(this ITableRefBase table, ITableItemRefBase item)
		{
			if (table.ContainsKey(item.Key))
			{
				ITableItemRefBase itemTemplate = table[item.Key];
				// The item keeps its own key.
				itemTemplate.CopyTo(item, false);
			}
			else
			{
				bool edited = table.Add(item);
			}
		}
	}
}
