/*
 * One measurement free text: its text, marked not null, and its position; CopyTo takes another
 * item as its target.
 */
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    public interface IMeasurementFreeTextItem : IDataContractRef
    {
        [NotNull]
        string Text { get; set; }

        Position<double> Position { get; set; }

        void CopyTo([NotNull] IMeasurementFreeTextItem target);
    }
}
