/*
 * A container of measurement free text items: Items lists them, Add and Remove change them,
 * CreateItem gives a new item, and CopyTo takes another container as its target.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    public interface IMeasurementFreeText : IDataContractRef, IModifyEnqueue
    {
        [NotNull]
        IEnumerable<IMeasurementFreeTextItem> Items { get; }

        [NotNull]
        IMeasurementFreeTextItem CreateItem();

        void Add([NotNull] IMeasurementFreeTextItem item);

        void Remove([NotNull] IMeasurementFreeTextItem item);

        void CopyTo([NotNull] IMeasurementFreeText target);
    }
}
