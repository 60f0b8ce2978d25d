/*
 * Bulk operations on a WPF VisualCollection: removing, adding and inserting ranges of visuals, and
 * copying the collection into an array. Each change returns without effect when the collection is
 * null or the range is null or empty. Adding and inserting skip visuals already in the collection,
 * so repeated calls add no duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Lanvemex.ExtensionMethods;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class VisualCollectionExtensions
    {
        public static void RemoveRange(this VisualCollection source, IReadOnlyCollection<Visual> rangeToRemove)
        {
            if (source == null)
            {
                return;
            }

            if ((rangeToRemove == null) || !rangeToRemove.Any())
            {
                return;
            }

            rangeToRemove.ForEach(source.Remove);
        }
        public static void AddRange(this VisualCollection source, IReadOnlyCollection<Visual> rangeToAdd)
        {
            if (source == null)
            {
                return;
            } 
 
            if ((rangeToAdd == null) || !rangeToAdd.Any())
            {
                return;
            }

            rangeToAdd.ForEach(
            item =>
            {
                if (!source.Contains(item))
                {
                    source.Add(item);
                }
            });
        }
        public static void InsertRange(this VisualCollection source, int indexAt, IReadOnlyCollection<Visual> rangeToInsert)
        {
            if (source == null)
            {
                return;
            }

            if ((rangeToInsert == null) || !rangeToInsert.Any())
            {
                return;
            }

            rangeToInsert.ForEach(
            item =>
            {
                if (!source.Contains(item))
                {
                    // The index advances only after an actual insert, so order is kept and skipped
                    // items take no slot. Inserting [a, b, c] at 2 when b is already present puts
                    // a at 2 and c at 3.
                    source.Insert(indexAt++, item);
                }
            });
        }
        public static IReadOnlyCollection<Visual> ToList(this VisualCollection source)
        {
            if (source == null)
            {
                return null;
            }

            // The array is a copy, so later changes to the collection do not show in it.
            var array = new Visual[source.Count];

            source.CopyTo(array, 0);

            return array;
        }
    }
}
