/*
 * Bind-off reference view model that pairs an optional filling key or id with a fixed default,
 * each with its knitting element view model, and reports changes through ItemChanged keyed by
 * BindOffRefProperties.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData;
    using System;
    using System.ComponentModel;
    using JetBrains.Annotations;

    public enum BindOffRefProperties
    {
        FillingUnionKeyOrId,
    }

    public interface IBindOffRefViewModel : IRepositoryBindingBase,
        INotifyPropertyChanged
    {
        UnionKeyOrId DefaultFillingUnionKeyOrId { get; }

        /// <summary>
        /// Nullable here, unlike the default; the matching knitting element view model can be null
        /// too.
        /// </summary>
        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        [CanBeNull] IKnittingElementItemViewModel FillingKnittingElementViewModel { get; }
        IKnittingElementItemViewModel DefaultFillingKnittingElementViewModel { get; }

        event EventHandler<EventArgs<BindOffRefProperties>> ItemChanged;
    }
}
