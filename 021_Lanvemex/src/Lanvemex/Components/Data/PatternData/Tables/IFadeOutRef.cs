/*
 * Holds a fade-out's settings, with a nullable width and filling, CopyTo into another instance,
 * and a Changed event naming the property.
 */
using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IFadeOutRef : IDataContractRef
    {
        void CopyTo([NotNull] IFadeOutRef target);

        /// <summary>
        /// Width and FillingUnionKeyOrId are nullable, so an unset value can be told apart from
        /// zero or an empty filling.
        /// </summary>
        ushort? Width { get; set; }

        short KnittingElementOffsetX { get; set; }

        bool UseKnittingElementColor { get; set; }

        bool IsNoFadeOutInJacquards { get; set; }

        bool IsNoOverwriteOfCaColor { get; set; }

        UnionKeyOrId? FillingUnionKeyOrId { get; set; }
        event EventHandler<EventArgs<FadeOutRefProperties>> Changed;
    }
}
